/*
 * Shows the player's rigs under repair and keeps that list in step with server replies. Start asks
 * for the list, and requestData sends each reply by its command id to getRepairList, finishRepair
 * or addRepair. repairVos holds one row per rig, keyed by _id. showRepairNum rebuilds the counter
 * and each row's buttons from repairVos and _isAutoRepair. Paid actions take two steps: the server
 * reports need_money, a confirm dialog appears, and the request is sent again with is_money true.
 * Closing tells the server the window is shutting, then destroys the window; OnDestroy clears the
 * static Instance and Common.NowWin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RepairWin : MonoBehaviour
{
    public UIScrollView repairGridBox;                 // 内容
    public UIGrid repairList;                          // 内容
    /// <summary>
    /// One ItemRepairList per row under the repairList grid, matched by _id; addRefreshRepair adds
    /// to it, and the finish paths remove each entry and destroy its GameObject together.
    /// </summary>
    private List<ItemRepairList> repairVos = new List<ItemRepairList>();
    private UIButton repairBt;                         // 按钮
    private UILabel repairNum;                         // 维修数量
    private UIButton repairAddBt;                      // 增加

    private UILabel itemNum; // 原料数量
    /// <summary>
    /// Set only from the list reply and used only to build the "owned/needed" text in the add-slot
    /// confirm dialog.
    /// </summary>
    private int _needItemNum;          //  需要原料
    private int _nowItemNum;//  拥有原料数量
    /// <summary>
    /// Recomputed by showRepairNum as the number of rows that are repairing and active; it is not
    /// kept up to date between calls.
    /// </summary>
    public int _nowRepairNum;         //  当前维修数量
    public int _maxRepairNum;         //  最大维修数量
    /// <summary>
    /// Starts from the server value in getRepairList and is flipped locally by openAutoRepair;
    /// showRepairNum passes it to every row's showBt.
    /// </summary>
    private bool _isAutoRepair;        //  是否自动维修
    /// <summary>
    /// Single-window reference set in Awake and cleared in OnDestroy, so it is null whenever no
    /// repair window exists.
    /// </summary>
    public static RepairWin Instance;
    private void Awake()
    {
        Instance = this;
        // Children are found by fixed paths, so renaming a node in the prefab makes Find return
        // null and the GetComponent call throw here.
        repairGridBox = transform.Find("repairListBox/repairGridBox").GetComponent<UIScrollView>();
        repairList = repairGridBox.transform.Find("repairList").GetComponent<UIGrid>();
        repairBt = transform.Find("repairBt").GetComponent<UIButton>();
        repairNum = transform.Find("repairNum").GetComponent<UILabel>();
        repairAddBt = repairNum.transform.Find("repairAddBt").GetComponent<UIButton>();
        itemNum = transform.Find("itemNum").GetComponent<UILabel>();
    }
    private void Start()
    {
        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
        // onPress fires on both press and release; the handlers return when s is false, so they
        // act only on press-down.
        UIEventListener.Get(repairBt.gameObject).onPress = openAutoRepair;
        UIEventListener.Get(repairAddBt.gameObject).onPress = addRepairNum;
        // Kept disabled until getRepairList arrives, so auto repair can't be toggled before the
        // server state and sprite are known.
        repairBt.isEnabled = false;
        Net.send(MyProtoId.GET_REPAIR_RIG_LIST);
        // One-shot flag: it is cleared before the request so the extra-slot request goes out once.
        // is_money false makes the server answer with the price, which addRepair handles.
        if (Common.isUseAddRepair) {
            Common.isUseAddRepair = false;
            send_etie_repair_rig_line cVo = new send_etie_repair_rig_line();
            cVo.is_money = false;
            Net.send(MyProtoId.ETIE_REPAIR_RIG_LINE, cVo);
        }
        refreshData();
    }

    public void refreshData()
    {
        // Reads the current count of goods entry 13 of the Item sort from local data, not from any
        // server reply.
        itemNum.text = IncClass.getGoodsVo(GoodsSort.Item, 13)._nowNum.ToString();
    }
    /// <summary>
    /// 一键维修
    /// </summary>
    /// <param name="go"></param>
    private void repairAll(GameObject go)
    {
        int needNum = repairVos.Sum(n => n._needMetal);
        int needMetalNum = repairVos.Sum(n => n._needRepairItemNum);   //  需要维修用量
        int subNum = needMetalNum;
        int needMoney = 0;
        int itemID = IncClass.getGoodsVo(GoodsSort.Item, 13)._nowNum;

        if (needMetalNum > itemID)
        {
            shop_config shopVo = shop_config.GetList(false).Find(n => n.GoodsSortId == GoodsSort.Item && n.GoodsId == 13 && n.PriceGoodsSortId == GoodsSort.Money);
            if (shopVo != null)
            {
                needMoney = (needMetalNum - itemID) * shopVo.Price;
                subNum = needMetalNum - itemID;
            }
        }
    }
    /// <summary>
    /// 快速维修
    /// </summary>
    /// <param name="go"></param>
    private void sendRepairAll(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        send_over_repair_rig cVo = new send_over_repair_rig();
        cVo.is_money = false;
        cVo.user_rig_id = 0;
        Net.send(MyProtoId.OVER_REPAIR_RIG, cVo);
    }

    private void addRepairNum(GameObject go, bool s)
    {
        if (!s) return;
        SoundAction.PlayUISound("buttonAll");
        send_etie_repair_rig_line cVo = new send_etie_repair_rig_line();
        cVo.is_money = false;
        Net.send(MyProtoId.ETIE_REPAIR_RIG_LINE, cVo);
    }
    /// <summary>
    /// 自动修理
    /// </summary>
    /// <param name="go"></param>
    private void openAutoRepair(GameObject go, bool s)
    {
        if (!s) return;
        SoundAction.PlayUISound("buttonAll");
        repairBt.normalSprite = repairBt.normalSprite == "AutoBt1" ? "AutoBt0" : "AutoBt1";
        if (repairBt.normalSprite == "AutoBt1")
        {
            send_auto_repair cVo = new send_auto_repair();
            cVo.is_repair = true;
            Net.send(MyProtoId.AUTO_REPAIR, cVo);
            _isAutoRepair = true;
        }
        else
        {
            send_auto_repair cVo = new send_auto_repair();
            cVo.is_repair = false;
            Net.send(MyProtoId.AUTO_REPAIR, cVo);
            // Switching off clears _isAutoRepair, and switching on sets it.
            _isAutoRepair = false;
        }
        showRepairNum();
    }


    /// <summary>
    /// Net.recv decodes before the try block, so decode errors aren't caught here; errors in the
    /// handlers are logged and reported, and the window stays open.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort commandID = e.HeadData;
        object obj = Net.recv(commandID, e._data);
        try
        {
            switch (commandID)
            {
                case (ushort)MyProtoId.GET_REPAIR_RIG_LIST:
                    getRepairList(obj);
                    break;
                case (ushort)MyProtoId.OVER_REPAIR_RIG:
                    finishRepair(obj);
                    break;
                case (ushort)MyProtoId.ETIE_REPAIR_RIG_LINE:
                    addRepair(obj);
                    break;
                default:
                    IncClass.getResult(obj);
                    break;
            }

        }
        catch (Exception ex)
        {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, name);
        }
    }
    /// <summary>
    /// 结束维修
    /// </summary>
    /// <param name="obj"></param>
    private void finishRepair(object obj)
    {
        recv_over_repair_rig _result = (recv_over_repair_rig)obj;
        long finishID = _result.user_rig_id;
        int needMoney = _result.need_money;
        if (needMoney > 0)
        {
            IncClass.confirmWin(string.Format(IncClass.Inter(394), needMoney), sendFinishRepair, obj);
        }
        else
        {
            ItemRepairList repairVo = repairVos.Find(n => n._id == finishID);
            // Unity's bool conversion on a component is false for a missing or already destroyed
            // row.
            if (repairVo)
            {
                repairVo._isRepair = false;
                repairVos.Remove(repairVo);
                // DestroyImmediate removes the child right away, so the grid layout flagged next
                // sees only the remaining rows.
                DestroyImmediate(repairVo.gameObject);
                repairList.repositionNow = true;
                repairGridBox.Scroll(0.001f);
                showRepairNum();
            }
        }
    }

    /// <summary>
    /// 结束维修-发钻石
    /// </summary>
    /// <param name="obj"></param>
    private void sendFinishRepair(object obj)
    {
        recv_over_repair_rig _result = (recv_over_repair_rig)obj;
        long finishID = _result.user_rig_id;
        int needMoney = _result.need_money;
        // Money is checked against the local balance before sending; when it is short, only the
        // purchase prompt opens and no request goes out.
        if (needMoney > Common.userVo.money)      //  钻石不足
        {
            IncClass.tipBuyRmbWin(needMoney);
            return;
        }
        ItemRepairList repairVo = repairVos.Find(n => n._id == finishID);
        if (repairVo)
        {
            // The balance is lowered and the row removed locally as soon as the paid request is
            // sent, without waiting for the server's reply.
            Common.userVo.money -= needMoney;
            send_over_repair_rig cVo = new send_over_repair_rig();
            cVo.is_money = true;
            cVo.user_rig_id = finishID;
            Net.send(MyProtoId.OVER_REPAIR_RIG, cVo);
            repairVo._isRepair = false;
            repairVos.Remove(repairVo);
            DestroyImmediate(repairVo.gameObject);
            repairList.repositionNow = true;
            repairGridBox.Scroll(0.001f);
            showRepairNum();
            SoundAction.PlayUISound("sound_repairFinish");
        }
    }


    /// <summary>
    /// Handles the reply to an extra-slot request once getBackResult accepts it. For a price above
    /// zero, a dialog shows the items, for example "3/5", and the money; confirming sends the paid
    /// request. A price of zero only refreshes the counter.
    /// </summary>
    private void addRepair(object obj)
    {
        recv_etie_repair_rig_line _result = (recv_etie_repair_rig_line)obj;
        if (IncClass.getBackResult(_result.result))
        {
            int needMoney = _result.need_money;
            if (needMoney > 0)
            {
                IncClass.confirmWin(string.Format(IncClass.Inter(509), _nowItemNum + "/" + _needItemNum, needMoney), sendAddrepairNum, null);
            }
            else if (needMoney == 0)
                showRepairNum();
        }
    }
    /// <summary>
    /// The paid retry's reply comes back through requestData into addRepair again.
    /// </summary>
    private void sendAddrepairNum(object obj)
    {
        send_etie_repair_rig_line cVo = new send_etie_repair_rig_line();
        cVo.is_money = true;
        Net.send(MyProtoId.ETIE_REPAIR_RIG_LINE, cVo);
    }
    /// <summary>
    /// 接收维修列表
    /// </summary>
    /// <param name="obj"></param>
    private void getRepairList(object obj)
    {
        recv_get_repair_rig_list _result = (recv_get_repair_rig_list)obj;
        GameObject goPrefab = LoadRes.loadRes("ItemRepairList");
        _needItemNum = _result.need_item_num;
        _nowItemNum = _result.now_item_num;
        _maxRepairNum = _result.max_num;
        _isAutoRepair = _result.is_auto_repair;
        repairBt.normalSprite = _isAutoRepair ? "AutoBt1" : "AutoBt0";
        repairBt.isEnabled = true;

        List<proto_rig_info> list = _result.rig_list.OrderBy(n => n.rig_time).ToList();
        for (int i = 0; i < list.Count; i++)
        {
            proto_rig_info vo = list[i];
            // A missing hero_info is replaced with an empty one so addRefreshRepair can read its
            // fields without a null check.
            if (vo.hero_info == null)
                vo.hero_info = new proto_hero_info();
            ItemRepairList itemVo = addRefreshRepair(vo, goPrefab);
            if (itemVo._isRepair)
            {
                // Each repairing row is moved to the front in turn, so repairing rigs with
                // rig_time 10 and 20 end up in child order 20, 10, ahead of the rest.
                itemVo.transform.SetAsFirstSibling();
            }
        }
        repairList.repositionNow = true;
        showRepairNum();
    }
    /// <summary>
    /// 添加、刷新维修
    /// </summary>
    /// <param name="__rVo">维修机甲Vo</param>
    private ItemRepairList addRefreshRepair(proto_rig_info __rVo, GameObject __prefab)
    {
        long __id = __rVo.user_rig_id;
        int __nowHp = __rVo.now_hp;
        int __maxHp = __rVo.max_hp;
        int __rigRank = __rVo.rig_rank;
        string __heroName = __rVo.hero_info.hero_name;
        string __heroPic = __rVo.hero_info.hero_pic;
        int __heroRank = __rVo.hero_info.hero_rank;
        int __heroLv = __rVo.hero_info.hero_lv;
        int __rigNeedTime = __rVo.rig_need_time;
        int __rigTime = __rVo.rig_time;
        int __needRepairItemNum = __rVo.need_num;
        int __needMetal = __rVo.need_metal;
        bool _isRepair = __rVo.is_repair;
        bool _isKill = __rVo.is_kill;
        ItemRepairList itemVo = repairVos.Find(n => n._id == __id);
        if (itemVo == null)
        {
            itemVo = NGUITools.AddChild(repairList.gameObject, __prefab).AddComponent<ItemRepairList>();
            repairVos.Add(itemVo);
        }
        itemVo._id = __id;
        itemVo._maxHp = __maxHp;
        itemVo._nowHp = __nowHp;
        itemVo._rigRank = __rigRank;
        itemVo._heroPic = __heroPic;
        itemVo._heroName = __heroName;
        itemVo._heroRank = __heroRank;
        itemVo._heroLv = __heroLv;
        itemVo._rigTime = __rigTime;
        itemVo._rigNeedTime = __rigNeedTime;
        itemVo._needMetal = __needMetal;
        itemVo._needRepairItemNum = __needRepairItemNum;
        itemVo._isRepair = _isRepair;
        itemVo._isKill = _isKill;
        itemVo.initData(__rVo);
        return itemVo;
    }
    /// <summary>
    /// 显示维修数量
    /// </summary>
    public void showRepairNum()
    {
        // A row counts only if it is repairing and its component is active and enabled; with two
        // such rows and a max of 4, the label reads "2/4".
        _nowRepairNum = repairVos.FindAll(n => n._isRepair == true && n.isActiveAndEnabled).Count;
        repairNum.text = _nowRepairNum + "/" + _maxRepairNum;
        for (int i = 0; i < repairVos.Count; i++)
        {
            ItemRepairList vo = repairVos[i];
            vo.showBt(_isAutoRepair);
        }
        // The empty-list tip is searched by name on each call and shown only when no rows remain.
        transform.Find("noTips").gameObject.SetActive(repairVos.Count == 0);
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    /// <param name="go"></param>
    private void clickCloseWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        closeWin();
    }
    public void closeWin()
    {
        // The server is told the window is closing before Destroy, which takes effect at the end
        // of the frame and then runs OnDestroy.
        Net.send(MyProtoId.GET_REPAIR_RIG_LIST_OVEN);
        Destroy(gameObject);
    }
    void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}
