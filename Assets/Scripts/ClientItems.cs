/*
 * Shows two NGUI views fed by server data. ItemWorldTaskWinRankGoodsList is a row that takes one
 * group of goods records sharing a key and shows a rank badge or a rank range, followed by one
 * ItemGoods child per record. LeagueBattleWin is a window that sends request 14700 from Start. Its
 * requestData then decodes each reply by header and fills up to three station boxes. A static
 * Instance points at the live window from Awake until OnDestroy, which also clears Common.NowWin.
 */
using System;
using System.Linq;
using UnityEngine;

public class ItemWorldTaskWinRankGoodsList : MonoBehaviour
{
    UISprite rankImg;
    UILabel rankNumLab;
    UIGrid goodsList;

    /// <summary>
    /// The group passed to initData. The rank text comes from its first record, and every record in
    /// it becomes one goods cell.
    /// </summary>
    public IGrouping<int, proto_goods_info> dataVo;

    void Awake()
    {
        rankImg = transform.Find("rankImg").GetComponent<UISprite>();
        rankNumLab = transform.Find("rankNumLab").GetComponent<UILabel>();
        goodsList = transform.Find("goodsList").GetComponent<UIGrid>();
    }

    /// <summary>
    /// The group must hold at least one record, because First() throws on an empty sequence.
    /// Calling it again rebuilds the goods grid from scratch.
    /// </summary>
    public void initData(IGrouping<int, proto_goods_info> __dataVo)
    {
        dataVo = __dataVo;
        var firstInfo = __dataVo.First();
        // Ranks above 3 show a text label and hide the image. With rank_min 4 and rank_max 10 the
        // label reads "4-10". If rank_max is 0 or less, the label shows only rank_min.
        if (firstInfo.rank_min > 3)
        {
            rankImg.gameObject.SetActive(false);
            rankNumLab.gameObject.SetActive(true);
            if (firstInfo.rank_min > 0 && firstInfo.rank_max > 0)
            {
                rankNumLab.text = firstInfo.rank_min + "-" + firstInfo.rank_max;
            }
            else if (firstInfo.rank_min > 0)
            {
                rankNumLab.text = firstInfo.rank_min.ToString();
            }
            else if (firstInfo.rank_max > 0)
            {
                rankNumLab.text = firstInfo.rank_max.ToString();
            }
        }
        else
        {
            rankImg.gameObject.SetActive(true);
            rankNumLab.gameObject.SetActive(false);
			// Ranks of 3 or lower pick a sprite by name. For example, rank_min 2 gives the sprite
			// name "2st".
			rankImg.spriteName = firstInfo.rank_min + "st";
        }

        // DestroyImmediate removes the child at once, so childCount drops each pass. A deferred
        // Destroy would leave childCount unchanged and this loop would never end.
        while (goodsList.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(goodsList.transform.GetChild(0).gameObject);
        }
        foreach (proto_goods_info info in __dataVo)
        {
            ItemGoods tempItem = NGUITools.AddChild(goodsList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
            tempItem.initData(info);
        }
        // Asks the NGUI grid to lay out the new children on its next update, rather than placing
        // them here.
        goodsList.repositionNow = true;
    }
}
/// <summary>
/// League battle window. Its three station boxes start hidden and are shown only for entries that
/// come back in reply 14700.
/// </summary>
public class LeagueBattleWin : MonoBehaviour {
    UILabel dayNum;
    ItemActiveLeagueBattleList stationBox1;
    ItemActiveLeagueBattleList stationBox2;
    ItemActiveLeagueBattleList stationBox3;

    public long _readyId;
    public string _readyName;
    UIPanel tipBox;

    public static LeagueBattleWin Instance;
    void Awake()
    {
        // Set before any other setup, so code elsewhere can reach this window through Instance
        // while it exists.
        Instance = this;

        dayNum = transform.Find("dayNum").GetComponent<UILabel>();
        stationBox1 = transform.Find("stationBox1").gameObject.AddComponent<ItemActiveLeagueBattleList>();
        stationBox2 = transform.Find("stationBox2").gameObject.AddComponent<ItemActiveLeagueBattleList>();
        stationBox3 = transform.Find("stationBox3").gameObject.AddComponent<ItemActiveLeagueBattleList>();
        tipBox = transform.Find("tipBox").GetComponent<UIPanel>();
    }
    void Start()
    {
        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
        UIEventListener.Get(transform.Find("tipBt").gameObject).onClick = showTipBox;
        UIEventListener.Get(tipBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

        tipBox.gameObject.SetActive(false);
        stationBox1.gameObject.SetActive(false);
        stationBox2.gameObject.SetActive(false);
        stationBox3.gameObject.SetActive(false);

        // Splits localized text 525 on '|' and picks the part for today. The "d" format gives the
        // weekday as a number from 0 (Sunday) to 6, so Wednesday reads index 3. The text needs at
        // least seven parts.
        dayNum.text = IncClass.Inter(525).Split('|')[Convert.ToInt32(Common.systemTime.DayOfWeek.ToString("d"))];
        Net.send(14700);
    }

    void showTipBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        tipBox.gameObject.SetActive(true);
    }

    /// <summary>
    /// Decodes the payload with Net.recv before the try block, then dispatches on the header.
    /// Headers not handled here go to IncClass.getResult. Exceptions raised while handling are
    /// logged and reported instead of being rethrown.
    /// </summary>
    public void requestData(ServerData _sd)
    {
        ushort HeadData = _sd.HeadData;
        object data = Net.recv(HeadData, _sd._data);
        try
        {
            switch (HeadData)
            {
                case 14700:
                    getLeagueBattleList(data);
                    break;
                case 14701:
                    getMemberList(data);
                    break;
                default:
                    IncClass.getResult(data);
                    break;
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            BuglyAgent.ReportException(e, name);
        }
    }

    void getLeagueBattleList(object obj)
    {
        recv_stargate_lib_get_open_list recvData = (recv_stargate_lib_get_open_list)obj;
        for (int i = 0; i < recvData.plant_list.Count; ++i)
        {
            proto_map_info info = recvData.plant_list[i];
            ItemActiveLeagueBattleList tempItem = null;
            // Entry 0 fills stationBox1 and entry 1 fills stationBox2. Every later index fills
            // stationBox3, so with four entries the fourth overwrites the third.
            if (i == 0)
            {
                tempItem = stationBox1;
            }
            else if (i == 1)
            {
                tempItem = stationBox2;
            }
            else
            {
                tempItem = stationBox3;
            }
            tempItem.gameObject.SetActive(true);
            tempItem.initData(info);
        }
    }

    void getMemberList(object obj)
    {
        recv_stargate_lib_get_user_list recvData = (recv_stargate_lib_get_user_list)obj;
        IncClass.showMemberBoxWin(recvData.guild_list);
    }

    void clickCloseWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        closeWin();
    }
    public void closeWin()
    {
        Destroy(gameObject);
    }


    /// <summary>
    /// Clears the static references so that nothing keeps pointing at a destroyed window.
    /// </summary>
    void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}
