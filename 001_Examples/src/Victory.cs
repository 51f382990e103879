/*
 * Checks whether the puzzle on PuzzlePanelDown is solved and reacts to the result. Awake compares
 * the active scene's number with the NewScene number stored in PinTu.xml. On a win in that scene
 * or a later one, thisVictory plays a sound, stops DetectionAndMov, updates saves through Reserve2
 * and opens the link plane. In an earlier scene it only plays the sound and opens the plane.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.SceneManagement;

public class Victory : MonoBehaviour
{

    bool isCanReserve = true;

    public GameObject PuzzlePanelDown;

    public GameObject LinkScenepPlane;

    public GameObject Audio;
    AudioSource[] Audios;
    private void Awake()
    {
        string filePath = Application.persistentDataPath + "//PinTu.xml";
        Debug.Log(filePath);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(filePath);
        XmlNode RootNode = xmlDoc.SelectSingleNode("Root");

        XmlNode BuildingScene = RootNode.SelectSingleNode("NewScene");
        string scene = BuildingScene.Attributes["Scene"].InnerText;
        // Both names drop their first five characters before parsing, so Scene1 gives 1. A name
        // with a non-digit tail makes int.Parse throw.
        int BuildingSceneNumber = int.Parse(scene.Substring(5, scene.Length - 5));

        string NowScene = SceneManager.GetActiveScene().name;
        int sceneNumber= int.Parse(NowScene.Substring(5, NowScene.Length - 5));
        // An earlier scene than the stored one disables saving, for example an active Scene1
        // against a stored Scene3.
        if (sceneNumber < BuildingSceneNumber)
        {
            isCanReserve = false;
        }
       
    }
    public void thisVictory()
    {
        //是否可以保存
        //是否可以出现可移动的场景
        if (isCanReserve)
        {
            if (isVictory())
            {
                //音效
                Audios = Audio.transform.GetComponents<AudioSource>();

                Audios[2].Play();
                transform.GetComponent<DetectionAndMov>().enabled = false;
                //保存位置
                GetComponent<Reserve2>().thisRemovePintu();



                GetComponent<Reserve2>().NewJigsawPuzzles();


                LinkScenepPlane.gameObject.SetActive(true);
                LinkScenepPlane.transform.GetComponent<LinkScene>().enabled = true;

                Debug.Log("胜利");
            }
            else
            {
                Debug.Log("失败");
            }
        }
        else
        {
            if (isVictory())
            {
                //音效
                Audios = Audio.transform.GetComponents<AudioSource>();

                Audios[2].Play();


                Debug.Log("对了");
                // This branch also activates the plane's parent, which the saving branch leaves as
                // it is.
                LinkScenepPlane.transform.parent.gameObject.SetActive(true);
                LinkScenepPlane.gameObject.SetActive(true);
                LinkScenepPlane.transform.GetComponent<LinkScene>().enabled = true;
            }
        }

    }

    public bool isVictory()
    {
        // Every slot child needs a piece whose name matches the slot and whose DirectionMod is 1.
        // A panel with no slots counts as solved.
        for (int i = 0; i < PuzzlePanelDown.transform.childCount; i++)
        {
            Debug.Log("循环拼图");
            if (PuzzlePanelDown.transform.GetChild(i).childCount == 0)
            {
                Debug.Log("这里1");
                return false;
            }

            if (PuzzlePanelDown.transform.GetChild(i).name != PuzzlePanelDown.transform.GetChild(i).GetChild(0).name)
            {
                Debug.Log("这里2");
                return false;
            }

            //方向，1为正
            if (PuzzlePanelDown.transform.GetChild(i).GetChild(0).GetComponent<Direction>().DirectionMod != 1)
            {
                Debug.Log("这里3");
                return false;
            }

        }

        return true;
    }


    

}
