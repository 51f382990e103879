/*
 * Lets the player grab, move, turn and drop jigsaw pieces with Fire1, using a ray cast along
 * MiaoZhun's forward axis. When nothing is held, Update looks for something to grab. Once LockObj
 * is set, Update times the press in pTime to tell a quick click, a double click or a hold, then
 * calls PinTuMov every frame to place the held piece by whatever the ray hits. KeyUp and
 * ReleaseFind let the piece go. A piece moves between the tags "PinTu" (free), "pPinTu" (over the
 * board) and "PinBanShang" (placed), and that tag plus the isSky, isPuzzlePanel, isDown and
 * isGenSui flags picks the release branch. Every completed drop resets those flags and calls
 * Victory.thisVictory on this object.
 */
using UnityEngine;
using UnityEngine.VR;
using UnityEngine.UI;

/*
 *  碰图高亮检测
 *  拼图检测移动
 */

public class DetectionAndMov : MonoBehaviour {

    /// <summary>
    /// Shared by Update, PinTuMov and ReleaseFind. ReleaseFind parents a piece to the slot from
    /// PinTuMov's last cast, so PinTuMov must have run before it.
    /// </summary>
    RaycastHit hit;                         // 声明射线对像
    public GameObject MiaoZhun;             // 瞄准点对像
    /// <summary>
    /// The piece or board currently held, or null when nothing is held. Every release path sets it
    /// back to null, which returns Update to the grab phase.
    /// </summary>
    GameObject LockObj;                     // 要控制的对象
    public GameObject pPinTu;               // 父对象的对象
    public GameObject ppPinTu;              // 附对象的附对象
    public GameObject PinBanDown;           // 拼板的附对象
    public GameObject PinTuUp;              // 拼板的父对象
    public GameObject MinCrmera;            // 主摄像机
    public GameObject Sky;                  // 空间中
    public GameObject Audio;                // default碰音效

    /// <summary>
    /// Refilled from Audio's AudioSource components before each play. Index 1 plays on drops and on
    /// first board contact, 3 on each quarter turn, and 4 when moving to a new fitting slot, so
    /// Audio needs at least five sources.
    /// </summary>
    AudioSource[] Audios;                   //声音


    // 特效
    GameObject TeXiao1;

    // PinTuMov
    private float pTime;                    // 按下时间计算
    /// <summary>
    /// While true, pTime grows each frame. It turns false once the press is classified, and every
    /// release sets it back to true.
    /// </summary>
    private bool isTime = true;             // 按下时间计时开关
    /// <summary>
    /// maxDistance caps how far a double click pushes a dragged piece away; minDistance is how
    /// close a hold pulls it in, and also the distance at which thrown pieces are placed along
    /// MiaoZhun's forward axis.
    /// </summary>
    private float maxDistance = 20;          // 父对象玩法
    private float minDistance = 3;           // 小对象玩法
    /// <summary>
    /// The click window in seconds.
    /// </summary>
    private float DelayClickTime = 0.2f;     // 单击时间
    private bool isDoubleClick;             // 是否双击
    private bool isDoubleButton;            // 双击标志
    private bool isUp;                      // 松开
    private bool isClick;                   // 单击
    private bool isGenSui;                  // 是否跟随玩家
    /// <summary>
    /// When true, the next board snap applies rotation and scale once. It is set when a free piece
    /// first reaches the board and cleared after the snap, so later frames move the piece without
    /// resetting its turn.
    /// </summary>
    private bool DanCiXiaLuo = true;        // 每次装入拼板仅限一次
    private bool isPuzzlePanel;             // 是否拼图放置
    public float PinTuSize = 1;             // 拼图预制体大小
    private bool isSky;                     // 是否悬空
    private bool isDown;                    // 是否放置
    private bool isPinBanShang;             // 是否拼 板上
    /*-----------------------------------------------------*/
    /*-----------------------------------------------------*/
    /*--------------------生命周期----------------------*/
    private void Start() {

        // 特效加载
        TeXiao1 = Resources.Load("Prefabs/TeXiao/TeXiao1") as GameObject;

    }

    /// <summary>
    /// Runs in two phases. With nothing held, it grabs on Fire1 down. With something held, it
    /// classifies the press and then runs PinTuMov in follow, click, double-click or hold mode, in
    /// that order of priority.
    /// </summary>
    private void Update() {

        if (LockObj == null) {   // 没有检测到碰图对象
            if (Input.GetButtonDown("Fire1")) {
                // 射向的检测图

                if (Physics.Raycast(MiaoZhun.transform.position, MiaoZhun.transform.forward, out hit)) {

                    // 碰图打入对象
                    if (hit.collider.gameObject.tag == "PinTu") {

                        LockObj = hit.collider.gameObject;

                        /*-------------------碰图瞄准--------------------*/
                        LockObj.transform.parent = pPinTu.transform;

                        // ---保存Z轴的值
                        float AngleZ = LockObj.transform.eulerAngles.z;

                        // LookAt turns the piece to face MiaoZhun, and the saved Z angle is then
                        // restored so the piece's quarter turn survives. Restoring Z leaves the
                        // forward axis pointing at MiaoZhun, which the drag steps in PinTuMov rely
                        // on.
                        LockObj.transform.LookAt(MiaoZhun.transform);
                        LockObj.transform.eulerAngles = new Vector3(LockObj.transform.eulerAngles.x, LockObj.transform.eulerAngles.y, AngleZ);

                        pPinTu.transform.parent = MiaoZhun.transform;
                        Debug.Log("FUCKPINTU");
                        /*-------------------碰图瞄准----------*/

                    }

                    // 如果是拼图放置
                    else if (hit.collider.gameObject.tag == "PuzzlePanel") {


                        // Grabbing the board moves the collider's great-grandparent under pPinTu
                        // so the whole board follows. The Fire1 release below detaches it again,
                        // so the hit collider must sit exactly three levels below that root.
                        LockObj = hit.collider.gameObject;
                        // 碰板大对象
                        LockObj.transform.parent.transform.parent.transform.parent = pPinTu.transform;  // ----

                    }
                    // 拼板上的碰图
                    else if (hit.collider.gameObject.tag == "PinBanShang") {
                        Debug.Log("拼板上");
                        LockObj = hit.collider.gameObject;
                        // 区分是否在地上
                        LockObj.tag = "pPinTu";
                        isPinBanShang = true;
                    }

                }
            }


        }
        else { // 多出一个判断
               // 移动时和点击时
               // 拼图板是放置上的情况
            if (LockObj.tag == "PuzzlePanel") {
                if (Input.GetButtonUp("Fire1")) {

                    // 碰板大对象
                    LockObj.transform.parent.transform.parent.transform.parent = null;  // ---
                    LockObj = null;
                }
            }

            // 其他情况
            else {
                // 检测时间控制
                if (isTime) {
                    pTime += Time.deltaTime;
                }

                // 按钮松开
                if (pTime <= DelayClickTime && Input.GetButtonUp("Fire1") || (isUp == true && isDoubleClick == false)) {

                    isUp = true;
                    // 按下快时触发双击条件
                    if (pTime <= DelayClickTime && Input.GetButtonDown("Fire1")) {

                        isTime = false;
                        isDoubleClick = true;
                        isUp = false;
                        pTime = 0;

                        // 按下到松开用时长锁定
                    }
                    else if (pTime >= DelayClickTime) {
                        isClick = true;
                        isTime = false;
                        isUp = false;
                        pTime = 0;
                    }

                    // 时间过长取消单击判断
                }
                else if (pTime >= DelayClickTime) {
                    isUp = false;
                    isTime = false;
                    pTime = 0;

                }

                // 锁定品图
                if (isTime == false) {

                    // Follow mode, entered when ReleaseFind found no fitting slot. Each Fire1
                    // press turns the piece a quarter, and PinTuMov drops it by itself on a
                    // fitting slot or in open space.
                    if (isGenSui == true) { // 锁定状态

                        if (Input.GetButtonDown("Fire1")) {
                            Audios = Audio.transform.GetComponents<AudioSource>();
                            Audios[3].Play();
                            LockObj.transform.Rotate(0, 0, 90);
                            LockObj.transform.GetComponent<Direction>().DirectionMod += 1;

                            // The quarter-turn count wraps: 4 + 1 = 5 becomes 1, so DirectionMod
                            // stays in 1 to 4.
                            if (LockObj.transform.GetComponent<Direction>().DirectionMod == 5) {
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 1;
                            }
                        }

                        // Disabled before every PinTuMov call so the ray passes through the held
                        // piece. PinTuMov re-enables the collider after its cast, so this must
                        // repeat each frame.
                        LockObj.transform.GetComponent<Collider>().enabled = false;

                        // 游戏控制部分
                        PinTuMov();

                        Debug.Log("锁定状态");
                    }
                    else if (isClick == true) {

                        Debug.Log("单击");

                        if (isPinBanShang == true) {
                            Audios = Audio.transform.GetComponents<AudioSource>();
                            Audios[3].Play();
                            LockObj.transform.Rotate(0, 0, 90);
                            LockObj.transform.GetComponent<Direction>().DirectionMod += 1;
                            if (LockObj.transform.GetComponent<Direction>().DirectionMod == 5) {
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 1;
                            }
                        }


                        LockObj.transform.GetComponent<Collider>().enabled = false;
                        Debug.Log(hit.collider.gameObject.tag);

                        // 游戏控制部分
                        PinTuMov();

                        KeyUp();
                        isClick = false;

                    }
                    else if (isDoubleClick == true) {

                        Debug.Log("双击");
                        LockObj.transform.GetComponent<Collider>().enabled = false;
                        isDoubleButton = true;
                        // 游戏控制部分

                        PinTuMov();

                        KeyUp();
                    }
                    else {

                        LockObj.transform.GetComponent<Collider>().enabled = false;
                        PinTuMov();
                        Debug.Log("长按");
                        KeyUp();

                    }
                }
            }

        }


    }

    
    /*-----------------------------------------------------*/

    /*-----------------------------------------------------*/
    // 放入
    public void KeyUp() {

        if (isClick == true) {
            ReleaseFind();

        }
        // 按钮松开
        else if (Input.GetButtonUp("Fire1")) {
            ReleaseFind();

        }

    }

    // 打入方式
    public void ReleaseFind() {

        
        // && binds before ||, so this reads as isSky, or (not over the board and isPuzzlePanel),
        // or isPinBanShang. The piece is thrown into space under Sky at minDistance along
        // MiaoZhun's forward axis, at base scale, with the effect spawned.
        if (isSky == true || (LockObj.tag != "pPinTu" && isPuzzlePanel == true || isPinBanShang == true)) {
            Audios = Audio.transform.GetComponents<AudioSource>();
            Audios[1].Play();
            LockObj.transform.GetComponent<Collider>().enabled = true;
            LockObj.tag = "PinTu";
            LockObj.transform.parent = Sky.transform;  // 默认父对象
            LockObj.transform.localScale = new Vector3(PinTuSize, PinTuSize, PinTuSize);
            LockObj.transform.position = (MiaoZhun.transform.position + MiaoZhun.transform.forward * minDistance); //-------

            LockObj.transform.GetComponent<Collider>().enabled = true;
            Instantiate(TeXiao1, LockObj.transform.position, LockObj.transform.rotation);

            LockObj = null;

            isDown = false;

            isTime = true;
            isClick = false;
            isDoubleClick = false;

            isPuzzlePanel = false;
            isDoubleButton = false;
            isUp = false;
            isGenSui = false;
            isSky = false;
            isPinBanShang = false;
     

            GetComponent<Victory>().thisVictory();

        }
        else if (LockObj.tag == "pPinTu" && isDown == true) {

            LockObj.transform.GetComponent<Collider>().enabled = true;
            LockObj.transform.parent = hit.transform;  // 默认父对象
            Debug.Log(hit.collider.tag);
            LockObj.tag = "PinBanShang";
            isDown = false;

            LockObj.transform.GetComponent<Collider>().enabled = true;

            LockObj = null;

            Debug.Log(hit.collider.gameObject.tag);
            isSky = false;

            isTime = true;
            isClick = false;
            isDoubleClick = false;

            isPuzzlePanel = false;
            isDoubleButton = false;
            isUp = false;
            isGenSui = false;
            isPinBanShang = false;

            GetComponent<Victory>().thisVictory();

        }
        else if (isSky == true && LockObj.tag != "pPinTu") {

            LockObj.transform.GetComponent<Collider>().enabled = true;
            LockObj.transform.parent = Sky.transform;  // 默认父对象
            LockObj.tag = "PinTu";

            LockObj.transform.GetComponent<Collider>().enabled = true;

            LockObj = null;

            Debug.Log(hit.collider.gameObject.tag);
            isSky = false;

            isTime = true;
            isClick = false;
            isDoubleClick = false;

            isPuzzlePanel = false;
            isDoubleButton = false;
            isUp = false;
            isGenSui = false;
            isPinBanShang = false;

            GetComponent<Victory>().thisVictory();
        }  // 普通碰图放入情况
        else if (LockObj.tag == "PinTu") {

            LockObj.transform.GetComponent<Collider>().enabled = true;
            LockObj.transform.parent = Sky.transform;  // 默认父对象
            LockObj.transform.localScale = new Vector3(PinTuSize, PinTuSize, PinTuSize);

            LockObj.transform.GetComponent<Collider>().enabled = true;

            LockObj = null;

            Debug.Log(hit.collider.gameObject.tag);
            isSky = false;

            isTime = true;
            isClick = false;
            isDoubleClick = false;

            isPuzzlePanel = false;
            isDoubleButton = false;
            isUp = false;
            isPinBanShang = false;
            Debug.Log(4);

            GetComponent<Victory>().thisVictory();

        }
        else if (LockObj.tag == "pPinTu") {
            isGenSui = true;
            Debug.Log(5);

        }

    }


    /*-----------------------------------------------------*/

    /*-----------------------------------------------------*/
    // 游戏控制部分
    public void PinTuMov() {
        if (LockObj.tag == "PinTu" || LockObj.tag == "pPinTu") {

            if (Physics.Raycast(MiaoZhun.transform.position, MiaoZhun.transform.forward, out hit)) {

                // Turned back on after the cast so the piece can be hit by other rays again;
                // Update turns it off before the next call.
                LockObj.transform.GetComponent<Collider>().enabled = true;


                // 如果射向区域是拼图放置板
                if (hit.collider.gameObject.tag == "PuzzlePanel") {
                    isSky = false;
                    isPuzzlePanel = true;                                                // 拼图放置板标志

                    float AngleZ = LockObj.transform.rotation.eulerAngles.z;
                    Debug.Log("AngleZ" + AngleZ);

                    Debug.Log("LockObj.tag =  " + LockObj.tag);
                    if (LockObj.tag != "pPinTu") {
                        Audios = Audio.transform.GetComponents<AudioSource>();
                        Audios[1].Play();
                        Instantiate(TeXiao1, LockObj.transform.position, LockObj.transform.rotation);
                        // The Z angle rounds down to a quarter, and DirectionMod is set to match.
                        // For example 30 gives 0 and 1, 95 gives 90 and 2, 200 gives 180 and 3,
                        // and 300 gives 270 and 4. Exactly 90 becomes 0.
                        if (AngleZ >= 0) {// 0~270
                            if (AngleZ <= 90) {
                                AngleZ = 0;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 1;
                            }
                            else if (AngleZ <= 180) {
                                AngleZ = 90;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 2;
                            }
                            else if (AngleZ <= 270) {
                                AngleZ = 180;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 3;
                            }
                            else {
                                AngleZ = 270;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 4;
                            }
                        } else {//  0 ~ -270
                            if (AngleZ >= -90) {
                                AngleZ = 0;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 4;
                            }
                            else if (AngleZ >= -180) {
                                AngleZ = 270;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 3;
                            }
                            else if (AngleZ >= -270) {
                                AngleZ = 180;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 2;
                            }
                            else {
                                AngleZ = -90;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 1;
                            }

                        }
                        DanCiXiaLuo = true;
                    }
                    // -----
                    LockObj.tag = "pPinTu";



                        // Parenting under PinTuUp makes the localRotation below relative to
                        // PinTuUp.
                        LockObj.transform.parent = PinTuUp.transform;


                    // 检索时不下落的情况
                    isDown = MinCrmera.transform.GetComponent<PinBanAction>().thisRitPosTag(hit.collider.gameObject, LockObj);
                    if (isDown == true) {

                        // -----
                        Debug.Log(LockObj.transform.position.z);
                        // Plays only when the piece is not already at this slot, so it sounds on
                        // moving to a new slot and not on every frame.
                        if (LockObj.transform.position != hit.transform.position) {
                            Audios = Audio.transform.GetComponents<AudioSource>();
                            Audios[4].Play();
                        }
                        if (DanCiXiaLuo == true) {
                            LockObj.transform.localRotation = Quaternion.Euler(0, 180, AngleZ);
                            LockObj.transform.localScale = new Vector3(PinTuSize, PinTuSize, PinTuSize);
                            DanCiXiaLuo = false;
                        }
                        LockObj.transform.position = hit.transform.position;

    
                        Debug.Log(Quaternion.Euler(0, 180, AngleZ).x + "/" + Quaternion.Euler(0, 180, AngleZ).y + "/" + Quaternion.Euler(0, 180, AngleZ).z);


                        // In follow mode a fitting slot takes the piece at once, without waiting
                        // for a release, and the victory check runs.
                        if (isGenSui == true) {

                            LockObj.transform.parent = hit.transform;
                            Debug.Log("Fuck");
                            LockObj.tag = "PinBanShang";
                            isDown = false;
                            LockObj = null;
                            Debug.Log(hit.collider.gameObject.tag);

                            isTime = true;
                            isClick = false;
                            isDoubleClick = false;

                            isDoubleButton = false;
                            isUp = false;
                            isGenSui = false;
                            isPuzzlePanel = false;

                            GetComponent<Victory>().thisVictory();
                        }

                    } else {
                        if (DanCiXiaLuo == true) {
                            LockObj.transform.localRotation = Quaternion.Euler(0, 180, AngleZ);
                            LockObj.transform.localScale = new Vector3(PinTuSize, PinTuSize, PinTuSize);
                            DanCiXiaLuo = false;
                        }
                        // With no fit, the piece hovers 0.02 units off the slot along the slot's
                        // negative forward axis instead of sitting in it.
                        LockObj.transform.position = hit.transform.position - hit.transform.forward * 0.02f;
                    }

                    isPinBanShang = false;



                }
                // --------放置板上碰图处理---------
                else if (hit.collider.gameObject.tag == "PinBanShang") {    // 特殊

                    isSky = false;
                    isPuzzlePanel = true;       // 拼图放置板标志
                    float AngleZ = LockObj.transform.rotation.eulerAngles.z ;

                    if (LockObj.tag != "pPinTu") {
                        Audios = Audio.transform.GetComponents<AudioSource>();
                        Audios[1].Play();
                        Instantiate(TeXiao1, LockObj.transform.position, LockObj.transform.rotation);
                        if (AngleZ >= 0) {// 0~270
                            if (AngleZ <= 90) {
                                AngleZ = 0;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 1;
                            }
                            else if (AngleZ <= 180) {
                                AngleZ = 90;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 2;
                            }
                            else if (AngleZ <= 270) {
                                AngleZ = 180;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 3;
                            }
                            else {
                                AngleZ = 270;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 4;
                            }
                        }
                        else {//  0 ~ -270
                            if (AngleZ >= -90) {
                                AngleZ = 0;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 4;
                            }
                            else if (AngleZ >= -180) {
                                AngleZ = 270;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 3;
                            }
                            else if (AngleZ >= -270) {
                                AngleZ = 180;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 2;
                            }
                            else {
                                AngleZ = -90;
                                LockObj.transform.GetComponent<Direction>().DirectionMod = 1;
                            }

                        }
                        DanCiXiaLuo = true;
                    }
                    isDown = false;

                    LockObj.transform.parent = PinTuUp.transform;
                    LockObj.tag = "pPinTu";

                    if (DanCiXiaLuo == true) {
                        LockObj.transform.localRotation = Quaternion.Euler(0, 180, AngleZ);
                        LockObj.transform.localScale = new Vector3(PinTuSize, PinTuSize, PinTuSize);
                        DanCiXiaLuo = false;
                    }
                    LockObj.transform.position = hit.transform.position + hit.transform.forward * 0.02f;

                    Debug.Log("拼图上");
                    isPinBanShang = false;
                }


                // 如果是空间 和碰图
                else if (hit.collider.gameObject.tag == "Sky" || hit.collider.gameObject.tag == "PinTu") {


                    isSky = true;
                    // 通过条件判断反向初始化碰图父对象                    
                    if (LockObj.transform.parent != pPinTu.transform) {
                        LockObj.transform.localScale = new Vector3(PinTuSize, PinTuSize, PinTuSize);

                        float AngleZ = LockObj.transform.eulerAngles.z;
                        LockObj.transform.LookAt(MiaoZhun.transform);
                        LockObj.transform.eulerAngles = new Vector3(LockObj.transform.eulerAngles.x, LockObj.transform.eulerAngles.y, AngleZ);

                        Debug.Log("空间中");
                        LockObj.tag = "PinTu";
                        LockObj.transform.parent = pPinTu.transform;

                    }


                    // 以一定方式释放出去
                    if (isGenSui == false && LockObj.tag != "pPinTu" && isPinBanShang == false) {

                        /*---------构造滚动条交互方式------*/
                        isSky = false;
                        /*------------------------------*/
                        // ---------------偷懒办法----------------
                        Debug.Log("ABC");

                        // Once the piece has crossed the board, its distance stays fixed, and
                        // isPuzzlePanel sends the release through ReleaseFind's first branch, back
                        // in front at minDistance.
                        if (isPuzzlePanel == false) {
                            Debug.Log("ABCD");
                            if (isDoubleButton == true) {
                                if (Vector3.Distance(MiaoZhun.transform.position, LockObj.transform.position) <= maxDistance) {  // 判断条件可以定制
                                    LockObj.transform.position = LockObj.transform.position - LockObj.transform.forward * 0.25f;    // 一定限度的捕捉
                                }

                            }
                            else {
                                if (Vector3.Distance(MiaoZhun.transform.position, LockObj.transform.position) >= minDistance) {  // 判断条件可以定制
                                    LockObj.transform.position = LockObj.transform.position + LockObj.transform.forward * 0.25f;    // 一定限度的捕捉
                                }
                            }
                        }
                        else {
                            // 死路 现在无需执行
                        }
                    }
                   
                    /*-------------------------------*/
                    // 投下去特殊判断
                    else if (isGenSui == true) {   // 飞行了以后
                        Audios = Audio.transform.GetComponents<AudioSource>();
                        Audios[1].Play();
                        isGenSui = false;

                        LockObj.transform.localScale = new Vector3(PinTuSize, PinTuSize, PinTuSize);

                        float AngleZ = LockObj.transform.eulerAngles.z;
                        LockObj.transform.LookAt(MiaoZhun.transform);
                        LockObj.transform.eulerAngles = new Vector3(LockObj.transform.eulerAngles.x, LockObj.transform.eulerAngles.y, AngleZ);

                        LockObj.transform.position = MiaoZhun.transform.position + MiaoZhun.transform.forward * minDistance; //-------

                        LockObj.tag = "PinTu";
                        LockObj.transform.parent = Sky.transform;  // 默认父对象

                        LockObj.transform.GetComponent<Collider>().enabled = true;

                        Instantiate(TeXiao1, LockObj.transform.position, LockObj.transform.rotation);

                        LockObj = null;

                        Debug.Log(hit.collider.gameObject.tag);
                        isSky = false;

                        isTime = true;
                        isClick = false;
                        isDoubleClick = false;

                        isPuzzlePanel = false;
                        isDoubleButton = false;
                        isUp = false;
                        Debug.Log(3);
                        isPinBanShang = false;
                    }
                }

            }
            Debug.Log("这里3");
        }

    }
}
