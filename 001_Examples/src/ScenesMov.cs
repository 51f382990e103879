/*
 * Picks up puzzle objects with the a key while a ray from MiaoZhun aims at them, then keeps the
 * held object at the point the ray hits. A PinTu piece is parented to MiaoZhun, while a
 * PuzzlePanelPinTu is held without being reparented.
 */
using UnityEngine;

public class ScenesMov : MonoBehaviour
{
    RaycastHit hit;
    public GameObject MiaoZhun;
    GameObject LockObj;
    void Start()
    {

    }
    
    void Update()
    {
        if (LockObj == null)
        {
            //准心
            if (Physics.Raycast(MiaoZhun.transform.position, MiaoZhun.transform.forward, out hit))
            {
                if (hit.collider.gameObject.tag == "PinTu")
                {
                    if (Input.GetKeyDown("a"))
                    {
                        Debug.Log("PinTu" + hit.collider.gameObject.name);
                        LockObj = hit.collider.gameObject;
                        LockObj.transform.parent = MiaoZhun.transform;
                    }
                }
                else if (hit.collider.gameObject.tag == "PuzzlePanelPinTu" && Input.GetKeyDown("a"))
                {
                    LockObj = hit.collider.gameObject;
                    Debug.Log(hit.collider.gameObject.name);
                }
                else if(hit.collider.gameObject.tag == "PuzzlePanel")
                {
                    Debug.Log(hit.collider.gameObject.name);
                }
             }

        }
        else
        {
            // Turning off the held object's collider lets the ray pass through it and hit the
            // surface behind, instead of hitting the object itself.
            LockObj.GetComponent<Collider>().enabled = false;
            if ((LockObj.tag == "PinTu" || LockObj.tag == "PuzzlePanelPinTu") && Physics.Raycast(MiaoZhun.transform.position, MiaoZhun.transform.forward, out hit))
            {
                // Offsets the object by 0.1 along world z. For example, a hit at (1, 2, 5) places
                // the object at (1, 2, 4.9).
                LockObj.transform.position = hit.point - new Vector3(0, 0, 0.1f);
                Debug.Log(hit.collider.gameObject.name);
            }


        }
    }
}
