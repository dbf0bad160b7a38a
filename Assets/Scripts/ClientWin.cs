/*
 * Three windows built on BaseUI share one pattern. Awake caches child widgets and sets a static
 * Instance. requestData decodes a server reply by its header. OnDestroy clears Instance and
 * Common.NowWin. InformationWin filters the map entries in Common.mapDataVo into a ship list, and
 * picking a row fills its goods and enemy grids. InteriorWin switches between task types 4 and 5
 * and asks for each list with message 14000. It applies updates from message 14003 and runs a
 * one-second countdown that asks for the list again when it reaches zero. InviteLeagueWin shows an
 * invitation and sends a join request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class InformationWin : BaseUI
{
    GameObject shipBox;
    GameObject noShipBox;

    UIGrid goodsList;
    UIGrid enemyList;

    UIGrid shipList;
    public static InformationWin Instance;

    /// <summary>
    /// The row currently highlighted. Unity's bool conversion treats a destroyed row as false, so
    /// chooseItem skips deselecting it.
    /// </summary>
    ItemInformationWinShipList nowChooseItem = null;

    public override void Awake()
    {
        base.Awake();
        Instance = this;

        noShipBox = transform.Find("noShipBox").gameObject;
        shipBox = transform.Find("shipBox").gameObject;
        goodsList = shipBox.transform.Find("shipInfoBox/goodsListBox/goodsListGridBox/goodsList").GetComponent<UIGrid>();
        enemyList = shipBox.transform.Find("shipInfoBox/enemyListBox/enemyListGridBox/enemyList").GetComponent<UIGrid>();
        shipList = shipBox.transform.Find("shipListBox/shipListGridBox/shipList").GetComponent<UIGrid>();
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();
        UIEventListener.Get(transform.Find("closeBox/closeBt").gameObject).onClick = clickCloseWin;
    }

    /// <summary>
    /// Rebuilds the ship list from Common.mapDataVo. When mapDataVo is null the list stays empty
    /// and only noShipBox shows.
    /// </summary>
    public void initData()
    {
        GameObject tempObj = LoadRes.loadRes("ItemInformationWinShipList");

        while (shipList.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(shipList.transform.GetChild(0).gameObject);
        }
        shipBox.gameObject.SetActive(true);
        noShipBox.gameObject.SetActive(false);
        if (Common.mapDataVo != null)
        {
            for (int i = 0; i < Common.mapDataVo.map_list.Count; ++i)
            {
                proto_map_info sendMapInfo = Common.mapDataVo.map_list[i];
                // A map entry qualifies if it has goods and sort_id 7 or 9, or if its state is 13.
                // It must also not belong to this user, and the user must either be in no league
                // or be in a league other than the entry's.
                if ((null != sendMapInfo.goods_list && sendMapInfo.goods_list.Count > 0 &&
                    (sendMapInfo.sort_id == 7 || sendMapInfo.sort_id == 9)) || sendMapInfo.state == 13
                )
                {
                    if (sendMapInfo.user_id != Common.userId)
                    {
                        if (Common.userVo.league_id == 0 || Common.userVo.league_id != sendMapInfo.user_guild_id)
                        {
                            ItemInformationWinShipList tempItem = NGUITools.AddChild(shipList.gameObject, tempObj).AddComponent<ItemInformationWinShipList>();
                            tempItem.initData(sendMapInfo);
                        }
                    }
                }
            }
            shipList.repositionNow = true;
        }
        // Chooses between the two boxes based on how many rows were actually added.
        noShipBox.gameObject.SetActive(shipList.transform.childCount == 0);
        shipBox.gameObject.SetActive(shipList.transform.childCount > 0);
    }

    public void requestData(ServerData _sd)
    {
        ushort HeadData = _sd.HeadData;
        object data = Net.recv(HeadData, _sd._data);
        try
        {
            switch (HeadData)
            {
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

    /// <summary>
    /// Moves the highlight from the previous row to __item, then rebuilds both detail grids from
    /// that row's dataVo.
    /// </summary>
    public void chooseItem(ItemInformationWinShipList __item)
    {
        if (nowChooseItem)
        {
            nowChooseItem.choose(false);
        }
        nowChooseItem = __item;
        nowChooseItem.choose(true);

        while (goodsList.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(goodsList.transform.GetChild(0).gameObject);
        }
        for (int i = 0; i < __item.dataVo.goods_list.Count; ++i)
        {
            proto_goods_info goodsInfo = __item.dataVo.goods_list[i];
            ItemGoods tempItem = NGUITools.AddChild(goodsList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
            tempItem.initData(goodsInfo);
        }
        goodsList.repositionNow = true;

        while (enemyList.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(enemyList.transform.GetChild(0).gameObject);
        }
        GameObject tempObj = LoadRes.loadRes("ItemEnemyList");
        // Adds one enemy row for each entry in rig_id_list. The rows are created from the prefab
        // and get no data from the entry.
        for (int i = 0; i < __item.dataVo.rig_id_list.Count; ++i)
        {
            ItemEnemyList tempItem = NGUITools.AddChild(enemyList.gameObject, tempObj).GetComponent<ItemEnemyList>();
        }
        enemyList.repositionNow = true;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}
public class InteriorWin : BaseUI
{
    UIButton interiorTaskBt;
    UIButton leagueTaskBt;

    GameObject interiorTaskBox;
    public UIScrollView interiorGridBox;
    public UIGrid interiorList;
    UILabel refreshTimeLab;
    public UILabel taskNumLab;
    UIButton refreshBt;
    UIButton buyTaskBt;

    UILabel gameMoneyNumLab;
    UILabel particleNumLab;
    UILabel metalNumLab;
    GameObject extraRewardImg;

    GameObject leagueTaskBox;
    public UIGrid leagueTaskList;

    public static InteriorWin Instance;
    public int _maxTaskNum;

    /// <summary>
    /// The task type on display, either 4 (interior) or 5 (league). It selects the visible box and
    /// is sent with every list or refresh request.
    /// </summary>
    sbyte _nowTaskType;
    public ItemInteriorWinInteriorTaskList nowInteriorItem;
    int _refreshNeedMoney;
    int _buyTaskNeedMoney;
    /// <summary>
    /// Seconds left until the server refresh. timer() counts it down, and it is never below 0 after
    /// getTaskList.
    /// </summary>
    int _refreshTime;

    public override void Awake()
    {
        base.Awake();
        Instance = this;

        interiorTaskBox = transform.Find("interiorTaskBox").gameObject;
        leagueTaskBox = transform.Find("leagueTaskBox").gameObject;

        interiorTaskBt = transform.Find("interiorTaskBt").GetComponent<UIButton>();
        leagueTaskBt = transform.Find("leagueTaskBt").GetComponent<UIButton>();

        interiorGridBox = interiorTaskBox.transform.Find("interiorListBox/interiorGridBox").GetComponent<UIScrollView>();
        interiorList = interiorGridBox.transform.Find("interiorList").GetComponent<UIGrid>();
        refreshTimeLab = interiorTaskBox.transform.Find("refreshTimeLab").GetComponent<UILabel>();
        taskNumLab = interiorTaskBox.transform.Find("taskNumLab").GetComponent<UILabel>();
        gameMoneyNumLab = interiorTaskBox.transform.Find("gameMoneyNumLab").GetComponent<UILabel>();
        particleNumLab = interiorTaskBox.transform.Find("particleNumLab").GetComponent<UILabel>();
        metalNumLab = interiorTaskBox.transform.Find("metalNumLab").GetComponent<UILabel>();
        extraRewardImg = interiorTaskBox.transform.Find("extraRewardImg").gameObject;
        refreshBt = interiorTaskBox.transform.Find("refreshBt").GetComponent<UIButton>();
        buyTaskBt = interiorTaskBox.transform.Find("buyTaskBt").GetComponent<UIButton>();

        leagueTaskBox = transform.Find("leagueTaskBox").gameObject;
        leagueTaskList = leagueTaskBox.transform.Find("leagueTaskList").GetComponent<UIGrid>();
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();
        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
        UIEventListener.Get(refreshBt.gameObject).onClick = sendRefreshTime;
        UIEventListener.Get(interiorTaskBt.gameObject).onClick = chooseTaskType;
        UIEventListener.Get(leagueTaskBt.gameObject).onClick = chooseTaskType;
        UIEventListener.Get(buyTaskBt.gameObject).onClick = buyTaskNum;

        leagueTaskBox.gameObject.SetActive(false);
        // The window opens on type 4, so the first request loads the interior list.
        _nowTaskType = 4;
        send_get_build_task_list _sendData = new send_get_build_task_list();
        _sendData.task_type = _nowTaskType;
        Net.send(14000, _sendData);
    }

    void chooseTaskType(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        chooseTaskType(go.GetComponent<UIButton>());
    }
    /// <summary>
    /// Clicking the button for the type already shown does nothing. Any other switch swaps the
    /// boxes and button sprites and asks for that type's list again.
    /// </summary>
    void chooseTaskType(UIButton __bt)
    {
        if (__bt == interiorTaskBt)
        {
            if (_nowTaskType == 4)
            {
                return;
            }
            interiorTaskBox.gameObject.SetActive(true);
            leagueTaskBox.gameObject.SetActive(false);
            _nowTaskType = 4;
            interiorTaskBt.normalSprite = "TypeBt1_1";
            leagueTaskBt.normalSprite = "TypeBt1_0";

            send_get_build_task_list _sendData = new send_get_build_task_list();
            _sendData.task_type = _nowTaskType;
            Net.send(14000, _sendData);
        }
        else if (__bt == leagueTaskBt)
        {
            if (_nowTaskType == 5)
            {
                return;
            }
            // The league tab opens only for a player with league_id above 0. Anyone else gets tip
            // 612 and stays on the current type.
            if (Common.userVo.league_id > 0)
            {
                interiorTaskBox.gameObject.SetActive(false);
                leagueTaskBox.gameObject.SetActive(true);
                _nowTaskType = 5;
                interiorTaskBt.normalSprite = "TypeBt1_0";
                leagueTaskBt.normalSprite = "TypeBt1_1";

                send_get_build_task_list _sendData = new send_get_build_task_list();
                _sendData.task_type = _nowTaskType;
                Net.send(14000, _sendData);
            }
            else
            {
                IncClass.tipTextWin(612);
            }
        }
    }

    void buyTaskNum(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // A price of 0 or less from the last list reply blocks the purchase with tip 1570.
        if (_buyTaskNeedMoney <= 0)
        {
            IncClass.tipTextWin(1570);
            return;
        }
        IncClass.confirmWin(string.Format(IncClass.Inter(5016), _buyTaskNeedMoney), doBuyTaskNum, null);
    }
    void doBuyTaskNum(object obj)
    {
        send_buy_task_type sendData = new send_buy_task_type();
        // The purchase always names type 4, whichever tab is showing.
        sendData.task_type_id = 4;
        Net.send(14005, sendData);
    }

    void sendRefreshTime(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Checks the player's money against the refresh cost before asking for confirmation. Too
        // little money opens the top-up prompt instead.
        if (Common.userVo.money < _refreshNeedMoney)
        {
            IncClass.tipBuyRmbWin(_refreshNeedMoney);
            return;
        }
        IncClass.confirmWin(string.Format(IncClass.Inter(611), _refreshNeedMoney), doRefreshTime, null);
    }
    void doRefreshTime(object __obj)
    {
        send_ref_money_build_task sendData = new send_ref_money_build_task();
        sendData.task_type = _nowTaskType;
        Net.send(14004, sendData);
    }

    /// <summary>
    /// Routes reply 14000 to the full list rebuild and 14003 to in-place row updates. Other headers
    /// go to IncClass.getResult.
    /// </summary>
    public void requestData(ServerData _sd)
    {
        ushort HeadData = _sd.HeadData;
        object data = Net.recv(HeadData, _sd._data);
        try
        {
            switch (HeadData)
            {
                case 14000:
                    getTaskList(data);
                    break;
                case 14003:
                    refreshTaskInfo(data);
                    break;
                default:
                    IncClass.getResult(data);
                    break;
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
            BuglyAgent.ReportException(e, name);
        }
    }

    /// <summary>
    /// For each updated task, finds the row with the same task_id in the grid for its type and
    /// copies now_num and is_finish into it, then redraws the row. Ids with no row, and types other
    /// than 4 or 5, are ignored.
    /// </summary>
    void refreshTaskInfo(object obj)
    {
        recv_ref_build_task recvData = (recv_ref_build_task)obj;
        for (int i = 0; i < recvData.task_list.Count; ++i)
        {
            proto_task_info taskInfo = recvData.task_list[i];
            int taskId = taskInfo.task_id;
            if (taskInfo.task_type_id == 4)
            {
                for (int j = 0; j < interiorList.transform.childCount; ++j)
                {
                    ItemInteriorWinInteriorTaskList tempItem = interiorList.transform.GetChild(j).GetComponent<ItemInteriorWinInteriorTaskList>();
                    if (taskId == tempItem.dataVo.task_id)
                    {
                        tempItem.dataVo.now_num = taskInfo.now_num;
                        tempItem.dataVo.is_finish = taskInfo.is_finish;
                        tempItem.initData(tempItem.dataVo);
                        break;
                    }
                }
            }
            else if (taskInfo.task_type_id == 5)
            {
                for (int j = 0; j < leagueTaskList.transform.childCount; ++j)
                {
                    ItemInteriorWinLeagueTaskList tempItem = leagueTaskList.transform.GetChild(j).GetComponent<ItemInteriorWinLeagueTaskList>();
                    if (taskId == tempItem.dataVo.task_id)
                    {
                        tempItem.dataVo.now_num = taskInfo.now_num;
                        tempItem.dataVo.is_finish = taskInfo.is_finish;
                        tempItem.initData(tempItem.dataVo);
                        break;
                    }
                }
            }
        }
    }

    void getTaskList(object obj)
    {
        recv_get_build_task_list recvData = (recv_get_build_task_list)obj;

        _refreshTime = recvData.ref_time;
        // A negative ref_time is clamped to 0 and shown as dashes, so no countdown starts.
        if (_refreshTime < 0)
        {
            _refreshTime = 0;
            refreshTimeLab.text = "--:--:--";
        }
        else
        {
            refreshTimeLab.text = IncClass.secondToTime(_refreshTime);
        }
        // Cancels any running countdown before starting a new one, so repeated replies never stack
        // several timers.
        CancelInvoke("timer");
        if (_refreshTime > 0)
        {
            InvokeRepeating("timer", 0, 1);
        }

        _refreshNeedMoney = recvData.need_money;
        _buyTaskNeedMoney = recvData.buy_task_need_money;
        if (_nowTaskType == 4)
        {
            while (interiorList.transform.childCount > 0)
            {
                UnityEngine.Object.DestroyImmediate(interiorList.transform.GetChild(0).gameObject);
            }
            _maxTaskNum = recvData.task_num;

            bool isFirstItem = false;

            GameObject tempObj = LoadRes.loadRes("ItemInteriorWinInteriorTaskList");
            List<proto_task_info> protoTaskList = recvData.task_list;
            // OrderBy on a bool puts unfinished tasks (false) before finished ones (true). The
            // first row, which is selected just below, is therefore unfinished unless every task
            // is finished.
            protoTaskList = protoTaskList.OrderBy(n => n.is_finish).ToList();
            for (int i = 0; i < protoTaskList.Count; ++i)
            {
                proto_task_info taskInfo = protoTaskList[i];
                ItemInteriorWinInteriorTaskList tempItem = NGUITools.AddChild(interiorList.gameObject, tempObj).AddComponent<ItemInteriorWinInteriorTaskList>();
                tempItem.initData(taskInfo);
                if (!isFirstItem)
                {
                    showRewarInfo(tempItem);
                    isFirstItem = true;
                }
            }
            // Count over the limit, for example "3/5" for three tasks with task_num 5.
            taskNumLab.text = recvData.task_list.Count + "/" + _maxTaskNum;
            interiorList.repositionNow = true;
            // Scrolls the list back to its start after rebuilding.
            interiorGridBox.ResetPosition();
        }
        else if (_nowTaskType == 5)
        {
            // The league list is rebuilt in server order. It has no selection, no reward panel and
            // no count label.
            while (leagueTaskList.transform.childCount > 0)
            {
                UnityEngine.Object.DestroyImmediate(leagueTaskList.transform.GetChild(0).gameObject);
            }

            GameObject tempObj = LoadRes.loadRes("ItemInteriorWinLeagueTaskList");
            List<proto_task_info> protoTaskList = recvData.task_list;
            for (int i = 0; i < protoTaskList.Count; ++i)
            {
                proto_task_info taskInfo = protoTaskList[i];
                ItemInteriorWinLeagueTaskList tempItem = NGUITools.AddChild(leagueTaskList.gameObject, tempObj).AddComponent<ItemInteriorWinLeagueTaskList>();
                tempItem.initData(taskInfo);
            }
            leagueTaskList.repositionNow = true;
        }
    }

    /// <summary>
    /// Called once a second by InvokeRepeating. Because of the post-decrement, a value of 2 shows
    /// 2, then 1, and on the next tick at 0 the timer stops. At that point the label shows dashes
    /// and the current type's list is requested again, which restarts the countdown from the new
    /// ref_time.
    /// </summary>
    void timer()
    {
        if (_refreshTime > 0)
        {
            refreshTimeLab.text = IncClass.secondToTime(_refreshTime--);
        }
        else
        {
            refreshTimeLab.text = "--:--:--";
            CancelInvoke("timer");
            send_get_build_task_list _sendData = new send_get_build_task_list();
            _sendData.task_type = _nowTaskType;
            Net.send(14000, _sendData);
        }
    }
    /// <summary>
    /// Highlights __item and shows its rewards. A finished task is moved to the first sibling slot,
    /// which takes effect the next time the grid lays out its children.
    /// </summary>
    public void showRewarInfo(ItemInteriorWinInteriorTaskList __item)
    {
        if (nowInteriorItem != null)
        {
            nowInteriorItem.choose(false);
        }
        nowInteriorItem = __item;
        nowInteriorItem.choose(true);

        if (nowInteriorItem.dataVo.is_finish)
        {
            nowInteriorItem.transform.SetAsFirstSibling();
        }

        // Resets the panel first, so reward kinds the task doesn't list show as 0.
        gameMoneyNumLab.text = "0";
        particleNumLab.text = "0";
        metalNumLab.text = "0";
        extraRewardImg.gameObject.SetActive(false);
        for (int i = 0; i < __item.dataVo.goods_list.Count; ++i)
        {
            proto_goods_info goodsInfo = __item.dataVo.goods_list[i];
            int goodsSortId = goodsInfo.goods_sort_id;
            int goodsNum = goodsInfo.num;
            // Sort ids 4, 9 and 8 fill the three number labels, and a later entry with the same id
            // overwrites an earlier one. Any other id just shows the extra reward image.
            if (goodsSortId == 4)
            {
                gameMoneyNumLab.text = goodsNum.ToString();
            }
            else if (goodsSortId == 9)
            {
                particleNumLab.text = goodsNum.ToString();
            }
            else if (goodsSortId == 8)
            {
                metalNumLab.text = goodsNum.ToString();
            }
            else
            {
                extraRewardImg.gameObject.SetActive(true);
            }
        }

        // Uses the number of rows in the grid here, rather than the reply's task count.
        taskNumLab.text = interiorList.transform.childCount + "/" + _maxTaskNum;
    }
    /// <summary>
    /// Clears the static references once this window is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}
public class InviteLeagueWin : BaseUI
{
    UISprite leagueIcon;
    UILabel leagueName;
    UILabel leagueLv;
    UILabel leagueRank;
    UILabel leagueMember;
    UILabel leagueCondition;
    UILabel tipsInfoLab;
    UILabel leagueNoteInfoLab;

    UIButton cancelBt;
    UIButton confirmBt;

    public static InviteLeagueWin Instance;

    ItemData dataVo;

    // Use this for initialization
    public override void Awake()
    {
        base.Awake();
        Instance = this;


        leagueIcon = transform.Find("leagueIcon").GetComponent<UISprite>();
        leagueName = transform.Find("leagueName").GetComponent<UILabel>();
        leagueLv = transform.Find("leagueLv").GetComponent<UILabel>();
        leagueRank = transform.Find("leagueRank").GetComponent<UILabel>();
        leagueMember = transform.Find("leagueMember").GetComponent<UILabel>();
        leagueCondition = transform.Find("leagueCondition").GetComponent<UILabel>();

        tipsInfoLab = transform.Find("tipsInfoLab").GetComponent<UILabel>();
        leagueNoteInfoLab = transform.Find("leagueNoteInfoLab").GetComponent<UILabel>();

        cancelBt = transform.Find("cancelBt").GetComponent<UIButton>();
        confirmBt = transform.Find("confirmBt").GetComponent<UIButton>();
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();

        UIEventListener.Get(cancelBt.gameObject).onClick = clickCloseWin;
		UIEventListener.Get(confirmBt.gameObject).onClick = sendJoinGuild;
    }

    /// <summary>
    /// Fills every label from __dataVo and keeps it for sendJoinGuild.
    /// </summary>
    public void initData(ItemData __dataVo)
    {
        dataVo = __dataVo;

		leagueIcon.spriteName = "league" + dataVo.leagueIconId;
        leagueName.text = dataVo.leagueName;
        leagueLv.text = "Lv." + dataVo.leagueLv;
        leagueRank.text = dataVo.leagueRank.ToString();
        leagueMember.text = dataVo.nowNum + "/" + dataVo.maxNum;
        // Picks part leagueCondition of localized text 404 split on '|'. The index must fall
        // within the number of parts.
        leagueCondition.text = leagueCondition.text = IncClass.Inter(404).Split('|')[dataVo.leagueCondition]; ;

        // Puts the inviting user's name into localized text 1599.
        tipsInfoLab.text = string.Format(IncClass.Inter(1599), dataVo.userName);
        leagueNoteInfoLab.text = dataVo.info;
    }

    /// <summary>
    /// Sends join request 12203 for the stored league id, then closes the window at once without
    /// waiting for the reply.
    /// </summary>
    void sendJoinGuild(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
		send_app_join_guild _sendData = new send_app_join_guild();
		_sendData.user_guild_id = dataVo.leagueId;
		Net.send(12203, _sendData);
		closeWin();
    }

    /// <summary>
    /// No header has its own handler here, so every reply goes to IncClass.getResult.
    /// </summary>
    public void requestData(ServerData _sd)
    {
        ushort HeadData = _sd.HeadData;
        object data = Net.recv(HeadData, _sd._data);
        try
        {
            switch (HeadData)
            {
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
    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}
