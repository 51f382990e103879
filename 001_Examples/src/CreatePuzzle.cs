/*
 * Rebuilds the level-selection scene from PinTu.xml when the save exists: each finished puzzle is
 * cloned from one prefab at its saved pose with a material named after it. If the newest played
 * scene is not "Scene16", a palette panel named after that scene is filled with its saved palette
 * pieces. For Scene16 a trophy object is spawned instead.
 */
using UnityEngine;
using System.IO;
using System.Xml;
public class CreatePuzzle : MonoBehaviour
{
    public Transform PuzzlePanelPos;
    public GameObject SceneCompletedJigsawPuzzle;
    public GameObject LinkMod;
    private void Start()
    {
        string PinTuChuCun = Application.persistentDataPath + "//PinTu.xml";
        // With no save file nothing is built.
        if (File.Exists(PinTuChuCun))
        {
            XmlDocument MuQian = new XmlDocument();
            MuQian.XmlResolver = null;
            MuQian.Load(PinTuChuCun);
            XmlNode MuQianRoot = MuQian.SelectSingleNode("Root");
            XmlNodeList CompletedJigsawPuzzle = MuQianRoot.SelectSingleNode("CompletedJigsawPuzzle").ChildNodes;
            // 用于合成拼图的加载关卡面板
            Debug.Log(CompletedJigsawPuzzle.Count);
            //获得已经完成的拼图
            if (CompletedJigsawPuzzle.Count > 0)
            {
                for (int i = 0; i < CompletedJigsawPuzzle.Count; i++)
                {
                    // 用于生成已经完成的拼图
                    XmlNode siglenode = CompletedJigsawPuzzle.Item(i);
                    // Every finished puzzle is cloned from the same prefab; only its pose, name
                    // and material differ.
                    GameObject Prefab = Resources.Load("Prefabs/JigsawPuzzle/1") as GameObject;
                    Prefab = Instantiate(Prefab);
                    Prefab.transform.parent = SceneCompletedJigsawPuzzle.transform;
                    Prefab.transform.position = new Vector3(
                        float.Parse(((XmlElement)siglenode).GetAttributeNode("px").InnerText),
                        float.Parse(((XmlElement)siglenode).GetAttributeNode("py").InnerText),
                        float.Parse(((XmlElement)siglenode).GetAttributeNode("pz").InnerText));
                    // The saved quaternion is applied as a rotation relative to the parent, while
                    // the position above is in world space.
                    Prefab.transform.localRotation = new Quaternion(
                        float.Parse(((XmlElement)siglenode).GetAttributeNode("rx").InnerText),
                        float.Parse(((XmlElement)siglenode).GetAttributeNode("ry").InnerText),
                        float.Parse(((XmlElement)siglenode).GetAttributeNode("rz").InnerText),
                        float.Parse(((XmlElement)siglenode).GetAttributeNode("rw").InnerText));
                    Prefab.name = ((XmlElement)siglenode).GetAttributeNode("name").InnerText;
                    // The material is looked up by the saved name, so that name must match a
                    // material under ZhengQue.
                    Material caizhi = Resources.Load("Materials/ZhengQue/" + Prefab.gameObject.name) as Material;
                    Debug.Log("Materials/ZhengQue/" + Prefab.gameObject.name);
                    Prefab.transform.GetChild(0).transform.GetComponent<Renderer>().material = caizhi;

                }
            }


            //获得场景最后的场景名字
            XmlNode NewSceneNode = MuQianRoot.SelectSingleNode("NewScene");//游玩过的最新场景
            string getJuqingguankaLevel = ((XmlElement)NewSceneNode).GetAttributeNode("Scene").InnerText;
            // Any newest scene other than "Scene16" shows the palette for that scene.
            if (getJuqingguankaLevel != "Scene16")//关卡16显示奖杯

            {
                GameObject juqingguanka = Resources.Load("Prefabs/JigsawPuzzle/PuzzlePanel") as GameObject;
                juqingguanka = Instantiate(juqingguanka);
                juqingguanka.transform.parent = LinkMod.transform;
                // Naming the panel after the scene ties it to the level it stands for.
                juqingguanka.name = getJuqingguankaLevel;
                Material juqingguankacaizhi = Resources.Load("Materials/ZhengQue/" + getJuqingguankaLevel) as Material;
                XmlNodeList PaletteUpJigsawPuzzleNode = MuQianRoot.SelectSingleNode("PaletteUpJigsawPuzzle").ChildNodes;
                for (int i = 0; i < PaletteUpJigsawPuzzleNode.Count; i++)
                {
                    // 用于生成上方栏目的拼图
                    XmlNode siglenode = PaletteUpJigsawPuzzleNode.Item(i);
                    // Names shorter than three characters load numbered pieces from PinTu24;
                    // longer ones load distractors from GanRao.
                    GameObject PintuPrefab = Resources.Load((((XmlElement)siglenode).GetAttributeNode("name").InnerText.Length < 3 ? "Prefabs/PinTu24/" : "Prefabs/GanRao/") + ((XmlElement)siglenode).GetAttributeNode("name").InnerText) as GameObject;
                    float huoquzhiX;
                    // Direction 1, 2 and 3 map to 0, 90 and 180 degrees about local Z; any other
                    // value gives 270.
                    if (((XmlElement)siglenode).GetAttributeNode("Direction").InnerText == "1")
                    {
                        huoquzhiX = 0;
                    }
                    else if (((XmlElement)siglenode).GetAttributeNode("Direction").InnerText == "2")
                    {
                        huoquzhiX = 90f;
                    }
                    else if (((XmlElement)siglenode).GetAttributeNode("Direction").InnerText == "3")
                    {
                        huoquzhiX = 180f;
                    }
                    else
                    {
                        huoquzhiX = 270f;
                    }
                    PintuPrefab = Instantiate(PintuPrefab);
                    // WeiZhi is 1-based, so the slot index is one less than the saved number.
                    PintuPrefab.transform.parent = juqingguanka.transform.GetChild(0).GetChild(int.Parse(((XmlElement)siglenode).GetAttributeNode("WeiZhi").InnerText) - 1);
                    PintuPrefab.transform.localPosition = new Vector3(0, 0, 0);
                    PintuPrefab.transform.localRotation = Quaternion.Euler(0, 180f, huoquzhiX);
                    PintuPrefab.transform.localScale = new Vector3(1, 1, 1);
                    PintuPrefab.transform.GetComponent<Direction>().DirectionMod = int.Parse(((XmlElement)siglenode).GetAttributeNode("Direction").InnerText);
                    PintuPrefab.name = ((XmlElement)siglenode).GetAttributeNode("name").InnerText;
                    // Every palette piece here, distractors included, gets the scene's correct
                    // material.
                    PintuPrefab.transform.GetChild(1).transform.GetComponent<Renderer>().material = juqingguankacaizhi;

                }

            }
            else
            {
                // The trophy is created at the root of the scene with no parent.
                GameObject JiangBei = Resources.Load("Prefabs/JiangBei") as GameObject;
                JiangBei = Instantiate(JiangBei);
                JiangBei.name = "JiangBei";
            }
        }
    }

    private void Update()
    {

    }
}
