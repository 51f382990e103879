/*
 * Handles aiming input for one scene, where a ray from MiaoZhun decides what a Fire1 press acts
 * on. Hitting a PuzzlePanel or PinTu object saves through Reserve2, opens LinkSceneObj and stops
 * all further input here through isLinkScene. Hitting a CompletedJigsawPuzzle locks it. Update
 * then times the press to tell a single click, a double click and a long press apart. Mov and
 * ButtonUp run every frame until ResetOperation releases the lock. LockObj, the click flags and
 * the shared hit carry state between these methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scene0LinkScene : MonoBehaviour
{
    RaycastHit hit;
    public GameObject MiaoZhun;
    public GameObject LinkSceneObj;
    /// <summary>
    /// Set once a panel or piece is hit. After that Update skips everything, and nothing in this
    /// class clears it.
    /// </summary>
    bool isLinkScene;
    public GameObject CompletedJigsawPuzzle;
    public GameObject Audio;
    /// <summary>
    /// The locked CompletedJigsawPuzzle object. Null means aiming mode, and non-null means the
    /// click timer runs. Mov, ButtonUp and ResetOperation all assume it is set.
    /// </summary>
    GameObject LockObj;
    bool isPuzzlePanelDown = false;

    float pTime = 0;
    bool isDoubleClick = false;
    bool isDoubleButton = false;
    bool isTime = true;
    /// <summary>
    /// A window in seconds. A release within 0.2 starts a click, a second press inside the window
    /// makes a double click, and holding past it counts as a long press.
    /// </summary>
    float DelayClickTime = 0.2f;
    bool isUp;
    bool isClick;
 
    public GameObject pOldScene;

    private void Start()
    {
      
    }
    AudioSource[] Audios;

    //最大距离
    float maxDistance =5;
    //最小距离
    float minDistance = 0.5f;



    void Update()
    {
        if (!isLinkScene)
        {
            if (LockObj == null)
            {
                //准心
                if (Input.GetButtonDown("Fire1") && Physics.Raycast(MiaoZhun.transform.position, MiaoZhun.transform.forward, out hit))
                {
                    if (hit.collider.gameObject.tag == "PuzzlePanel" || hit.collider.gameObject.tag == "PinTu")
                    {

                        //音效
                        Audios = Audio.transform.GetComponents<AudioSource>();

                        Audios[2].Play();


                        //保存当前场景
                        transform.GetComponent<Reserve2>().thisReserve1();
                        LinkSceneObj.SetActive(true);
                        LinkSceneObj.transform.GetChild(0).gameObject.SetActive(true);
                        LinkSceneObj.transform.GetChild(0).GetComponent<LinkScene>().enabled = true;
                        isLinkScene = true;
                    }
                    else if (hit.collider.gameObject.tag == "CompletedJigsawPuzzle")
                    {
                        Debug.Log("锁定");
                        //锁定
                        LockObj = hit.collider.gameObject;
                        Debug.Log("obj.name" + LockObj.name);
                        LockObj.transform.parent = pOldScene.transform;
                        // Points the object's forward axis at this transform, so Mov's forward
                        // steps bring it closer and its backward steps push it away.
                        LockObj.transform.LookAt(transform);



                    }


                }

            }
            else
            {
                if (isTime)
                {
                    pTime += Time.deltaTime;
                }

                // After a quick release isUp stays true, so this branch keeps running on later
                // frames until a second press comes or the window runs out.
                if ((pTime <= DelayClickTime && Input.GetButtonUp("Fire1")) || isUp && !isDoubleClick)
                {
                    isUp = true;

                    if (pTime <= DelayClickTime && Input.GetButtonDown("Fire1"))
                    {
                        Debug.Log("激发双击");
                        isTime = false;
                        isDoubleClick = true;
                        isUp = false;
                        pTime = 0;
                    }
                    else if (pTime >= DelayClickTime)
                    {
                        Debug.Log("激发单击");
                        isTime = false;
                        isClick = true;
                        isUp = false;
                        pTime = 0;
                    }



                }
                else if (pTime >= DelayClickTime)
                {
                    Debug.Log("激发长按");
                    isUp = false;
                    isTime = false;
                    pTime = 0;
                }



                // Once a gesture is decided isTime stays false, so this block repeats every frame
                // until ResetOperation runs.
                if (isTime == false)
                {
                    Debug.Log("单击状态" + isClick);
                    if (isClick)
                    {
                        Debug.Log("单击");
                        //单击
                        ResetOperation();
                    }
                    else if (isDoubleClick)
                    {
                        Debug.Log("双击");
                        isDoubleButton = true;
                        Mov();
                        ButtonUp();
                    }
                    else
                    {
                        Debug.Log("到这里了");
                        Mov();
                        ButtonUp();
                    }
                }


            }
        }


    }

    //控制缩小放大的移动
    public void Mov()
    {

        if (isDoubleButton)
        {
            // A double click pushes the object away, but only while it is within 5 units of
            // MiaoZhun.
            if (Vector3.Distance(MiaoZhun.transform.position, LockObj.transform.position) <= maxDistance)
            {
                Debug.Log("走");
                // Steps are per frame, not per second. Going from 0.5 to 5 units away takes 4.5 /
                // 0.025 = 180 frames.
                LockObj.transform.position = LockObj.transform.position - LockObj.transform.forward * 0.025f;
            }

        }
        else
        {

            

            Debug.Log(Vector3.Distance(MiaoZhun.transform.position, LockObj.transform.position));
            if (Vector3.Distance(MiaoZhun.transform.position, LockObj.transform.position) >= minDistance)
            {
                Debug.Log("来了");
                Debug.Log("来");
                LockObj.transform.position = LockObj.transform.position + LockObj.transform.forward * 0.025f;
            }
            else 
            {
                // Inside the 0.5 minimum distance, objects other than PaiZi and JiangBei enable
                // and show LoadCompletedJigsawPuzzle on the first child of their third child. This
                // repeats on every frame the button is held.
                if (LockObj.transform.gameObject.name != "PaiZi" && LockObj.transform.gameObject.name != "JiangBei")
                {
                    LockObj.transform.GetChild(2).GetChild(0).gameObject.transform.GetComponent<LoadCompletedJigsawPuzzle>().enabled = true;
                    LockObj.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
                }
                
            }

           
        }
        
    }



    public void ButtonUp()
    {
        if (Input.GetButtonUp("Fire1"))
        {
            Debug.Log("松手");
            // A first release over a PuzzlePanel keeps the lock. The flag then stays set, so later
            // releases only check whether the aim has left the panel.
            if (isPuzzlePanelDown == false)
            {
                if (Physics.Raycast(MiaoZhun.transform.position, MiaoZhun.transform.forward, out hit))
                {
                    if (hit.collider.gameObject.tag == "PuzzlePanel")
                    {
                        Debug.Log("Fuck");
                        isPuzzlePanelDown = true;
                    }
                    else
                    {
                        Debug.Log("Fuck3");
                        ResetOperation();
                    }

                }
                else
                {
                    ResetOperation();
                }
            }
            else
            {
                if (Physics.Raycast(MiaoZhun.transform.position, MiaoZhun.transform.forward, out hit))
                {
                    if (hit.collider.gameObject.tag != "PuzzlePanel")
                    {
                        ResetOperation();

                    }
                }
                else
                {
                    Debug.Log("Fuck4");
                    ResetOperation();
                }
            }

        }
    }

    public void ResetOperation()
    {
        // Clears and hides the same child that Mov activates, excluding the same two names.
        if (LockObj.transform.gameObject.name != "PaiZi" && LockObj.transform.gameObject.name != "JiangBei")
        {
            LockObj.transform.GetChild(2).GetChild(0).gameObject.transform.GetComponent<Image>().fillAmount = 0;
            LockObj.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
        }

        pTime = 0;
        isTime = true;
        isDoubleClick = false;
        isDoubleButton = false;

        isUp = false;
        isClick = false;
        // Returns the object under CompletedJigsawPuzzle before LockObj is cleared, because the
        // reference is needed for that. A null LockObj sends Update back to aiming.
        LockObj.transform.parent = CompletedJigsawPuzzle.transform;
        LockObj = null;
    }


}
