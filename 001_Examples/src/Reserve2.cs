/*
 * Saves and clears puzzle progress in PinTu.xml under persistentDataPath. Awake records the
 * current and newest scene numbers, and Update autosaves every 300 seconds while the current scene
 * is not older than the newest one or a completed-puzzle container is assigned. thisReserve1
 * rewrites the completed section, thisReserve2 the unfinished and palette sections,
 * NewJigsawPuzzles records a finished scene and advances NewScene, and thisRemovePintu empties the
 * unfinished and palette sections. Each method reloads, edits and saves the file itself, and Root
 * and these child nodes must already exist in it, or the lookups return null and the edit throws.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Reserve2 : MonoBehaviour {
    public GameObject CompletedJigsawPuzzles;//放已完成拼图
    public GameObject pOldScene;//放着老场景
    public GameObject UnfinishedJigsawPuzzles;//放没完成拼图
    public GameObject PaletteUpJigsawPuzzles;//放着在调色板上的拼图
    public GameObject pPinTu ;//存放一期拼图,用于判断是否场景拼图是否有拼图要拼
    public GameObject PuzzlePanelUp;//放着当前拼板
    /// <summary>
    /// Seconds since the last autosave; it is reset only when a save actually runs.
    /// </summary>
    float reserveTime = 0;
    string strPath = string.Empty;
    int NewSceneNub;//最新场景的序号
    int CrrSceneNub;//当前场景的序号
    public bool isReservePintu = true;//是否能保存拼图，用于判断一期拼图是否有拼到一期拼图就无法储存
    // Use this for initialization
    void Awake() {
        string strPath = Application.persistentDataPath + "//PinTu.xml";
        Debug.Log(strPath);  // 输出调试信息
        XmlDocument doc = new XmlDocument();
        doc.Load(strPath);//加载
        XmlNode root = doc.SelectSingleNode("Root");//获取根节点
        XmlNode NewScene = root.SelectSingleNode("NewScene");
        string NewSceneString = NewScene.Attributes["Scene"].InnerText;
        // Scene names are a five-character prefix followed by a number, so Scene3 gives 3;
        // CrrSceneNub is parsed the same way.
        NewSceneNub = int.Parse(NewSceneString.Substring(5, NewSceneString.Length - 5));//获取最新场景序号

         string CrrScene = SceneManager.GetActiveScene().name;
            CrrSceneNub = int.Parse(CrrScene.Substring(5, CrrScene.Length - 5));//获取当前场景的序号
    }

    // Update is called once per frame
    void Update () {
        // The != null test uses Unity's object comparison, so a destroyed container also counts as
        // null.
        if (CrrSceneNub >=NewSceneNub || CompletedJigsawPuzzles!=null)//当前场景小于最新场景时反之储存或者在一期拼图阶段才储存
        {
            reserveTime += Time.deltaTime;
            // Past 300 seconds the timer is not reset until a save runs, so while pieces remain
            // under pPinTu or PuzzlePanelUp the check repeats every frame until both are empty.
            if (reserveTime > 300)
            {
                if (CompletedJigsawPuzzles != null)//判断是否有一期拼图存在，一期拼图存在时储存已完成拼图
                {
                    reserveTime = 0;
                    thisReserve1();
                }
                else
                {
                    if (pPinTu.transform.childCount == 0 && PuzzlePanelUp.transform.childCount == 0)//保证每一个节点必须无子拼图存在
                    {
                        reserveTime = 0;
                        thisReserve2();
                    }
                }
            }
        }
	}
    //新生成一个场景时储存当前拼板是完成的拼板
    public void NewJigsawPuzzles()
    {
        strPath = Application.persistentDataPath + "//PinTu.xml";
        Debug.Log(strPath);  // 输出调试信息
        XmlDocument doc = new XmlDocument();
        doc.Load(strPath);//加载
        XmlNode root = doc.SelectSingleNode("Root");//获取根节点
        // Each call appends another Scene entry; entries with the same name are not looked for.
        XmlNode CompletedJigsawPuzzle = root.SelectSingleNode("CompletedJigsawPuzzle");


        //生成场景名称，坐标旋转信息
        XmlElement SceneName = doc.CreateElement("Scene");
        // The finished scene's entry gets a fixed position (0, 0, 1) and rotation quaternion (0,
        // 1, 0, 0) rather than values from any transform.
        SceneName.SetAttribute("name", SceneManager.GetActiveScene().name);
        SceneName.SetAttribute("px", 0.ToString());
        SceneName.SetAttribute("py", 0.ToString());
        SceneName.SetAttribute("pz", 1.ToString());
        SceneName.SetAttribute("rx", 0.ToString());
        SceneName.SetAttribute("ry", 1.ToString());
        SceneName.SetAttribute("rz", 0.ToString());
        SceneName.SetAttribute("rw", 0.ToString());
        //生成场景名称，坐标旋转信息
        CompletedJigsawPuzzle.AppendChild(SceneName);

        //修改新生成场景的信息
        XmlElement NewSceneXml = (XmlElement)root.SelectSingleNode("NewScene");
        string NewSceneName = SceneManager.GetActiveScene().name;
        // Next scene name: the same five-character prefix with the number plus one, so Scene3
        // becomes Scene4.
        string LinkSceneName = NewSceneName.Substring(0, 5) + (int.Parse(NewSceneName.Substring(5, NewSceneName.Length - 5)) + 1).ToString();
         Debug.Log("新场景＝" + LinkSceneName);
        NewSceneXml.SetAttribute("Scene", LinkSceneName);

        // AppendChild on a node already in the document moves it to the end of Root instead of
        // copying it, so these calls reorder Root's children rather than duplicate them.
        root.AppendChild(CompletedJigsawPuzzle);
        root.AppendChild(NewSceneXml);
        doc.Save(strPath);
    }
    public void thisReserve1()
    {
        strPath = Application.persistentDataPath + "//PinTu.xml";
        XmlDocument doc = new XmlDocument();
        doc.Load(strPath);//加载
        XmlNode root = doc.SelectSingleNode("Root");//获取根节点

        XmlNode CompletedJigsawPuzzle = root.SelectSingleNode("CompletedJigsawPuzzle");
        // RemoveAll clears the section's attributes as well as its children, so the completed
        // pieces are written again from scratch.
        CompletedJigsawPuzzle.RemoveAll();

        Debug.Log("孩子数量＝" + CompletedJigsawPuzzles.transform.childCount);
        for (int j = 0; j < CompletedJigsawPuzzles.transform.childCount; j++)
        {
            // Children named PaiZi or JiangBei are skipped, but element names still use the child
            // index, so the numbering can have gaps: children A, PaiZi, B give Hua1 and Hua3.
            if (CompletedJigsawPuzzles.transform.GetChild(j).name != "PaiZi" && CompletedJigsawPuzzles.transform.GetChild(j).name != "JiangBei")
            {
                XmlElement pPintuObj = doc.CreateElement("Hua" + (j + 1).ToString());
                string PintuName = CompletedJigsawPuzzles.transform.GetChild(j).name;       //名字

                // World position and the rotation quaternion's x, y, z and w are stored as text
                // from float.ToString.
                string Pintupx = CompletedJigsawPuzzles.transform.GetChild(j).transform.position.x.ToString();       //位置
                string Pintupy = CompletedJigsawPuzzles.transform.GetChild(j).transform.position.y.ToString();       //位置
                string Pintupz = CompletedJigsawPuzzles.transform.GetChild(j).transform.position.z.ToString();       //位置
                string Pintuqx = CompletedJigsawPuzzles.transform.GetChild(j).transform.rotation.x.ToString();       //角度
                string Pintuqy = CompletedJigsawPuzzles.transform.GetChild(j).transform.rotation.y.ToString();       //角度
                string Pintuqz = CompletedJigsawPuzzles.transform.GetChild(j).transform.rotation.z.ToString();       //角度
                string Pintuqw = CompletedJigsawPuzzles.transform.GetChild(j).transform.rotation.w.ToString();       //角度

                pPintuObj.SetAttribute("name", PintuName);
                pPintuObj.SetAttribute("px", Pintupx);
                pPintuObj.SetAttribute("py", Pintupy);
                pPintuObj.SetAttribute("pz", Pintupz);
                pPintuObj.SetAttribute("rx", Pintuqx);
                pPintuObj.SetAttribute("ry", Pintuqy);
                pPintuObj.SetAttribute("rz", Pintuqz);
                pPintuObj.SetAttribute("rw", Pintuqw);
                CompletedJigsawPuzzle.AppendChild(pPintuObj);
            }
        }


        // Only pOldScene's first child is saved, named Hua plus one more than the completed child
        // count, so its name never clashes with a child's.
        if (pOldScene.transform.childCount != 0)
        {///存旧拼图
         //生成场景名称，坐标旋转信息
            XmlElement SceneName = doc.CreateElement("Hua" + (CompletedJigsawPuzzles.transform.childCount + 1));
            string SceneNeme = pOldScene.transform.GetChild(0).name;       //名字                 
            string Pintupx = pOldScene.transform.GetChild(0).transform.position.x.ToString();       //位置
            string Pintupy = pOldScene.transform.GetChild(0).transform.position.y.ToString();       //位置
            string Pintupz = pOldScene.transform.GetChild(0).transform.position.z.ToString();       //位置
            string Pintuqx = pOldScene.transform.GetChild(0).transform.rotation.x.ToString();       //角度
            string Pintuqy = pOldScene.transform.GetChild(0).transform.rotation.y.ToString();       //角度
            string Pintuqz = pOldScene.transform.GetChild(0).transform.rotation.z.ToString();       //角度
            string Pintuqw = pOldScene.transform.GetChild(0).transform.rotation.w.ToString();       //角度
            SceneName.SetAttribute("name", SceneNeme);
            SceneName.SetAttribute("px", Pintupx);
            SceneName.SetAttribute("py", Pintupy);
            SceneName.SetAttribute("pz", Pintupz);
            SceneName.SetAttribute("rx", Pintuqx);
            SceneName.SetAttribute("ry", Pintuqy);
            SceneName.SetAttribute("rz", Pintuqz);
            SceneName.SetAttribute("rw", Pintuqw);
            //生成场景名称，坐标旋转信息
            CompletedJigsawPuzzle.AppendChild(SceneName);
        }
        // The section is already under Root, so this append only moves it to Root's end.
        root.AppendChild(CompletedJigsawPuzzle);
        doc.Save(strPath);
       Debug.Log("存了");

    }
    public void thisReserve2()
    {
        strPath = Application.persistentDataPath + "//PinTu.xml";
        Debug.Log(strPath);
        XmlDocument doc = new XmlDocument();
        doc.Load(strPath);//加载
        XmlNode root = doc.SelectSingleNode("Root");//获取根节点

       
        //未完成拼图储存
        XmlNode UnfinishedJigsawPuzzle = root.SelectSingleNode("UnfinishedJigsawPuzzle");
        // Both sections are cleared and rebuilt in full on every save.
        UnfinishedJigsawPuzzle.RemoveAll();
        for (int i = 0; i <UnfinishedJigsawPuzzles.transform.childCount; i++)
        {
            XmlElement pPintuObj = doc.CreateElement("Pintu" + (i + 1));
            string PintuName = UnfinishedJigsawPuzzles.transform.GetChild(i).name;       //名字

            string Pintupx = UnfinishedJigsawPuzzles.transform.GetChild(i).transform.position.x.ToString();       //位置
            string Pintupy = UnfinishedJigsawPuzzles.transform.GetChild(i).transform.position.y.ToString();       //位置
            string Pintupz = UnfinishedJigsawPuzzles.transform.GetChild(i).transform.position.z.ToString();       //位置
            string Pintuqx = UnfinishedJigsawPuzzles.transform.GetChild(i).transform.rotation.x.ToString();       //角度
            string Pintuqy = UnfinishedJigsawPuzzles.transform.GetChild(i).transform.rotation.y.ToString();       //角度
            string Pintuqz = UnfinishedJigsawPuzzles.transform.GetChild(i).transform.rotation.z.ToString();       //角度
            string Pintuqw = UnfinishedJigsawPuzzles.transform.GetChild(i).transform.rotation.w.ToString();       //角度

            // The material is read from each piece's second child, so every piece needs at least
            // two children, with a Renderer on the second.
            string Material = UnfinishedJigsawPuzzles.transform.GetChild(i).GetChild(1).GetComponent<Renderer>().material.name;
            // Cuts the last 11 characters, the length of the " (Instance)" suffix Unity gives
            // material instances, leaving the asset's name.
            Material = Material.Substring(0, Material.Length - 11);
            Debug.Log("材质球储存名字=" + Material);


            pPintuObj.SetAttribute("name", PintuName);
            pPintuObj.SetAttribute("px", Pintupx);
            pPintuObj.SetAttribute("py", Pintupy);
            pPintuObj.SetAttribute("pz", Pintupz);
            pPintuObj.SetAttribute("rx", Pintuqx);
            pPintuObj.SetAttribute("ry", Pintuqy);
            pPintuObj.SetAttribute("rz", Pintuqz);
            pPintuObj.SetAttribute("rw", Pintuqw);
            pPintuObj.SetAttribute("Material", Material);
            UnfinishedJigsawPuzzle.AppendChild(pPintuObj);
        }
        //调色板上拼图放置储存
        XmlNode PaletteUpJigsawPuzzle = root.SelectSingleNode("PaletteUpJigsawPuzzle");
        PaletteUpJigsawPuzzle.RemoveAll();
        for (int j = 0; j < PaletteUpJigsawPuzzles.transform.childCount; j++)
        {
            // Palette slots without a piece are skipped; element names keep the slot index, and
            // WeiZhi stores the slot's own name.
            if (PaletteUpJigsawPuzzles.transform.GetChild(j).childCount != 0)
            {
                XmlElement pPintuObj = doc.CreateElement("Pintu" + (j + 1));
                string PintuName = PaletteUpJigsawPuzzles.transform.GetChild(j).GetChild(0).name;       //名字
                string WeiZhi = PaletteUpJigsawPuzzles.transform.GetChild(j).name;       //位置
                // The piece's rotation is saved as its Direction component's DirectionMod, not as
                // transform values.
                string Direction = PaletteUpJigsawPuzzles.transform.GetChild(j).GetChild(0).GetComponent<Direction>().DirectionMod.ToString();       //角度
                // Normalize applies Unicode normalization to the name before the same 11-character
                // suffix is cut.
                string Material = PaletteUpJigsawPuzzles.transform.GetChild(j).GetChild(0).GetChild(1).GetComponent<Renderer>().material.name.Normalize();
                Material = Material.Substring(0, Material.Length - 11);
                pPintuObj.SetAttribute("name", PintuName);
                pPintuObj.SetAttribute("WeiZhi", WeiZhi);
                pPintuObj.SetAttribute("Direction", Direction);
                pPintuObj.SetAttribute("Material", Material);
                PaletteUpJigsawPuzzle.AppendChild(pPintuObj);
            }
        }

        doc.Save(strPath);

       
        Debug.Log("存了");

    }
    //删除拼图记忆
    public void thisRemovePintu()
    {
        // Completed pieces and NewScene are left untouched; only the unfinished and palette
        // sections are emptied.
        strPath = Application.persistentDataPath + "//PinTu.xml";
        XmlDocument doc = new XmlDocument();
        doc.Load(strPath);//加载
        XmlNode root = doc.SelectSingleNode("Root");//获取根节点
        //未完成拼图储存
        XmlNode UnfinishedJigsawPuzzle = root.SelectSingleNode("UnfinishedJigsawPuzzle");
        UnfinishedJigsawPuzzle.RemoveAll();

        XmlNode PaletteUpJigsawPuzzle = root.SelectSingleNode("PaletteUpJigsawPuzzle");
        PaletteUpJigsawPuzzle.RemoveAll();

        doc.Save(strPath);

    }
}
