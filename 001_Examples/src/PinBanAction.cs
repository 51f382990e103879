/*
 * Decides whether the current piece may be placed on a board slot by matching its edges against
 * pieces already in neighbouring slots. thisRitPosTag finds the neighbours of a numbered
 * PuzzlePanel slot and calls isDown for each filled one. isDown gets both pieces' types from
 * LeiXing, picks the two facing edges with BianLeiXing and compares them with PinTuPiPei. Slots
 * are numbered from 1, row by row, with PinTuColumQuantity slots per row.
 */
using UnityEngine;

public class PinBanAction : MonoBehaviour {
    public enum PinTuBian
    {
        ao = 1,
        tu = 2,
        ping = 3
    }
    PinTuBian pPinTuBian = PinTuBian.ao;
    /// <summary>
    /// One row per piece type from LeiXing (row = type - 1) and four edge values per row, indexed
    /// by side - 1, using the same side numbers 1 to 4 that isDown passes in.
    /// </summary>
    PinTuBian[,] PinTus =
        {
        {PinTuBian.ping,PinTuBian.ao,PinTuBian.tu,PinTuBian.ping },//4
        {PinTuBian.ping,PinTuBian.ping,PinTuBian.ao,PinTuBian.tu},//1
        {PinTuBian.ao,PinTuBian.tu,PinTuBian.ping,PinTuBian.ping},//2
        {PinTuBian.tu,PinTuBian.ping,PinTuBian.ping,PinTuBian.ao},//3
        {PinTuBian.ping,PinTuBian.tu,PinTuBian.ao,PinTuBian.tu},//5
        {PinTuBian.ao,PinTuBian.tu,PinTuBian.ping,PinTuBian.tu},//5
        {PinTuBian.ping,PinTuBian.ao,PinTuBian.tu,PinTuBian.ao},//6
        {PinTuBian.tu,PinTuBian.ao,PinTuBian.ping,PinTuBian.ao},//6
        {PinTuBian.ao,PinTuBian.tu,PinTuBian.ao,PinTuBian.ping},//7
        {PinTuBian.ao,PinTuBian.ping,PinTuBian.ao,PinTuBian.tu},//8
        {PinTuBian.tu,PinTuBian.ao,PinTuBian.tu,PinTuBian.ping},//9
        {PinTuBian.tu,PinTuBian.ping,PinTuBian.tu,PinTuBian.ao},//10
        {PinTuBian.tu,PinTuBian.ao,PinTuBian.tu,PinTuBian.ao},//11
        {PinTuBian.ao,PinTuBian.tu,PinTuBian.ao,PinTuBian.tu},//12
        {PinTuBian.ao,PinTuBian.tu,PinTuBian.ao,PinTuBian.tu},//13
        {PinTuBian.tu,PinTuBian.ao,PinTuBian.tu,PinTuBian.ao},//14
        };
    /// <summary>
    /// PinTuColumQuantity is used as a divisor throughout and must not be zero; slot numbers run
    /// from 1 to rows times columns.
    /// </summary>
    public int PinTurowQuantity;//拼图行数量
    public int PinTuColumQuantity;//拼图列数量 
    /// <summary>
    /// The child at index N - 1 is the board slot numbered N; a filled slot holds its piece as
    /// child 0.
    /// </summary>
    public GameObject PinBanShangDown;//上下拼图拼板


    //判断放置的位置是否在拼板边上，判断上下左右没有拼图，有的话判断边是否为凸边，向外的为凸边
    public bool thisRitPosTag(GameObject RitTag, GameObject CurPintu)
    {
        // Starts true, so a drop on anything other than a PuzzlePanel, or on a slot with no filled
        // neighbours, is accepted; each later check runs only while every earlier one has passed.
        bool isWhere=true;
        if (RitTag.tag != "PinTu")
        {
            if (RitTag.tag == "PuzzlePanel")
            {
                // The slot's own name is its number. With 4 columns and 4 rows, slot 6 checks slot
                // 5 to its left (child 4), slot 7 to its right, slot 2 above and slot 10 below.
                int PinTuNumb = int.Parse(RitTag.gameObject.name);
                Debug.Log("进来了");
                Debug.Log(RitTag);
                // A remainder of 1 marks the first column, which has no left neighbour. The
                // current piece's side 4 faces left, side 2 right, side 1 up and side 3 down, as
                // in the calls below.
                if (PinTuNumb % PinTuColumQuantity != 1)
                {
                    if (PinBanShangDown.transform.GetChild(PinTuNumb - 1 - 1).childCount != 0)
                    {
                        isWhere = isDown(PinBanShangDown.transform.GetChild(PinTuNumb - 1 - 1).GetChild(0), CurPintu, 4);                        
                    }
                    Debug.Log("进来了a");
                }
                if (PinTuNumb % PinTuColumQuantity != 0 && isWhere)
                {
                    if (PinBanShangDown.transform.GetChild(PinTuNumb + 1 - 1).childCount != 0)
                    {
                        isWhere = isDown(PinBanShangDown.transform.GetChild(PinTuNumb + 1 - 1).GetChild(0), CurPintu, 2);                        
                    }
                    Debug.Log("进来了b");
                }
                if (PinTuNumb - PinTuColumQuantity > 0 && isWhere)//拼图一定要大于零
                {
                    if (PinBanShangDown.transform.GetChild(PinTuNumb - PinTuColumQuantity - 1).childCount != 0)
                    {
                        isWhere = isDown(PinBanShangDown.transform.GetChild(PinTuNumb - PinTuColumQuantity - 1).GetChild(0), CurPintu, 1);                        
                    }
                    Debug.Log("进来了C");
                }
                if (PinTuNumb + PinTuColumQuantity <= PinTurowQuantity * PinTuColumQuantity && isWhere)
                {
                    if (PinBanShangDown.transform.GetChild(PinTuNumb + PinTuColumQuantity - 1).childCount != 0)
                    {
                        isWhere = isDown(PinBanShangDown.transform.GetChild(PinTuNumb +PinTuColumQuantity - 1).GetChild(0), CurPintu, 3);                      
                    }
                    Debug.Log("进来了D");
                }
            }
        }
        return isWhere;
    }

    public bool isDown(Transform PinBanDown, GameObject CurPintu,int DirectionPos){
        // Both pieces need a Direction component; its DirectionMod is the rotation passed to
        // BianLeiXing.
        int PinBanDownMod = PinBanDown.GetComponent<Direction>().DirectionMod;
        int CurPintuMod=CurPintu.GetComponent<Direction>().DirectionMod;
        bool istrue = false;
        //知道当前拼图类型，就知道他所在的拼图旋转方向
        int Curpintu=  LeiXing(CurPintu);
        int Pbpintu = LeiXing(PinBanDown.gameObject);
        Debug.Log("当前选中拼图的类型" + Curpintu);
        Debug.Log("拼板上拼图的类型" + Pbpintu);
        PinTuBian Curtu = BianLeiXing(Curpintu, CurPintuMod, DirectionPos);
        Debug.Log("当前选中的拼图边类型" + Curtu);
        PinTuBian Pbtu;
        // The neighbour is read on the opposite side: 1 pairs with 3 and 2 with 4. A piece above
        // is therefore matched by its side 3 against the current piece's side 1.
        if (DirectionPos == 1)
        {
            Pbtu = BianLeiXing(Pbpintu, PinBanDownMod, 3);
        }
         else  if (DirectionPos == 2)
        {
            Pbtu = BianLeiXing(Pbpintu, PinBanDownMod, 4);
        }
        else if (DirectionPos == 3)
        {
            Pbtu = BianLeiXing(Pbpintu, PinBanDownMod, 1);
        }
        else
        {
            Pbtu = BianLeiXing(Pbpintu, PinBanDownMod, 2);
        }
        Debug.Log("拼板上拼图的边类型" + Pbtu);

        istrue = PinTuPiPei(Curtu, Pbtu);
        return istrue;
    }
    //分析类型
    public  PinTuBian BianLeiXing(int  PintuLeixing,int XuanzhuanDirection,int Direction)
    {
        Debug.Log("类型=" + PintuLeixing + "要的方向=" + Direction + "旋转o方向=" + XuanzhuanDirection);
        // Rotation shifts the requested side: modes 1 and 3 add mode - 1, and any other mode adds
        // mode + 1. Results above 4 wrap by modulo, with 0 mapped to 4. For example, side 2 with
        // mode 1 stays 2; side 4 with mode 0 becomes 5, then 1; side 3 with mode 4 becomes 8, then
        // 0, then 4.
        if (XuanzhuanDirection == 1 || XuanzhuanDirection == 3)
        {
             Direction = Direction - 1  +XuanzhuanDirection;
        }
       else
        {
            Direction = Direction + 1 + XuanzhuanDirection;
        }
        Debug.Log("到底是多少" + Direction);
        if (Direction > 4)
        {
            Direction %= 4;
        }
        if (Direction == 0)
            Direction = 4;
        Debug.Log("到底是多少啊" + Direction);
        // Also overwrites the pPinTuBian field on every call; a type outside 1 to 16 throws
        // IndexOutOfRangeException.
        pPinTuBian = PinTus[PintuLeixing - 1, Direction  -1];
        return pPinTuBian;
    }

    /// 对比拼图边是否匹配
    public bool PinTuPiPei(PinTuBian CurPintu, PinTuBian TagPinTu)
    {
        bool istrue=false;
        // Any other pair, including tu with tu, ao with ao, or ping against a non-ping edge,
        // leaves the result false.
        if (CurPintu == PinTuBian.tu&& TagPinTu == PinTuBian.ao)
        {
            istrue = true;
        }
        else if (CurPintu == PinTuBian.ao && TagPinTu == PinTuBian.tu)
        {
            istrue = true;
        }
        else if (CurPintu == PinTuBian.ping && TagPinTu == PinTuBian.ping)
        {
            istrue = true;
        }
        return istrue;
    }


    //分析类型
    public int LeiXing(GameObject PintuTag)
    {
        int Tag=0;
        Debug.Log("类型" + PintuTag);        
        int PinTuNumb = 0;
        // Names longer than two characters have their first six characters skipped before parsing;
        // shorter names, such as board slot names, are parsed whole.
        if (PintuTag.name.Length > 2)
        {
            PinTuNumb = int.Parse(PintuTag.name.Substring(6, PintuTag.name.Length - 6));
        }
        else
        {
            PinTuNumb = int.Parse(PintuTag.name);
        }
        // Corners are checked first: slot 1, the slot equal to the column count, the first slot of
        // the last row and the last slot give types 1 to 4. With a 4x4 board these are 1, 4, 13
        // and 16. Every branch below assigns a type from 1 to 16.
        if (PinTuNumb == 1 || PinTuNumb == PinTuColumQuantity || PinTuNumb == (PinTurowQuantity - 1) * PinTuColumQuantity + 1 || PinTuNumb == PinTurowQuantity * PinTuColumQuantity 
            )
        //上左：1 上右：同列数,下左：逻辑上（相差同列数）,下右：行列的积)
        /***************************************************************************************/
        {
            if (PinTuNumb == 1)//上左
            {
                Tag = 1;
            }
            else if (PinTuNumb == PinTuColumQuantity)//上右
            {
                Tag = 2;
            }
            else if (PinTuNumb == (PinTurowQuantity - 1) * PinTuColumQuantity + 1)//下左
            {
                Tag = 3;
            }
            else//最后一个
            {
                Tag = 4;

            }
        }
        else if ((PinTuNumb % 2 == 0 && PinTuNumb < PinTuColumQuantity) || (PinTuNumb % 2 != 0 && ((PinTuNumb/PinTuColumQuantity)+1 >= PinTurowQuantity &&PinTuNumb!=PinTuColumQuantity*PinTurowQuantity-PinTuColumQuantity)))        
        //上方 保证除上面两个的情况下都在最上面 ： （中索引能被列数量整除的且在最上面）。 下方：能整除少一位的为凸，其他逻辑上的凸，这里逻辑是先整列，再底行，所以除最后一个（还未开始已经索引值已经大于行）
        /***************************************************************************************/

        {
            // This is reached for even top-row slots, or for odd slots where N / columns + 1
            // reaches the row count. Integer division puts a multiple of the column count one row
            // further down than it is, so excluding rows*columns - columns keeps the right-edge
            // slot of the second-last row out. On a 4x4 board, 2 gives 5, 15 gives 6, and 12 falls
            // through.
            if (PinTuNumb % 2 == 0 && PinTuNumb < PinTuColumQuantity)//上
            {
                Tag = 5;
            }
            else//下
            {
                Tag = 6;

            }
        }
        else if ((PinTuNumb % 2 != 0 && PinTuNumb < PinTuColumQuantity) || (PinTuNumb % 2 == 0 && ((PinTuNumb / PinTuColumQuantity) + 1 >= PinTurowQuantity && PinTuNumb != PinTuColumQuantity * PinTurowQuantity - PinTuColumQuantity)))
        //上方 保证除上面两个的情况下都在最上面 ： （中索引能被列数量整除的且在最上面）。 下方：能整除少一位的为凳，其他逻辑上的凳，这里逻辑是先整列，再底行，所以除最后一个（还未开始已经索引值已经大于行）
        /***************************************************************************************/
        {
            // The same top and bottom edges with the opposite parity: on a 4x4 board, slot 3 gives
            // 7 and slot 14 gives 8.
            if (PinTuNumb % 2 != 0 && PinTuNumb < PinTuColumQuantity)//上
            {
                Tag = 7;
            }
            else//下
            {   
                Tag = 8;

            }
        }
        else if (((PinTuNumb / PinTuColumQuantity+1 )%2)==0&&PinTuNumb%PinTuColumQuantity==1 || (PinTuNumb / PinTuColumQuantity) % 2 != 0 && PinTuNumb % PinTuColumQuantity == 0)  
            //左方: 逻辑上的当以列的值余2，且索引值除列的数量余1时为凸
                     //右方: 逻辑上的（列的数值整除2）且索引值除列的数量余0时为凸
        /***************************************************************************************/
        {
            // For a first-column slot, N / columns + 1 is its row; for a last-column slot, N /
            // columns is its row. Even left rows give 9 and odd right rows give 10. With 4
            // columns, 5 gives 9 and 12 gives 10.
            if (((PinTuNumb / PinTuColumQuantity) + 1) % 2 == 0 && PinTuNumb % PinTuColumQuantity == 1)//左
            {
                Tag = 9;
            }
            else //右有凸  
            {
                Tag = 10;
            }
        }
        else if (((PinTuNumb / PinTuColumQuantity) + 1) % 2 != 0 && PinTuNumb % PinTuColumQuantity == 1 || (PinTuNumb / PinTuColumQuantity) % 2 == 0 && PinTuNumb % PinTuColumQuantity == 0)
        //左方: 逻辑上的当以列的值余2，且索引值除列的数量余1时为凳
        //右方: 逻辑上的（列的数值整除2）且索引值除列的数量余0时为凳
        /***************************************************************************************/
        {
            // The other rows of each side edge: with 4 columns, odd left rows such as slot 9 give
            // 11, and even right rows such as slot 8 give 12.
            if (((PinTuNumb / PinTuColumQuantity) + 1) % 2 != 0 && PinTuNumb % PinTuColumQuantity == 1)//左
            {
               
                Tag = 11;
            }
            else //右有凳
            {
                Tag = 12;
            }
        }
        else   //各处的中间部分
        /***************************************************************************************/
        {
            // Interior slots combine the fractional N / columns, taken modulo 2, with parity. With
            // 4 columns: 6 gives 1.5, which is above 1 and even, so 13; 7 gives 1.75, so 14; 10
            // gives 0.5 and is even, so 15; 11 gives 0.75, so 16.
            float Direction = (float)PinTuNumb / PinTuColumQuantity;
                   Direction = Direction %2;
            Debug.Log("取于=" + Direction+"拼图是="+PinTuNumb);
            if (Direction > 1) { 
                        if (PinTuNumb % 2 == 0) {
                    Tag = 13;
                }
                else
                {
                    Tag = 14;
                }
            }
            else
            {
                    if (PinTuNumb % 2 == 0)
                    {
                        Tag = 15;
                    }
                    else
                    {
                        Tag = 16;
                    }
            }


        }
        /***************************************************************************************/
        return Tag;

    }
}
