/*
 * Fades an Image to black by raising alpha 0.006 per frame, about 167 frames, and then loads a
 * scene. With LoadOldScene empty, Scene0 loads the scene named by LinkMod's first child, and any
 * other scene goes back to Scene0. When LoadOldScene is set, that scene loads once, the field is
 * cleared, and isLoadOldScene blocks the empty branch from loading again.
 * LoadCompletedJigsawPuzzle fills LoadOldScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.VR.WSA.Persistence;
using UnityEngine.VR.WSA;
using UnityEngine.SceneManagement;

public class LinkScene : MonoBehaviour {

    public string LoadOldScene = string.Empty;
    public GameObject LinkMod;

    float Alpha;
    bool isLoadOldScene;

    private void Start()
    {
        // Disables StartGradualChange on the same object so only this fade runs.
        transform.GetComponent<StartGradualChange>().enabled = false;
        Debug.Log("运行了吗");
    }

    void Update()
    {
       

            transform.GetComponent<Image>().color = new Color(0, 0, 0, Alpha += 0.006f);
        if (Alpha >= 1)
        {
            if (LoadOldScene == string.Empty) // 旧场景与下一场景的切换
            {
                if (isLoadOldScene == false)
                {
                    Debug.Log("走你");
                    if (SceneManager.GetActiveScene().name == "Scene0")
                    {
                        Debug.Log(LinkMod.transform.GetChild(0).name); // 获取预制体名string
                        SceneManager.LoadScene(LinkMod.transform.GetChild(0).name);
                    }
                    else
                    {
                        SceneManager.LoadScene("Scene0");
                    }
                }
                
            }
            else // 进入旧的场景
            {
                Debug.Log("走不了");
                SceneManager.LoadScene(LoadOldScene);
                LoadOldScene = string.Empty;
                isLoadOldScene = true;
            }
        }
    }
}
