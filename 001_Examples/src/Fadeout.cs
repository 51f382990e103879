/*
 * Fades out the first grandchildren under FadeoutTag's first two children by lowering their
 * material "_Transparency", then hides FadeoutTag and disables this script.
 */
using UnityEngine;

public class Fadeout : MonoBehaviour {

    private float Transparency = 1;            // 相当于色度，为测试专用，有用的是材质球颜色。

    public GameObject FadeoutTag;

    private void Update() {

        /*---------所需要的Bug方式处理-----*/
        FadeoutTag.transform.GetChild(0).GetChild(0).transform.GetComponent<Renderer>().material.SetFloat("_Transparency", Transparency -= 0.01f);
        // Transparency drops by 0.01 twice per frame, so the two materials differ by 0.01 per
        // frame and reach zero after about 50 frames.
        FadeoutTag.transform.GetChild(1).GetChild(0).transform.GetComponent<Renderer>().material.SetFloat("_Transparency", Transparency -= 0.01f);
        if (Transparency <= 0) {
            FadeoutTag.SetActive(false); // 关闭场景0父对象
            this.enabled = false;
        }
        /*-----------设置完毕吾罪-----------*/




    }
}
