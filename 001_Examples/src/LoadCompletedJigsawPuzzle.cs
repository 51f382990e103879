/*
 * Fills this Image's fillAmount by 0.008 per frame, about 125 frames. Once full, it plays audio
 * source 2, calls Reserve2.thisReserve1 on the main camera, activates the camera's first child and
 * that child's first child, and enables its LinkScene. It passes this object's grandparent name as
 * the scene to load, and does this once: while that child is active, it waits.
 */
using UnityEngine;
using UnityEngine.VR;
using UnityEngine.UI;


/*
 * 动态加载360度场景球体。
 */
public class LoadCompletedJigsawPuzzle : MonoBehaviour {

    GameObject MainCamera;    // 主摄像机对象
    GameObject LinkSceneObj;
    GameObject Audio;

    AudioSource[] Audios;

    void Start () {

        MainCamera = Camera.main.gameObject;
        Audio = GameObject.Find("Audio");
    }
	

	void Update () {

        // Read every frame, so the main camera must always have a first child.
        LinkSceneObj = MainCamera.transform.GetChild(0).gameObject;     // 预制体获取对象


        if (transform.GetComponent<Image>().fillAmount < 1)
        {
            transform.GetComponent<Image>().fillAmount += 0.008f;
        }
        else if (!LinkSceneObj.activeSelf)
        {  
            Audios = Audio.transform.GetComponents<AudioSource>();
            Audios[2].Play();
               
            /*---------所需要的Bug方式处理-----*/
            MainCamera.transform.GetComponent<Reserve2>().thisReserve1(); // 关闭场景0父对象
                                                                          /*-----------设置完毕吾罪-----------*/

            LinkSceneObj.SetActive(true); // 载入预制体对象
            LinkSceneObj.transform.GetChild(0).GetComponent<LinkScene>().LoadOldScene = transform.parent.parent.gameObject.name; // 获取预制体名string
            LinkSceneObj.transform.GetChild(0).gameObject.SetActive(true);
            LinkSceneObj.transform.GetChild(0).GetComponent<LinkScene>().enabled = true;
        }


    }
}
