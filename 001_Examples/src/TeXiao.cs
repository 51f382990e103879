/*
 * Attaches one particle effect, loaded from Resources at start, to whatever PinTu object is hit by
 * the ray along this transform's forward axis. It destroys the effect when the ray hits something
 * else.
 */
using UnityEngine;

public class TeXiao : MonoBehaviour
{
    GameObject PinTuTeXiao;
    RaycastHit hit;
    bool isCreate;
    GameObject PinTuTeXiao2;
    void Start()
    {
        PinTuTeXiao = Resources.Load("Prefabs/TeXiao/ParticleSystem") as GameObject;
    }

   
    void Update()
    {
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            if (hit.collider.tag == "PinTu")
            {
                // isCreate blocks a second instance while the ray keeps hitting PinTu objects. A
                // miss leaves the effect in place.
                if (isCreate == false)
                {
                    isCreate = true;
                    PinTuTeXiao2 = Instantiate(PinTuTeXiao);
                    PinTuTeXiao2.transform.parent = hit.collider.gameObject.transform;
                    PinTuTeXiao2.transform.localPosition = Vector3.zero;
                    PinTuTeXiao2.transform.localRotation = Quaternion.identity;
                    PinTuTeXiao2.transform.localScale = Vector3.one;
                }

            }
            else
            {
                if (PinTuTeXiao2 != null)
                {
                    Destroy(PinTuTeXiao2);
                    isCreate = false;
                }

            }
        }
    }
}
