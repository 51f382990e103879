/*
 * Orbits this object around target at a set distance, driven by the mouse. Yaw accumulates freely,
 * while pitch is clamped between yMinLimit and yMaxLimit. Start seeds both angles from the current
 * rotation and freezes any Rigidbody's rotation.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit")]

public class OrbitCam : MonoBehaviour
{
    public Transform target;
    public float distance = 10.0f;

    public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;

    public int yMinLimit = -20;
    public int yMaxLimit = 80;

    private float x = 0.0f;
    private float y = 0.0f;

	/// <summary>
	/// Wraps the angle by one turn, then clamps it; for example, a pitch of 90 with limits -20 and
	/// 80 becomes 80.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}

    public void LateUpdate()
    {
        if (target)
        {
            x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
				
			y = ClampAngle(y, yMinLimit, yMaxLimit);

            Quaternion rotation = Quaternion.Euler(y, x, 0);
            // Offsets by distance backwards along the rotated view, so the camera always looks at
            // target.
            Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;

            transform.rotation = rotation;
            transform.position = position;
        }
            
    }

    public void Start()
    {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x > 180 ? angles.x - 360 : angles.x;

        // Make the rigid body not change rotation
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }
}
