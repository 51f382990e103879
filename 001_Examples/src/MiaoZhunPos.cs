/*
 * Places MiaoZhunObj along this object's forward ray each frame; its position and size show what
 * the ray is on.
 */
using UnityEngine;

public class MiaoZhunPos : MonoBehaviour {

    RaycastHit hit;
    public GameObject MiaoZhunObj;
    float Default = 2;
    

    void Start()
    {

    }

    void Update()
    {
        if (Physics.Raycast(transform.position, transform.forward, out hit)) {

            if (hit.collider.tag != "Sky")
            {
                // On pieces and finished puzzles it sits 0.01 units out along the hit object's
                // forward axis at scale 0.011. Other surfaces put it 0.01 units back, at scale
                // 0.008.
                if (hit.collider.tag == "PinTu" || hit.collider.tag == "pPinTu" || hit.collider.tag == "PinBanShang" || hit.collider.tag == "CompletedJigsawPuzzle") {

                    MiaoZhunObj.transform.position = hit.point + hit.collider.gameObject.transform.forward * 0.01f;
                    MiaoZhunObj.transform.localScale = new Vector3(0.011f, 0.011f, 0.011f);
                }
                else {
                    MiaoZhunObj.transform.position = hit.point - hit.collider.gameObject.transform.forward * 0.01f;
                    MiaoZhunObj.transform.localScale = new Vector3(0.008f, 0.008f, 0.008f);
                }
            }
            else
            {
                // On Sky or with no hit, it stays at local distance Default (2) ahead; the scale
                // is 0.01 for Sky and 0.015 for no hit.
                MiaoZhunObj.transform.localPosition = new Vector3(0, 0, Default);
                MiaoZhunObj.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            }
        }
        else
        {
            MiaoZhunObj.transform.localPosition = new Vector3(0, 0, Default);
            MiaoZhunObj.transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
        }
    }

}
