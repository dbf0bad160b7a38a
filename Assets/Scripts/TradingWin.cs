/*
 * Trading window for cargo prices across planets. Start requests the cargo list with message
 * 13700. The reply sets the rig counts, stores the planet list and builds one ItemTradingList row
 * per cargo entry. showPrice takes a cargo row and rebuilds the planet price grid from that row's
 * price list, matched by id against the stored planets. It shows a placeholder instead while the
 * cargo is refreshing or has no prices. requestData routes replies by message id: 13701 refreshes
 * one cargo's timer, and 13702 updates the rig counts after a purchase confirmed through a dialog.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;
using System.Collections.Generic;
using LitJson;
public class TradingWin : BaseUI
{
    private UIGrid tradingList;
    private UIScrollView tradingGridBox;
    private UIScrollView planetGridBox;
    private UIGrid planetList;
    private GameObject noTipsImg;

    private UILabel tip;
    private UILabel tradingRigNum;

    /// <summary>
    /// Rows created by getCargoInfoList; refreshTrading searches them by goods id to update a
    /// single cargo.
    /// </summary>
    private List<ItemTradingList> cargoVos = new List<ItemTradingList>();
    /// <summary>
    /// Replaced by each cargo-list reply; showPrice looks up each price's planet by id here, so it
    /// must be filled before any price is shown.
    /// </summary>
    private List<proto_planet_info> planetVos = new List<proto_planet_info>();
    /// <summary>
    /// Currently highlighted cargo row; showPrice cancels its highlight before switching to
    /// another.
    /// </summary>
    public ItemTradingList nowCargo;
    private int __width = 750;
    private int __height = 435;

    /// <summary>
    /// The label shows free rigs over total, computed as max minus now, e.g. now 2 and max 5 gives
    /// "3/5".
    /// </summary>
    private int nowTradingRigNum;
    private int maxTradingRigNum;
    /// <summary>
    /// Price shown in the buy-rig confirmation, taken from the latest 13700 or 13702 reply.
    /// </summary>
    private int addRigNeedMoney;
    public List<sbyte> _roadList = new List<sbyte>();

    public static TradingWin Instance;
    /// <summary>
    /// Entry 0 is shown at start and entry 1 once a cargo is chosen, so the source text needs at
    /// least two '|'-separated parts.
    /// </summary>
    private string[] tipInfoArr;

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        tradingGridBox = transform.Find("tradingListBox/tradingGridBox").GetComponent<UIScrollView>();
        tradingList = tradingGridBox.transform.Find("tradingList").GetComponent<UIGrid>();

        planetGridBox = transform.Find("planetBox/planetGridBox").GetComponent<UIScrollView>();
        planetList = planetGridBox.transform.Find("planetList").GetComponent<UIGrid>();
        noTipsImg = transform.Find("planetBox/noTipsImg").gameObject;

        tip = transform.Find("tip").GetComponent<UILabel>();
        tradingRigNum = transform.Find("tradingRigNum").GetComponent<UILabel>();
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();

        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
        UIEventListener.Get(transform.Find("addTradingRigBt").gameObject).onClick = buyTradingRig;
        noTipsImg.gameObject.SetActive(false);
        // The text is split on '|' into the tip variants used by Start and showPrice.
        tipInfoArr = IncClass.Inter(575).Split('|');
        tip.text = tipInfoArr[0];
        // The reply arrives through requestData and is handled by getTradingList.
        Net.send(13700);
    }

    private void buyTradingRig(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // The price is inserted into the confirm text; only confirming sends the purchase request.
        IncClass.confirmWin(string.Format(IncClass.Inter(732), addRigNeedMoney), confirmBuyTradingRig, null);

    }

    private void confirmBuyTradingRig(object obj)
    {
        Net.send(13702);
    }

    public void showPrice(ItemTradingList __itemCargo)
    {
        // Unity object truthiness: false when nowCargo is null or destroyed, so the first
        // selection skips cancelChoose.
        if (nowCargo)
        {
            nowCargo.cancelChoose();
        }

        nowCargo = __itemCargo;
        tip.text = tipInfoArr[1];
        // The placeholder is visible while refreshing or when there are no prices; both child
        // messages are hidden first and at most one is re-enabled, with refreshing taking
        // precedence.
        noTipsImg.gameObject.SetActive(nowCargo._refreshTime > 0 || nowCargo._priceList.Count == 0);
        noTipsImg.gameObject.transform.Find("goodsReadying").gameObject.SetActive(false);
        noTipsImg.gameObject.transform.Find("noPlanet").gameObject.SetActive(false);
        if (nowCargo._refreshTime > 0)
        {
            noTipsImg.gameObject.transform.Find("goodsReadying").gameObject.SetActive(true);
        }
        else if (nowCargo._priceList.Count == 0)
        {
            noTipsImg.gameObject.transform.Find("noPlanet").gameObject.SetActive(true);
        }

        // DestroyImmediate removes the child at once so childCount drops each pass; Destroy is
        // deferred to the end of the frame, so the child would stay and the loop would not end.
        while (planetList.transform.childCount > 0)
        {
            DestroyImmediate(planetList.transform.GetChild(0).gameObject);
        }

        // While the cargo is refreshing the grid is left empty.
        if (nowCargo._refreshTime <= 0)
        {
            GameObject nowPrefsb = LoadRes.loadRes("ItemTradingWinPlanetList");

            for (int i = 0; i < nowCargo._priceList.Count; i++)
            {
                proto_planet_price plantPriceVo = nowCargo._priceList[i];
                int __planetId = plantPriceVo.planet_id;
                int __moneyCount = plantPriceVo.game_money;
                // Prices whose planet id is not in planetVos produce no row.
                proto_planet_info plantVo = planetVos.Find(n => n.id == __planetId);

                if (plantVo != null)
                {
                    ItemTradingWinPlanetList item_Star = NGUITools.AddChild(planetList.gameObject, nowPrefsb).AddComponent<ItemTradingWinPlanetList>();

                    item_Star._gameMoney = __moneyCount;
                    item_Star.initData(plantVo);
                    // Planets in the player's own area move to the top and the rest append in list
                    // order; repeated SetAsFirstSibling reverses own-area rows among themselves,
                    // e.g. A then B ends as B, A.
                    if (item_Star._areaId == Common.userVo.my_area_id)
                    {
                        item_Star.transform.SetAsFirstSibling();
                    }
                    else
                    {
                        item_Star.transform.SetAsLastSibling();
                    }
                }

            }

            // Forces the grid to re-layout the new children, and the scroll view to return to its
            // start.
            planetList.repositionNow = true;
            planetGridBox.ResetPosition();
        }
    }

    //处理数据
    public void requestData(ServerData e)
    {
        var head = e.HeadData;
        // Decoding runs outside the try, so only exceptions from the handlers are logged and
        // reported.
        object obj = Net.recv(head, e._data);
        try
        {
            switch (head)
            {
                case 13700:
                    getTradingList(obj);
                    break;
                case 13701:
                    refreshTrading(obj);
                    break;
                case 13702:
                    refreshBuyTradingRig(obj);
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

    private void refreshBuyTradingRig(object obj)
    {
        recv_buy_cargo backVo = (recv_buy_cargo)obj;
        // The rig fields change only when the result code counts as success.
        if (IncClass.getBackResult(backVo.result))
        {
            nowTradingRigNum = backVo.now_cargo_rig_num;
            maxTradingRigNum = backVo.max_cargo_rig_num;
            tradingRigNum.text = (maxTradingRigNum - nowTradingRigNum) + "/" + maxTradingRigNum;
            addRigNeedMoney = backVo.add_cargo_need_money;
        }
    }

    private void refreshTrading(object obj)
    {
        recv_ref_cargo_info backVo = (recv_ref_cargo_info)obj;
        IncClass.tipTalkWin(582);
        int __goodsId = backVo.goods_info.goods_id;
        int __refreshTime = backVo.goods_info.ref_time;
        ItemTradingList cargoItem = cargoVos.Find(n => n._goodsId == __goodsId);
        // The row gets the new refresh time and restarts its own timer.
        cargoItem._refreshTime = __refreshTime;
        cargoItem.refreshTimer();
        // The grid is redrawn only when the refreshed cargo is the selected one; showPrice then
        // cancels and re-chooses the same row.
        if (nowCargo && nowCargo._goodsId == __goodsId)
        {
            showPrice(nowCargo);
        }
    }

    private void getTradingList(object __backObj)
    {
        recv_get_cargo_info backVo = (recv_get_cargo_info)__backObj;
        nowTradingRigNum = backVo.now_cargo_rig_num;
        maxTradingRigNum = backVo.max_cargo_rig_num;
        tradingRigNum.text = (maxTradingRigNum - nowTradingRigNum) + "/" + maxTradingRigNum;
        addRigNeedMoney = backVo.add_cargo_need_money;
        List<proto_goods_info> cargoInfoList = backVo.cargo_list;
        // planetVos is set before the rows are built, so showPrice can match planets as soon as a
        // row is chosen.
        planetVos = backVo.plane_tlist;
        getCargoInfoList(cargoInfoList);
    }

    private void getCargoInfoList(List<proto_goods_info> __gVos)
    {
        GameObject nowPrefsb = LoadRes.loadRes("ItemTradingList");

        // Rows are appended to both the grid and cargoVos without clearing either.
        for (int i = 0; i < __gVos.Count; i++)
        {
            proto_goods_info gameMoenyCargo = __gVos[i];
            ItemTradingList item_Star = NGUITools.AddChild(tradingList.gameObject, nowPrefsb).AddComponent<ItemTradingList>();
            // Row names are numbered from 1, e.g. the first entry becomes "ItemTradingList1".
            item_Star.name = "ItemTradingList" + (i + 1);
            item_Star._goodsId = gameMoenyCargo.goods_id;
            item_Star._needLv = gameMoenyCargo.need_lv;
            item_Star._refreshTime = gameMoenyCargo.ref_time;
            item_Star._priceList = gameMoenyCargo.planet_price_list;
            item_Star.initData(gameMoenyCargo);
            cargoVos.Add(item_Star);
        }

        tradingList.repositionNow = true;
        tradingGridBox.ResetPosition();
    }

    public void timerShowTradingBt(bool __isShow)
    {
        // The price grid is redrawn only when the flag is true and a cargo is selected.
        if (nowCargo && __isShow)
        {
            showPrice(nowCargo);
        }
    }

    public override void closeWin()
    {
        // Common.battleType is reset to 0 before the window object is destroyed.
        Common.battleType = 0;
        Destroy(gameObject);
    }

    public override void OnDestroy()
    {
        // Clears the static handle and Common.NowWin, so other code sees no open window.
        Instance = null;
        Common.NowWin = null;
    }
}
