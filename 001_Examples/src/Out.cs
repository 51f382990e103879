/*
 * Decides what gets saved when the player leaves a scene, using the PinTu.xml progress file in
 * persistentDataPath. Awake compares the active scene's number with the newest scene recorded in
 * the file. OutOut then either saves through the Reserve2 component on the same object and opens
 * the linked-scene plane, or, in Scene0, saves completed puzzles only.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.SceneManagement;

public class Out : MonoBehaviour {

    public GameObject LinkScenepPlane; //发光板
    string CrrScene; //当前场景
    public GameObject OutTag;//点击的发光板
    bool isCanReserve=true;//是否能储存

    void Awake() {
        string strPath = Application.persistentDataPath + "//PinTu.xml";
        Debug.Log(strPath);  // 输出调试信息
        XmlDocument doc = new XmlDocument();
        doc.Load(strPath);//加载
        XmlNode root = doc.SelectSingleNode("Root");//获取根节点
        XmlNode NewScene = root.SelectSingleNode("NewScene");
        string NewSceneString= NewScene.Attributes["Scene"].InnerText;
        // Drops a five-character prefix before parsing, so a name like Scene3 gives 3; a name of
        // any other shape makes int.Parse throw.
        int NewSceneNub = int.Parse(NewSceneString.Substring(5, NewSceneString.Length - 5));//获取最新场景序号

        CrrScene = SceneManager.GetActiveScene().name;
        int CrrSceneNub = int.Parse(CrrScene.Substring(5, CrrScene.Length - 5));//获取当前场景的序号
        // Revisiting an older scene turns off the unfinished-piece save in OutOut.
        if (CrrSceneNub < NewSceneNub)
        {
            isCanReserve = false;
        }
    }

    public void OutOut() {
        if (CrrScene != "Scene0")
        {
            if (isCanReserve)
            {
                this.GetComponent<Reserve2>().thisReserve2();
            }
            LinkScenepPlane.gameObject.SetActive(true);//激活前往点击的场景组
            LinkScenepPlane.transform.GetComponent<LinkScene>().enabled = true;
        } 
        else {
            transform.GetComponent<Reserve2>().thisReserve1();
        }
    }
}
