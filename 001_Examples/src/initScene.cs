/*
 * Turns on Victory and Reserve2 on this object when the active scene's number is at least the
 * NewScene number stored in PinTu.xml.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.SceneManagement;

public class initScene : MonoBehaviour
{

    private void Awake()
    {
        string filePath = Application.persistentDataPath + "//PinTu.xml";
        Debug.Log(filePath);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(filePath);
        XmlNode RootNode = xmlDoc.SelectSingleNode("Root");

        XmlNode BuildingScene = RootNode.SelectSingleNode("NewScene");
        string scene = BuildingScene.Attributes["Scene"].InnerText;
        int BuildingSceneNumber = int.Parse(scene.Substring(5, scene.Length - 5));

        string NowScene = SceneManager.GetActiveScene().name;
        int sceneNumber = int.Parse(NowScene.Substring(5, NowScene.Length - 5));
        // For example, with Scene2 stored, an active Scene2 or Scene3 enables both, while Scene1
        // leaves them as they were.
        if (sceneNumber >= BuildingSceneNumber)
        {
            //enabled
            transform.GetComponent<Victory>().enabled = true;
            transform.GetComponent<Reserve2>().enabled = true;
        }


    }
}
