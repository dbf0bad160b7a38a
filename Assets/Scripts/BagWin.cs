/*
 * Shows the player's bag as a scrollable list of entries built from Data.userBagGoodsVos, filtered
 * by three tab buttons, and lets the player inspect, sell or use the selected entry. Awake looks
 * up child widgets by fixed paths and wires every click handler. Start then calls initData, which
 * creates one ItemBagWinBagList per bag record, and refreshData later reconciles those entries
 * with the current bag data. The selection lives in _nowItem, set by showItemInfo, and the sell
 * and use boxes read it to fill their labels and build requests, with quantities held in
 * _nowSellNum and _nowUseNum. Requests go out through Net.send, and replies come back through
 * requestData, which dispatches on the command header.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Bag window. functions: display bought stuff. drawings: show all task drawings & sell them etc..
/// </summary>
public class BagWin : BaseUI
{

    //declaration
    UIScrollView bagGridBox;
    /// <summary>
    /// Grid that holds every entry; setting repositionNow after entries are shown or hidden makes
    /// it lay out the visible children again.
    /// </summary>
    UIGrid bagList;
    UIButton itemTypeBt;
    UIButton materialTypeBt;
    UIButton drawingTypeBt;
    /// <summary>
    /// Detail panel for _nowItem; it stays hidden until showItemInfo is called.
    /// </summary>
    GameObject goodsInfoBox;
    /// <summary>
    /// Icon widget inside goodsInfoBox, created in Awake by AddComponent.
    /// </summary>
    ItemGoods itemGoods;
    UILabel goodsInfoLab;
    UILabel goodsNameLab;
    UILabel sellPriceNumLab;

    /// <summary>
    /// Disabled while a direct single-unit use request is pending, and re-enabled in
    /// useItemCallBack.
    /// </summary>
    UIButton useBt;
    UIButton sellBt;

	/// <summary> /// window for selling the selected item with a chosen quantity.
	/// </summary>
    GameObject sellBox;
	/// <summary> /// window for using the selected item with a chosen quantity.
	/// </summary>
    GameObject useBox;

	/// <summary> /// item that current selected item--strip
	/// </summary>
    ItemBagWinBagList _nowItem;
	/// <summary> /// sell how many stuff.
	/// </summary>
    int _nowSellNum;
	/// <summary> /// use how many stuff.
	/// </summary>
    int _nowUseNum;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    static public BagWin Instance;

    /// <summary> /// list containing ALL items (with items displaying in bag and other )
	/// </summary>
    List<ItemBagWinBagList> _allGoodsVos = new List<ItemBagWinBagList>();
    /// <summary>
    /// Transform.Find returns null for a renamed or missing child, so GetComponent on it would
    /// throw. The fields filled here are read by initData, which runs later from Start.
    /// </summary>
    public override void Awake()
    {

        base.Awake();

        Instance = this;

		//every button corressponding to behavior
        bagGridBox = transform.Find("bagListBox/bagListGridBox").GetComponent<UIScrollView>();
        bagList = bagGridBox.transform.Find("bagList").GetComponent<UIGrid>();
        itemTypeBt = transform.Find("itemTypeBt").GetComponent<UIButton>();
        materialTypeBt = transform.Find("materialTypeBt").GetComponent<UIButton>();
        drawingTypeBt = transform.Find("drawingTypeBt").GetComponent<UIButton>();
        goodsInfoBox = transform.Find("goodsInfoBox").gameObject;
        // AddComponent creates a new ItemGoods here; showSellItem and showUseItem later fetch the
        // ones added to the sell and use boxes with GetComponent.
        itemGoods = goodsInfoBox.transform.Find("itemGoods").gameObject.AddComponent<ItemGoods>();
        useBt = goodsInfoBox.transform.Find("useBt").GetComponent<UIButton>();
        sellBt = goodsInfoBox.transform.Find("sellBt").GetComponent<UIButton>();
        goodsInfoLab = goodsInfoBox.transform.Find("goodsInfoLab").GetComponent<UILabel>();
        goodsNameLab = goodsInfoBox.transform.Find("nameLab").GetComponent<UILabel>();
        sellPriceNumLab = goodsInfoBox.transform.Find("sellPriceNumLab").GetComponent<UILabel>();

        sellBox = transform.Find("sellBox").gameObject;
        sellBox.transform.Find("itemGoods").gameObject.AddComponent<ItemGoods>();
        useBox = transform.Find("useBox").gameObject;
        useBox.transform.Find("itemGoods").gameObject.AddComponent<ItemGoods>();

		//clickBt listeners...
        UIEventListener.Get(useBt.gameObject).onClick = useItem;
        UIEventListener.Get(sellBt.gameObject).onClick = showSellItem;
        // All three tabs share one handler, which tells them apart by comparing the sender's
        // UIButton with each field.
        UIEventListener.Get(itemTypeBt.gameObject).onClick = clickGetItemList;
        UIEventListener.Get(materialTypeBt.gameObject).onClick = clickGetItemList;
        UIEventListener.Get(drawingTypeBt.gameObject).onClick = clickGetItemList;

        // Tapping the background clickBox of either mini box closes it through
        // IncClass.closeMiniWin.
        UIEventListener.Get(sellBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
        UIEventListener.Get(sellBox.transform.Find("sellBt").gameObject).onClick = sendSellItem;

        // reduceBt, addBt and maxBt share one handler that branches on the GameObject name, so
        // these child names must stay exactly as written.
        UIEventListener.Get(sellBox.transform.Find("reduceBt").gameObject).onClick = changeSellNum;
        UIEventListener.Get(sellBox.transform.Find("addBt").gameObject).onClick = changeSellNum;
        UIEventListener.Get(sellBox.transform.Find("maxBt").gameObject).onClick = changeSellNum;

        UIEventListener.Get(useBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
        UIEventListener.Get(useBox.transform.Find("useBt").gameObject).onClick = sendUseItem;

        UIEventListener.Get(useBox.transform.Find("reduceBt").gameObject).onClick = changeUseNum;
        UIEventListener.Get(useBox.transform.Find("addBt").gameObject).onClick = changeUseNum;
        UIEventListener.Get(useBox.transform.Find("maxBt").gameObject).onClick = changeUseNum;
    }


    public override void Start()
    {
        base.Start();
        // initData builds the list once, when the window starts.
        initData();
    }

    /// <summary> /// init all data when the window open.
	/// </summary>
    void initData()
    {

        // All three panels stay hidden until an entry is selected.
        goodsInfoBox.gameObject.SetActive(false);
        sellBox.gameObject.SetActive(false);
        useBox.gameObject.SetActive(false);

        // The entry prefab is loaded once and cloned for each bag record.
        GameObject bagListObj = LoadRes.loadRes("ItemBagWinBagList");

		//init all stuff possessed.
        for (int i = 0; i < Data.userBagGoodsVos.Count; i++)
        {

            proto_goods_info dataVo = Data.userBagGoodsVos[i];

            ItemBagWinBagList tItem = NGUITools.AddChild(bagList.gameObject, bagListObj).AddComponent<ItemBagWinBagList>();
            tItem.initData(dataVo);
            // Every entry is created, but only those with goods_sort_id 2 are active, the same
            // filter clickGetItemList applies for the item tab, so switching tabs only toggles
            // activity.
            tItem.gameObject.SetActive(dataVo.goods_sort_id == 2);//only show items at first.
            _allGoodsVos.Add(tItem);

        }


        bagList.repositionNow = true;

        // Runs after the entries are created.
        IncClass.refreshRedPoint();
    }

	/// <summary> /// refresh all data from the bag: remove entries no longer owned, update the others, add new ones, then show the current tab and reposition the bagList.
	/// </summary>
    public void refreshData()
    {

        //remove or update existing entries
        for (int i = 0; i < _allGoodsVos.Count; i++)
        {
            ItemBagWinBagList tItem = _allGoodsVos[i];

            // Entries are matched to records by user_bag_id, so two records of the same good
            // appear as two separate entries.
            proto_goods_info dataVo = Data.userBagGoodsVos.Find(n => n.user_bag_id == tItem.goodsVo._userBagId);

            if (dataVo == null)
            {
                Destroy(tItem.gameObject);
                // RemoveAt shifts later entries down one slot, and i-- makes the loop look at slot
                // i again. Example: with five entries, removing index 2 moves the old index 3 into
                // slot 2, which is then checked.
                _allGoodsVos.RemoveAt(i);
                i--;
            }
            else
            {
                // Entries that still exist are reinitialized in place with the latest record.
                tItem.initData(dataVo);
            }

        }

        GameObject bagListObj = LoadRes.loadRes("ItemBagWinBagList");

        for (int i = 0; i < Data.userBagGoodsVos.Count; i++)
        {

            proto_goods_info dataVo = Data.userBagGoodsVos[i];

            // This second pass adds entries only for records that have none yet.
            ItemBagWinBagList tItem = _allGoodsVos.Find(n => n.goodsVo._userBagId == dataVo.user_bag_id);
            if (tItem == null)
            {
                tItem = NGUITools.AddChild(bagList.gameObject, bagListObj).AddComponent<ItemBagWinBagList>();
                tItem.initData(dataVo);
                _allGoodsVos.Add(tItem);
            }

        }


        // Everything is hidden first, then the current tab's filter shows its entries again.
        _allGoodsVos.ForEach(n => n.gameObject.SetActive(false));

		//sort AGAIN.
        if (itemTypeBt.normalSprite == "TypeBt1_1")
        {
            _allGoodsVos.FindAll(n => n.goodsVo._goodsSortId == 2).ForEach(n => n.gameObject.SetActive(true));
        }
        else if (materialTypeBt.normalSprite == "TypeBt1_1")
        {
            _allGoodsVos.FindAll(n => n.goodsVo._goodsSortId == 3 && n.goodsVo._materialSortId != 2).ForEach(n => n.gameObject.SetActive(true));
        }
        else if (drawingTypeBt.normalSprite == "TypeBt1_1")
        {
            _allGoodsVos.FindAll(n => n.goodsVo._goodsSortId == 3 && n.goodsVo._materialSortId == 2).ForEach(n => n.gameObject.SetActive(true));
        }

        bagList.repositionNow = true;

        // The info box is hidden, and it is shown again below only if the selected good still has
        // stock.
        goodsInfoBox.gameObject.SetActive(false);
        if (_nowItem != null)
        {
            // tNum adds up num over every record with the same goods sort and goods id. Example:
            // two records of one good hold 3 and 2; if the selected record is sold out and
            // removed, tNum is 2 and the remaining entry is selected. When tNum is 0, _nowItem
            // keeps its value but the info box stays hidden.
            int tNum = Data.userBagGoodsVos.FindAll(n => n.goods_sort_id == _nowItem.goodsVo._goodsSortId && n.goods_id == _nowItem.goodsVo._goodsId).Sum(n => n.num);
            if (tNum > 0)
            {
                // If the selected entry was removed above, a remaining entry of the same good is
                // selected instead.
                ItemBagWinBagList tSel = _allGoodsVos.Contains(_nowItem) ? _nowItem : _allGoodsVos.Find(n => n.goodsVo._goodsSortId == _nowItem.goodsVo._goodsSortId && n.goodsVo._goodsId == _nowItem.goodsVo._goodsId);
                showItemInfo(tSel.gameObject);
            }
        }
    }

	/// <summary> /// when click a specific tab to view sorted items...
	/// </summary>
    void clickGetItemList(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // The sound plays here; the overload does the tab switching and can be called without the
        // sound.
        clickGetItemList(go.GetComponent<UIButton>());
    }

	/// <summary> /// highlight the chosen tab and show only the items of that tab.
	/// </summary>
    void clickGetItemList(UIButton __bt)
    {
        // Exactly one tab gets "TypeBt1_1", and refreshData reads this sprite back to know the
        // current tab.
        itemTypeBt.normalSprite = __bt == itemTypeBt ? "TypeBt1_1" : "TypeBt1_0";
        materialTypeBt.normalSprite = __bt == materialTypeBt ? "TypeBt1_1" : "TypeBt1_0";
        drawingTypeBt.normalSprite = __bt == drawingTypeBt ? "TypeBt1_1" : "TypeBt1_0";

        _allGoodsVos.ForEach(n => n.gameObject.SetActive(false));

        if (itemTypeBt == __bt)
        {
            _allGoodsVos.FindAll(n => n.goodsVo._goodsSortId == 2).ForEach(n => n.gameObject.SetActive(true));
        }
        else if (materialTypeBt == __bt)
        {
            _allGoodsVos.FindAll(n => n.goodsVo._goodsSortId == 3 && n.goodsVo._materialSortId != 2).ForEach(n => n.gameObject.SetActive(true));
        }
        else if (drawingTypeBt == __bt)
        {
            _allGoodsVos.FindAll(n => n.goodsVo._goodsSortId == 3 && n.goodsVo._materialSortId == 2).ForEach(n => n.gameObject.SetActive(true));
        }

        bagList.repositionNow = true;
        // Resets the scroll view position after the filtered list changes.
        bagGridBox.ResetPosition();
    }


	/// <summary> /// show the sellBox for the selected item, starting with quantity 1.
	/// </summary>
    void showSellItem(GameObject go)
    {

        SoundAction.PlayUISound("buttonAll");

        sellBox.gameObject.SetActive(true);
        // The quantity starts at 1 each time the box opens; changeSellNum keeps it between 1 and
        // _nowNum.
        _nowSellNum = 1;

        ItemGoods tItemGoods = sellBox.transform.Find("itemGoods").GetComponent<ItemGoods>();
        UILabel tNumLab = sellBox.transform.Find("numLab").GetComponent<UILabel>();
        UILabel tNameLab = sellBox.transform.Find("nameLab").GetComponent<UILabel>();
        UILabel tInfoLab = sellBox.transform.Find("goodsInfoLab").GetComponent<UILabel>();
        // This box first shows the unit price; changeSellNum replaces it with the total.
        UILabel tItemPriceNumLab = sellBox.transform.Find("sellPriceNumLab").GetComponent<UILabel>();
        UILabel tNowNumLab = sellBox.transform.Find("sellNum").GetComponent<UILabel>();

        tItemGoods.initData(_nowItem.goodsVo);
        tItemGoods.hideNum();
        tNumLab.text = _nowItem.goodsVo._nowNum.ToString();
        tNameLab.text = _nowItem.goodsVo._name;
        tInfoLab.text = _nowItem.goodsVo._info.ToString();
        tItemPriceNumLab.text = _nowItem.goodsVo._sellPrice.ToString();
        // Shows chosen over owned, for example "1/5".
        tNowNumLab.text = _nowSellNum + "/" + _nowItem.goodsVo._nowNum;

    }

	/// <summary> /// use the selected item: depending on _itemSortId open another window, use one directly, or show the useBox.
	/// </summary>
    void useItem(GameObject go)
    {

        SoundAction.PlayUISound("buttonAll");

        // Unity's bool conversion is false when no entry is selected and when the selected
        // component has been destroyed.
        if (_nowItem)
        {

            // Item sorts 1, 4, 20 and 12 open another window and close this one. Sort 16 opens a
            // window but leaves this one open. Sort 2, and any record whose _num is 1, sends a use
            // request for one unit at once. Every other case opens useBox so the player can choose
            // a quantity.
            if (_nowItem.goodsVo._itemSortId == 1)
            {
                Main.Instance.OpenWindow("BoxWin");
                closeWin();
            }
            else if (_nowItem.goodsVo._itemSortId == 4 || _nowItem.goodsVo._itemSortId == 20)
            {
                Main.Instance.OpenWindow("HeroWin");
                closeWin();
            }
            else if (_nowItem.goodsVo._itemSortId == 12)
            {
                // The flag is set before RepairWin opens.
                Common.isUseAddRepair = true;
                Main.Instance.OpenWindow("RepairWin");
                closeWin();
            }
            else if (_nowItem.goodsVo._itemSortId == 16)
            {
                Main.Instance.OpenWindow("ChangeUserNameWin");
            }
            else if (_nowItem.goodsVo._itemSortId == 2)
            {
                // The button's UIButton component stays disabled until the server reply reaches
                // useItemCallBack.
                useBt.enabled = false;
                send_use_goods tSend = new send_use_goods();
                tSend.num = 1;
                tSend.user_bag_id = _nowItem.goodsVo._userBagId;
                Net.send((ushort)ClientCmd.USE_GOODS, tSend);
            }
            else if (_nowItem.goodsVo._num == 1)
            {
                // Same single-unit request as the sort-2 branch.
                useBt.enabled = false;
                send_use_goods tSend = new send_use_goods();
                tSend.num = 1;
                tSend.user_bag_id = _nowItem.goodsVo._userBagId;
                Net.send((ushort)ClientCmd.USE_GOODS, tSend);
            }
            else
            {
                showUseItem();
            }
        }

    }
	/// <summary> /// show the useBox for the selected item, starting with quantity 1.
	/// </summary>
    void showUseItem(GameObject go = null)
    {

        SoundAction.PlayUISound("buttonAll");

        useBox.gameObject.SetActive(true);
        _nowUseNum = 1;

        ItemGoods tItemGoods = useBox.transform.Find("itemGoods").GetComponent<ItemGoods>();
        UILabel tNumLab = useBox.transform.Find("numLab").GetComponent<UILabel>();
        UILabel tNameLab = useBox.transform.Find("nameLab").GetComponent<UILabel>();
        UILabel tInfoLab = useBox.transform.Find("goodsInfoLab").GetComponent<UILabel>();
        UILabel tNowNumLab = useBox.transform.Find("useNum").GetComponent<UILabel>();

        tItemGoods.initData(_nowItem.goodsVo);
        tItemGoods.hideNum();
        tNumLab.text = _nowItem.goodsVo._nowNum.ToString();
        tNameLab.text = _nowItem.goodsVo._name;
        tInfoLab.text = _nowItem.goodsVo._info;
        tNowNumLab.text = _nowUseNum + "/" + _nowItem.goodsVo._nowNum;
    }

	/// <summary> /// simple (-) (+) bt for sell box.
	/// </summary>
    void changeSellNum(GameObject go)
    {

        SoundAction.PlayUISound("buttonAll");

        UILabel tNowNumLab = sellBox.transform.Find("sellNum").GetComponent<UILabel>();
        UILabel tItemPriceNumLab = sellBox.transform.Find("sellPriceNumLab").GetComponent<UILabel>();

        if (go.name == "maxBt")
        {
            // Max sets the quantity to the whole owned count.
            _nowSellNum = _nowItem.goodsVo._nowNum;
        }
        else if (go.name == "addBt")
        {
            _nowSellNum++;
            // Clamps to the owned count. Example: owning 5 with the quantity at 5, add gives 6,
            // which is set back to 5.
            if (_nowSellNum > _nowItem.goodsVo._nowNum)
            {
                _nowSellNum = _nowItem.goodsVo._nowNum;
            }
        }
        else if (go.name == "reduceBt")
        {
            _nowSellNum--;
            // The quantity never drops below 1.
            if (_nowSellNum < 1)
            {
                _nowSellNum = 1;
            }
        }
        tNowNumLab.text = _nowSellNum + "/" + _nowItem.goodsVo._nowNum;

        // Total is unit price times quantity; for example, a unit price of 30 with a quantity of 4
        // shows 120.
        tItemPriceNumLab.text = (_nowItem.goodsVo._sellPrice * _nowSellNum).ToString();
    }

	/// <summary> /// When ready, send sell item to server
	/// </summary>
    void sendSellItem(GameObject go)
    {

        SoundAction.PlayUISound("buttonAll");

        send_sell_goods tSend = new send_sell_goods();
        // The request carries the chosen quantity and the record's bag id; the server's reply is
        // handled in requestData.
        tSend.num = _nowSellNum;
        tSend.user_bag_id = _nowItem.goodsVo._userBagId;
        Net.send((ushort)ClientCmd.SELL_GOODS, tSend);

        // The box closes right after sending, without waiting for the reply.
        sellBox.gameObject.SetActive(false);
    }
    /// <summary>
    /// Works like changeSellNum for the use box, but has no price label to update.
    /// </summary>
    void changeUseNum(GameObject go)
    {

        SoundAction.PlayUISound("buttonAll");

        UILabel tNowNumLab = useBox.transform.Find("useNum").GetComponent<UILabel>();


        if (go.name == "maxBt")
        {
            _nowUseNum = _nowItem.goodsVo._nowNum;
        }
        else if (go.name == "addBt")
        {
            _nowUseNum++;
            if (_nowUseNum > _nowItem.goodsVo._nowNum)
            {
                _nowUseNum = _nowItem.goodsVo._nowNum;
            }
        }
        else if (go.name == "reduceBt")
        {
            _nowUseNum--;
            if (_nowUseNum < 1)
            {
                _nowUseNum = 1;
            }
        }
        tNowNumLab.text = _nowUseNum + "/" + _nowItem.goodsVo._nowNum;
    }
    /// <summary>
    /// Unlike the direct branches in useItem, this path leaves useBt enabled while the request is
    /// pending.
    /// </summary>
    void sendUseItem(GameObject go)
    {

        SoundAction.PlayUISound("buttonAll");

        send_use_goods tSend = new send_use_goods();
        tSend.num = _nowUseNum;
        tSend.user_bag_id = _nowItem.goodsVo._userBagId;
        Net.send((ushort)ClientCmd.USE_GOODS, tSend);

        useBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// Net.recv decodes the payload according to the header. SELL_GOODS and USE_GOODS go to their
    /// own handlers, and any other header goes to IncClass.getResult.
    /// </summary>
    public void requestData(ServerData e)
    {

        ushort head = e.HeadData;
        object ret = Net.recv(head, e._data);

        // Exceptions thrown inside this block, such as a failed cast in a handler, are logged and
        // reported to BuglyAgent instead of propagating. Net.recv runs before the try.
        try
        {
            switch (head)
            {
                case (ushort)ClientCmd.SELL_GOODS:				//sell goods
                    sellItem(ret);
                    break;
                case (ushort)ClientCmd.USE_GOODS:				//use goods
                    useItemCallBack(ret);
                    break;
                default:
                    IncClass.getResult(ret);
                    break;
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, this.name);
        }
    }

    /// <summary> /// handle the sell result from the server
	/// </summary>
    void sellItem(object obj)
    {
        // The reply object is expected to be a recv_sell_goods; a different type throws and is
        // caught in requestData.
        recv_sell_goods recvSell = (recv_sell_goods)obj;
        // getBackResult is called to check the result code; the success branch does nothing more.
        if (IncClass.getBackResult(recvSell.result))
        {
        }
    }

	/// <summary> /// enable the use button again after the server replied.
	/// </summary>
    void useItemCallBack(object obj)
    {

        // Re-enables useBt on any USE_GOODS reply, whatever its result.
        useBt.enabled = true;
    }


    /// <summary> /// select an item and show its info
	/// </summary>
    public void showItemInfo(GameObject go)
    {

        // Clears the highlight on the previous selection before the new one is chosen.
        if (_nowItem != null)
        {
            _nowItem.choose(false);
        }

        _nowItem = go.GetComponent<ItemBagWinBagList>();

        _nowItem.choose(true);

        // The use button appears only when _isUse is true, and the sell button only when the sell
        // price is above 0.
        useBt.gameObject.SetActive(_nowItem.goodsVo._isUse);
        sellBt.gameObject.SetActive(_nowItem.goodsVo._sellPrice > 0);
        goodsInfoBox.gameObject.SetActive(true);

        itemGoods.initData(_nowItem.goodsVo);
        // The count label is the text IncClass.Inter returns for id 1568, followed by the owned
        // count.
        itemGoods.goodsNum.text = IncClass.Inter(1568) + itemGoods.goodsVo._nowNum;
        goodsInfoLab.text = _nowItem.goodsVo._info;
        goodsNameLab.text = _nowItem.goodsVo._name;
        sellPriceNumLab.text = "" + _nowItem.goodsVo._sellPrice;

    }



    public override void OnDestroy()
    {

        // Clears the static Instance and Common.NowWin after the base cleanup.
        base.OnDestroy();

        Instance = null;
        Common.NowWin = null;
    }
}
