/*
 * Builds the puzzle field and the upper palette for the active scene from the save file PinTu.xml
 * in persistent data, or generates a fresh random layout when there is nothing to resume. Start
 * decides which path runs. On resume it recreates each saved field piece at its stored position
 * and rotation, then rebuilds each palette slot. Otherwise Create collects correct and distractor
 * templates, shuffles them and spreads them over depth layers at random X/Y orbit angles. The
 * overlap arrays are rebuilt for each layer.
 */
using System;
using UnityEngine.UI;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class CreatePinTu : MonoBehaviour
{
    /// <summary>
    /// Parent for every piece placed in the field; Create also parses this object's name as the
    /// number of correct pieces to spawn, so the name must be an integer such as "24".
    /// </summary>
    public GameObject PinTuShuLiang;//拼图生成的区域
    /// <summary>
    /// True picks each distractor prefab at random from GanRao1..GanRao24; false takes them in
    /// order from GanRao1 upward.
    /// </summary>
    public bool isGanRaoRandom = true;
    /// <summary>
    /// Entry i gives how many distractors get GanRaoMaterial[i], so GanRaoMaterial needs at least
    /// as many entries as this array.
    /// </summary>
    public int[] GanRaoShuLiang;//干扰拼图的类型数量
    public Material[] GanRaoMaterial;//干扰拼图的材质球
    public GameObject PuzzlePanel;//需要生成拼图的栏目
    /// <summary>
    /// Pieces placed per depth layer; their total must not exceed the shuffled piece count, or the
    /// placement index runs past the end of the array.
    /// </summary>
    public int[] FanWeiGeShu;//拼图的分层区间
    /// <summary>
    /// Layer j draws its depth between FanWei[j] and FanWei[j + 1], so this array needs one more
    /// entry than FanWeiGeShu.
    /// </summary>
    public float[] FanWei;//拼图纵向边界位置下标
    float pRandom;
    float pRandomAngleXED;
    float pRandomAngleYED;
    public float pRandomAngleXup = -20f;
    public float pRandomAngleXDown = -340f;
    public float pRandomAngleYup = -20f;
    public float pRandomAngleYDown = -340f;
    /// <summary>
    /// Upper limit on placed pieces that may use the forced angle ranges; it is compared with
    /// iAngleCount, which counts every placed piece.
    /// </summary>
    public float QiangZhiAngleCount;
    /// <summary>
    /// Percent chance, out of 0..100, that a piece uses the forced ranges while the budget lasts.
    /// </summary>
    public int QiangZhiUnbalance;
    int iQiangZhiUnbalance;
    /// <summary>
    /// Counts placed pieces across all layers and is not reset between layers, so the forced-angle
    /// budget is shared by the whole layout.
    /// </summary>
    float iAngleCount;
    public float QiangZhiAngleXUp = -20f;
    public float QiangZhiAngleXDown;
    public float QiangZhiAngleYUp = -20f;
    public float QiangZhiAngleYDown;
    /// <summary>
    /// Half-width of the random spin each piece gets about its own Y axis, in degrees.
    /// </summary>
    public float RotationRand;

    bool isXiayicengPanduan = true;//是否需要向下层重置判断
    /// <summary>
    /// The three overlap arrays hold, by slot, the X angle, Y angle and depth of pieces already
    /// placed in the current layer.
    /// </summary>
    float[] PanduanJiaochaX;//判断角度X
    float[] PanduanJiaochaY;//判断角度Y
    float[] PanduanJuli;//判断角度距离
    bool isChongDie;//是否重叠
    private void Start()
    {
        Material caizhi = Resources.Load("Materials/ZhengQue/" + SceneManager.GetActiveScene().name) as Material;
        string savePath = Application.persistentDataPath + "//PinTu.xml";//存档文件路径
        XmlDocument xmlDoc = new XmlDocument();//加载xml对象
        // With no resolver the document loads without fetching external DTDs or entities.
        xmlDoc.XmlResolver = null;
        // XmlDocument.Load throws if the file is missing, so this path expects the save to exist
        // already.
        xmlDoc.Load(savePath);
        XmlNode rootNode = xmlDoc.SelectSingleNode("Root");//节点Root
        XmlNodeList UnfinishedJigsawPuzzleNode = rootNode.SelectSingleNode("UnfinishedJigsawPuzzle").ChildNodes;//拼图场景内进度储存
        Debug.Log(UnfinishedJigsawPuzzleNode.Count);
        XmlNode NewSceneNode = rootNode.SelectSingleNode("NewScene");//游玩过的最新场景
        string chuLinDuXML = ((XmlElement)NewSceneNode).GetAttributeNode("Scene").InnerText;//游玩过的最新场景名
        // Everything after the first five characters is read as the scene number, e.g. "Scene12"
        // gives 12.
        int iChuLinDuXML = int.Parse(chuLinDuXML.Substring(5, chuLinDuXML.Length - 5));//最新场景数字
        string shishaixianshi = SceneManager.GetActiveScene().name;
        int ishishinxianshi = int.Parse(shishaixianshi.Substring(5, shishaixianshi.Length - 5));
        // Saved pieces are restored only when some exist and the current scene is at least the
        // newest one recorded; otherwise a fresh layout is generated.
        if (UnfinishedJigsawPuzzleNode.Count > 0 && ishishinxianshi >= iChuLinDuXML)//判断是否有初始存档，第一次玩没有存档
        {
            //重置拼图

            for (int i = 0; i < UnfinishedJigsawPuzzleNode.Count; i++)
            {
                XmlNode siglNodeUnfinishedJigsawPuzzle = UnfinishedJigsawPuzzleNode.Item(i);
                GameObject PintuPrefab;
                Debug.Log(siglNodeUnfinishedJigsawPuzzle);
                Debug.Log("Prefabs/PinTu24/" + ((XmlElement)siglNodeUnfinishedJigsawPuzzle).GetAttributeNode("name").InnerText);
                string pintuki = "Prefabs/PinTu24/" + ((XmlElement)siglNodeUnfinishedJigsawPuzzle).GetAttributeNode("name").InnerText;
                // Names shorter than three characters are numbered correct pieces ("1" to "24")
                // loaded from PinTu24; longer names such as "GanRao7" are distractors.
                if (((XmlElement)siglNodeUnfinishedJigsawPuzzle).GetAttributeNode("name").InnerText.Length < 3)
                {
                    Debug.Log("创建拼图的名字=" + ((XmlElement)siglNodeUnfinishedJigsawPuzzle).GetAttributeNode("name").InnerText);
                    PintuPrefab = Resources.Load(pintuki) as GameObject;
                }
                else
                {
                    Debug.Log("创建拼图的名字2=" + ((XmlElement)siglNodeUnfinishedJigsawPuzzle).GetAttributeNode("name").InnerText);
                    PintuPrefab = Resources.Load("Prefabs/GanRao/" + ((XmlElement)siglNodeUnfinishedJigsawPuzzle).GetAttributeNode("name").InnerText) as GameObject;
                }
                // The loaded template is replaced by its clone, so every later change touches the
                // scene copy.
                PintuPrefab = Instantiate(PintuPrefab);
                PintuPrefab.transform.parent = PinTuShuLiang.transform;
                PintuPrefab.transform.position = new Vector3(
                float.Parse(siglNodeUnfinishedJigsawPuzzle.Attributes["px"].InnerText),
                float.Parse(siglNodeUnfinishedJigsawPuzzle.Attributes["py"].InnerText),
                float.Parse(siglNodeUnfinishedJigsawPuzzle.Attributes["pz"].InnerText));
                // The saved x, y, z and w components are used as the quaternion directly, with no
                // Euler conversion.
                PintuPrefab.transform.rotation = new Quaternion(
                float.Parse(siglNodeUnfinishedJigsawPuzzle.Attributes["rx"].InnerText),
                float.Parse(siglNodeUnfinishedJigsawPuzzle.Attributes["ry"].InnerText),
                float.Parse(siglNodeUnfinishedJigsawPuzzle.Attributes["rz"].InnerText),
                float.Parse(siglNodeUnfinishedJigsawPuzzle.Attributes["rw"].InnerText));
                PintuPrefab.name = ((XmlElement)siglNodeUnfinishedJigsawPuzzle).GetAttributeNode("name").InnerText;
                if (PintuPrefab.name.Length < 3)
                {
                    caizhi = Resources.Load("Materials/ZhengQue/" + SceneManager.GetActiveScene().name) as Material;
                    // Child index 1 holds the renderer that shows the picture, so every piece
                    // prefab needs at least two children.
                    PintuPrefab.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = caizhi;
                    Debug.Log("材质球名字=" + caizhi.name);
                }
                else
                {
                    // Distractors store their own material name in the save because it differs
                    // from the scene's correct material.
                    Material caizhi2 = Resources.Load("Materials/CuoWu/" + ((XmlElement)siglNodeUnfinishedJigsawPuzzle).GetAttributeNode("Material").InnerText) as Material;
                    PintuPrefab.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = caizhi2;
                    Debug.Log("材质球等于2=" + caizhi2.name);
                }
            }
            //重置上方栏目的拼图
            XmlNodeList PaletteUpNodeList = rootNode.SelectSingleNode("PaletteUpJigsawPuzzle").ChildNodes;
            // Existing palette pieces are destroyed first so that the saved pieces placed next do
            // not sit beside them.
            for (int i = 0; i < PuzzlePanel.transform.GetChild(0).childCount; i++)
            {
                if (PuzzlePanel.transform.GetChild(0).transform.GetChild(i).childCount != 0)
                {
                    Destroy(PuzzlePanel.transform.GetChild(0).transform.GetChild(i).GetChild(0).gameObject);
                }
            }
            for (int i = 0; i < PaletteUpNodeList.Count; i++)
            {
                XmlNode siglenode = PaletteUpNodeList.Item(i);
                GameObject PintuPrefab;
                // Uses the same name-length rule as the field pieces to choose between the PinTu24
                // and GanRao folders.
                PintuPrefab = Resources.Load((((XmlElement)siglenode).GetAttributeNode("name").InnerText.Length < 3 ? "Prefabs/PinTu24/" : "Prefabs/GanRao/") + ((XmlElement)siglenode).GetAttributeNode("name").InnerText) as GameObject;
                float huoquzhiX;
                // Direction 1, 2 and 3 map to 0, 90 and 180 degrees about local Z; any other value
                // gives 270.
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
                // WeiZhi is a 1-based slot number, so "1" places the piece under the first child
                // of the palette row.
                PintuPrefab.transform.parent = PuzzlePanel.transform.GetChild(0).GetChild(int.Parse(((XmlElement)siglenode).GetAttributeNode("WeiZhi").InnerText) - 1);
                PintuPrefab.transform.localPosition = new Vector3(0, 0, 0);
                PintuPrefab.transform.localRotation = Quaternion.Euler(0, 180f, huoquzhiX);
                PintuPrefab.transform.localScale = new Vector3(1, 1, 1);
                // DirectionMod is set to the same number so the component's state matches the
                // rotation just applied.
                PintuPrefab.transform.GetComponent<Direction>().DirectionMod = int.Parse(((XmlElement)siglenode).GetAttributeNode("Direction").InnerText);

                PintuPrefab.name = ((XmlElement)siglenode).GetAttributeNode("name").InnerText;
                // Marks the piece as one sitting on the palette.
                PintuPrefab.tag = "PinBanShang";
                if (PintuPrefab.name.Length < 3)
                {
                    caizhi = Resources.Load("Materials/ZhengQue/" + SceneManager.GetActiveScene().name) as Material;
                    PintuPrefab.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = caizhi;
                }
                else
                {
                    Material caizhi2 = Resources.Load("Materials/CuoWu/" + ((XmlElement)siglenode).GetAttributeNode("Material").InnerText) as Material;
                    Debug.Log("材质球等于2=" + caizhi2.name);
                    PintuPrefab.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = caizhi2;
                }
            }
        }
        else
        {
            // No usable save, or an older scene than the newest played, so a new random layout is
            // built.
            Create();
        }
    }

    private void Update()
    {

    }

    /// <summary>
    /// Gathers distractor and correct-piece templates into one list, shuffles them, then places
    /// them layer by layer. Each candidate spot is checked against pieces already placed in the
    /// same layer.
    /// </summary>
    void Create()
    {
        List<GameObject> SheDingPintu = new List<GameObject>();
        GameObject TemporaryPrefabs = null;
        //用随机算法 设定拼图
        if (isGanRaoRandom)
        {
            for (int i = 0; i < GanRaoShuLiang.Length; i++)
            {
                for (int j = GanRaoShuLiang[i]; j > 0; j--)
                {
                    // The integer overload excludes the upper bound, so the index runs from 1 to
                    // 24.
                    int ganraoindex = UnityEngine.Random.Range(1, 25);
                    TemporaryPrefabs = Resources.Load("Prefabs/GanRao/GanRao" + ganraoindex) as GameObject;
                    string zijidemingziGanRao = TemporaryPrefabs.name;
                    TemporaryPrefabs = Instantiate(TemporaryPrefabs);
                    TemporaryPrefabs.name = zijidemingziGanRao;
                    TemporaryPrefabs.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = GanRaoMaterial[i];
                    SheDingPintu.Add(TemporaryPrefabs);//添加干扰项
                    // Unity defers Destroy to the end of the frame, so the clone still works as a
                    // template for Instantiate later in this method.
                    Destroy(TemporaryPrefabs);
                }
            }
        }
        else
        {//用编辑器设置

            for (int i = 0; i < GanRaoShuLiang.Length; i++)
            {
                Debug.Log(GanRaoShuLiang.Length);
                // Counts from 1 each time, so every material entry uses the same first
                // GanRaoShuLiang[i] prefabs.
                for (int j = 1; j <= GanRaoShuLiang[i]; j++)
                {
                    TemporaryPrefabs = Resources.Load("Prefabs/GanRao/GanRao" + j.ToString()) as GameObject;
                    string zijidemingziGanRao = TemporaryPrefabs.name;
                    TemporaryPrefabs = Instantiate(TemporaryPrefabs);
                    TemporaryPrefabs.name = zijidemingziGanRao;
                    TemporaryPrefabs.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = GanRaoMaterial[i];
                    SheDingPintu.Add(TemporaryPrefabs);
                    Destroy(TemporaryPrefabs);
                }
            }
        }

        //获得上方栏目已经存在多少个拼图
        Transform PanelG = PuzzlePanel.transform.GetChild(0).transform;
        // An occupied palette slot has a child; those pieces are collected so the field does not
        // get a second copy.
        int count = 0;
        for (int i = 0; i < PanelG.transform.childCount; i++)
        {
            if (PanelG.transform.GetChild(i).childCount > 0)
            {
                count++;
            }
        }
        Debug.Log("预设拼图数量" + count);
        GameObject[] GetPinTu = new GameObject[count];
        int GetPinTuint = 0;
        for (int i = 0; i < PanelG.transform.childCount; i++)
        {
            if (PanelG.transform.GetChild(i).childCount > 0)
            {
                GetPinTu[GetPinTuint++] = PanelG.transform.GetChild(i).GetChild(0).gameObject;
            }
        }

        // The correct pieces are numbered 1 to this count and loaded by number from PinTu24.
        int pintushuliang = int.Parse(PinTuShuLiang.name);
        Material caizhi = Resources.Load("Materials/ZhengQue/" + SceneManager.GetActiveScene().name) as Material;
        for (int i = 0; i < pintushuliang; i++)
        {
            bool panduanshifouyigetpintu = true;
            GameObject PintuPrefab;
            PintuPrefab = Resources.Load("Prefabs/PinTu24/" + (i + 1).ToString()) as GameObject;
            PintuPrefab = Instantiate(PintuPrefab);
            PintuPrefab.name = (i + 1).ToString();
            Debug.Log(PintuPrefab);
            Debug.Log("拼图名字=" + PintuPrefab.name);
            //如果生成到的拼图和上方拼图重合了则跳过不再生成
            for (int j = 0; j < GetPinTu.Length; j++)
            {
                // A piece whose number is already on the palette is left out of the list, though
                // its clone is still destroyed below.
                if (GetPinTu[j].name == PintuPrefab.name)
                {
                    panduanshifouyigetpintu = false;

                }
            }
            if (panduanshifouyigetpintu)
            {
                PintuPrefab.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = caizhi;
                Debug.Log("第多少次装载？=" + i);
                SheDingPintu.Add(PintuPrefab);
            }

            Destroy(PintuPrefab);
        }
        // 以下用于打乱列表
        GameObject[] SheDingPinTuSprite = new GameObject[SheDingPintu.Count];
        Debug.Log("列表长度=" + SheDingPintu.Count);
        // Each pass moves a random remaining element into the next slot, which gives a uniform
        // shuffle; with three items, three draws from shrinking ranges of 3, 2 and 1.
        for (int j = SheDingPintu.Count, i = 0; i < j; i++)
        {
            int sjs = UnityEngine.Random.Range(0, SheDingPintu.Count);
            SheDingPinTuSprite[i] = SheDingPintu[sjs];
            SheDingPintu.RemoveAt(sjs);
        }
        //打乱后的列表赋予SheDingPinTuSprite
        int shuxuxiabiao = 0;
        for (int j = 0; j < FanWeiGeShu.Length; j++)
        {
            PanduanJiaochaX = null;
            PanduanJiaochaY = null;
            PanduanJuli = null;
            isXiayicengPanduan = true;
            for (int i = 0; i < FanWeiGeShu[j]; i++)
            {
                if (isXiayicengPanduan)
                {
                    // The arrays are allocated once per layer, sized to that layer's piece count
                    // and filled with zeros.
                    PanduanJiaochaX = new float[FanWeiGeShu[j]];
                    PanduanJiaochaY = new float[FanWeiGeShu[j]];
                    PanduanJuli = new float[FanWeiGeShu[j]];
                    isXiayicengPanduan = false;
                }
                // A value from 0 to 100 below QiangZhiUnbalance picks the forced ranges; a setting
                // of 30 passes on 30 of 101 values.
                iQiangZhiUnbalance = UnityEngine.Random.Range(0, 101);
                if ((iAngleCount < QiangZhiAngleCount) && (iQiangZhiUnbalance < QiangZhiUnbalance))
                {
                    pRandomAngleXED = UnityEngine.Random.Range(QiangZhiAngleXUp, QiangZhiAngleXDown);
                    pRandomAngleYED = UnityEngine.Random.Range(QiangZhiAngleYUp, QiangZhiAngleYDown);
                    // Randomly flips the sign of the Y angle so the forced pieces fall on either
                    // side.
                    int zhengfu = UnityEngine.Random.Range(0, 2);
                    if (zhengfu != 1)
                    {
                        pRandomAngleYED = pRandomAngleYED * -1;
                    }
                }
                else
                {
                    pRandomAngleXED = UnityEngine.Random.Range(pRandomAngleXup, pRandomAngleXDown);
                    pRandomAngleYED = UnityEngine.Random.Range(pRandomAngleYup, pRandomAngleYDown);
                }

                //获取范围内的随机数pRandom
                pRandom = UnityEngine.Random.Range(FanWei[j], FanWei[j + 1]);

                //判断是否重叠
                isChongDie = false;
                for (int y = 0; y < FanWeiGeShu[j]; y++)
                {
                    // A candidate overlaps when both angles are within 20 degrees and the depth is
                    // within 1 unit of any slot in this layer.
                    if (Mathf.Abs(PanduanJiaochaX[y] - pRandomAngleXED) <= 20 && Mathf.Abs(PanduanJiaochaY[y] - pRandomAngleYED) <= 20 && Mathf.Abs(PanduanJuli[y] - pRandom) <= 1)
                    {
                        isChongDie = true;
                        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!");
                        break;
                    }
                }
                // On overlap the else branch decrements i, so the same slot is redrawn until a
                // free spot is found.
                if (isChongDie == false)
                {
                    //chongdie =false  创建
                    float gunDongjiaodu = UnityEngine.Random.Range(-180f, 180f);
                    // The piece starts at depth pRandom facing back with a random roll, then spins
                    // by this amount about its own Y axis.
                    float rotationrand = UnityEngine.Random.Range(-RotationRand, RotationRand);
                    Debug.Log("生成的拼图" + SheDingPinTuSprite[shuxuxiabiao].name);
                    GameObject createpintu = SheDingPinTuSprite[shuxuxiabiao];
                    createpintu = (GameObject)Instantiate(createpintu, new Vector3(0, 0, pRandom), Quaternion.Euler(0, 180f, gunDongjiaodu));
                    createpintu.transform.Rotate(0, rotationrand, 0);//创建拼图自转
                    createpintu.name = SheDingPinTuSprite[shuxuxiabiao].name;
                    // The two orbits about this object's position keep the piece's distance from
                    // that point while moving it by the X angle, then the Y angle.
                    createpintu.transform.RotateAround(transform.position, new Vector3(1, 0, 0), pRandomAngleXED);
                    createpintu.transform.RotateAround(transform.position, new Vector3(0, 1, 0), pRandomAngleYED);
                    createpintu.transform.parent = PinTuShuLiang.transform;
                    // The spot is recorded in slot i so later pieces in this layer are tested
                    // against it.
                    PanduanJiaochaX[i] = pRandomAngleXED;
                    PanduanJiaochaY[i] = pRandomAngleYED;
                    PanduanJuli[i] = pRandom;
                    // Only successful placements advance the forced-angle count and the index into
                    // the shuffled array.
                    iAngleCount++;
                    shuxuxiabiao++;

                }
                else
                {
                    //重新开始i循环
                    i--;
                }
            }
        }
    }

}
