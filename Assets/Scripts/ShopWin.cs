/*
 * Runs the shop window: Awake finds the child widgets, Start wires their handlers, opens the tab
 * chosen by Common.shopType and requests the shop list. The server's reply comes back through
 * requestData, which rebuilds the item rows in getShopList or updates the recharge rows in
 * refreshShopList. Opening an item through showBuyInfo sets nowShopItem. addNum, onInputChangeNum
 * and buyItem read nowShopItem, so showBuyInfo must run before any of them. Costs are checked
 * against Common.userVo.money for price_goods_sort 6 and against Common.userVo.honor for sort 12,
 * and a confirmed purchase is sent with ShopBuyCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 商店UI
/// </summary>
public class ShopWin : BaseUI
{
    /// <summary>
    /// 商店列表协议号
    /// </summary>
    private const ushort ShopListInfoCode = 11900;
    /// <summary>
    /// 购买商品协议号
    /// </summary>
    private const ushort ShopBuyCode = 11901;
    /// <summary>
    /// 刷新充值列表协议号
    /// </summary>
    private const ushort ShopRefreshRmbListCode = 11909;

    /// <summary>
    /// 商店列表框
    /// </summary>
    private GameObject shopListBox;
    /// <summary>
    /// 商城滚动列表
    /// </summary>
    private UIScrollView shopGridBox;
    /// <summary>
    /// 商城物品列表
    /// </summary>
    private UIGrid shopList;
    /// <summary>
    /// 钻石列表
    /// </summary>
    private UIGrid payList;
    /// <summary>
    /// 充值界面按钮
    /// </summary>
    public UIButton buyRmbWinBt;
    /// <summary>
    /// 金钱界面按钮
    /// </summary>
    private UIButton buyMoneyWinBt;
    /// <summary>
    /// 荣誉按钮
    /// </summary>
    private UIButton buyHonorWinBt;
    /// <summary>
    /// 购买信息界面
    /// </summary>
    public UIPanel buyInfoBox;
    /// <summary>
    /// 购买信息
    /// </summary>
    private UILabel goodsInfo;
    /// <summary>
    /// 物品图片
    /// </summary>
    private UISprite goodsImg;
    /// <summary>
    /// 物品背景
    /// </summary>
    private UISprite goodsBg;
    /// <summary>
    /// 物品名
    /// </summary>
    private UILabel goodsName;
    /// <summary>
    /// 物品解释
    /// </summary>
    private UILabel goodsExplain;
    /// <summary>
    /// 购买按钮
    /// </summary>
    private UIButton buyMoneyBt;
    /// <summary>
    /// 金钱图标
    /// </summary>
    private UISprite moneyIcon;
    /// <summary>
    /// 荣誉图标
    /// </summary>
    private UISprite honorIcon;
    /// <summary>
    /// 需要花费的钱
    /// </summary>
    private UILabel costMoney;

    /// <summary>
    /// 购买数量
    /// </summary>
    private UIInput inputNum;
    /// <summary>
    /// 增加按钮
    /// </summary>
    private UIButton addBt;
    /// <summary>
    /// 减少按钮
    /// </summary>
    private UIButton reduceBt;
    /// <summary>
    /// 钱的数量
    /// </summary>
    private UILabel myMoney;
    /// <summary>
    /// 荣誉的数量
    /// </summary>
    private UILabel myHonor;
    /// <summary>
    /// 商店物品列表
    /// </summary>
    private List<ItemShopList> shopVos = new List<ItemShopList>();
    /// <summary>
    /// 钻石列表
    /// </summary>
    private List<ItemShopRmbList> rmbVos = new List<ItemShopRmbList>();

    /// <summary>
    /// The item whose details are open in buyInfoBox. It is set only by showBuyInfo and stays null
    /// until then, so the quantity and buy handlers depend on it being set first.
    /// </summary>
    private ItemShopList nowShopItem;

    /// <summary>
    /// 静态引用
    /// </summary>
    public static ShopWin Instance;
    /// <summary>
    /// 唤醒
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        // Only one window at a time is reachable through Instance; OnDestroy sets it back to null.
        Instance = this;

        // Every lookup uses a fixed child path, so renaming or moving a node in the prefab gives a
        // null reference here.
        shopListBox = this.transform.Find("shopListBox").gameObject;
        shopGridBox = shopListBox.transform.Find("shopGridBox").GetComponent<UIScrollView>();
        shopList = shopGridBox.transform.Find("shopList").GetComponent<UIGrid>();
        payList = shopGridBox.transform.Find("payList").GetComponent<UIGrid>();
        myMoney = this.transform.Find("myMoney").GetComponent<UILabel>();
        myHonor = this.transform.Find("myHonor").GetComponent<UILabel>();
        buyRmbWinBt = this.transform.Find("buyRmbWinBt").GetComponent<UIButton>();
        buyMoneyWinBt = this.transform.Find("buyMoneyWinBt").GetComponent<UIButton>();
        buyHonorWinBt = this.transform.Find("buyHonorWinBt").GetComponent<UIButton>();
        buyInfoBox = this.transform.Find("buyInfoBox").GetComponent<UIPanel>();
        buyMoneyBt = buyInfoBox.transform.Find("buyMoneyBt").GetComponent<UIButton>();
        moneyIcon = buyInfoBox.transform.Find("moneyIcon").GetComponent<UISprite>();
        honorIcon = buyInfoBox.transform.Find("honorIcon").GetComponent<UISprite>();
        goodsImg = buyInfoBox.transform.Find("goodsImg").GetComponent<UISprite>();
        goodsBg= buyInfoBox.transform.Find("goodsBg").GetComponent<UISprite>();
        goodsName= buyInfoBox.transform.Find("goodsName").GetComponent<UILabel>();
        goodsExplain= buyInfoBox.transform.Find("goodsExplain").GetComponent<UILabel>();
        goodsInfo= buyInfoBox.transform.Find("goodsInfo").GetComponent<UILabel>();
        costMoney= buyInfoBox.transform.Find("costMoney").GetComponent<UILabel>();
        inputNum = buyInfoBox.transform.Find("inputNum").GetComponent<UIInput>();
        addBt= buyInfoBox.transform.Find("addBt").GetComponent<UIButton>();
        reduceBt= buyInfoBox.transform.Find("reduceBt").GetComponent<UIButton>();
    }
    /// <summary>
    /// 开始
    /// </summary>
    public override void Start()
    {
        base.Start();

        // The onPress handlers fire on both press and release; each one returns early when s is
        // false, so it acts only on press-down.
        UIEventListener.Get(buyInfoBox.transform.Find("clickBox").gameObject).onPress = closeInfoBox;  
        UIEventListener.Get(buyRmbWinBt.gameObject).onClick = changeShopList;         
        UIEventListener.Get(buyMoneyWinBt.gameObject).onClick = changeShopList;
        UIEventListener.Get(buyHonorWinBt.gameObject).onClick = changeShopList;
        buyRmbWinBt.isEnabled = IncClass.tipUnlockFun(44);
        buyRmbWinBt.transform.Find("rmbLab").GetComponent<UILabel>().color = IncClass.tipUnlockFun(44)? ColorType.NoColor : ColorType.WhiteGrayColor;

        UIEventListener.Get(addBt.gameObject).onPress = addNum;
        UIEventListener.Get(reduceBt.gameObject).onPress = addNum;
        UIEventListener.Get(buyMoneyBt.gameObject).onPress = buyItem;
        EventDelegate.Add(inputNum.onChange, onInputChangeNum);
        buyInfoBox.gameObject.SetActive(false);

        // When that check fails, a request to open the recharge tab (shopType 1) falls back to tab
        // 2 instead of showing a disabled tab.
        if(!IncClass.tipUnlockFun(44)&& Common.shopType==1)
        {
            Common.shopType = 2;
        }
        
        // The list request goes out before the tab is set up; the reply reaches getShopList, which
        // reads Common.shopType again to decide which item rows are visible.
        Net.send(ShopListInfoCode);
        // Both grids start hidden and only the one for the current tab is shown. Any shopType
        // other than 1, 2 or 3 leaves both hidden.
        payList.gameObject.SetActive(false);
        shopList.gameObject.SetActive(false);
        if (Common.shopType==1)
        {
            buyRmbWinBt.normalSprite = "TypeBt1_1";
            buyMoneyWinBt.normalSprite = "TypeBt1_0";
            buyHonorWinBt.normalSprite= "TypeBt1_0";
            payList.gameObject.SetActive(true);
        }
        else if (Common.shopType == 2)
        {
            buyRmbWinBt.normalSprite = "TypeBt1_0";
            buyMoneyWinBt.normalSprite = "TypeBt1_1";
            buyHonorWinBt.normalSprite = "TypeBt1_0";
            shopList.gameObject.SetActive(true);
        }
        else if (Common.shopType == 3)
        {
            buyRmbWinBt.normalSprite = "TypeBt1_0";
            buyMoneyWinBt.normalSprite = "TypeBt1_0";
            buyHonorWinBt.normalSprite = "TypeBt1_1";
            shopList.gameObject.SetActive(true);
        }
        refreshData();
    }

    /// <summary>
    /// 购买数量增加,减少
    /// </summary>
    private void addNum(GameObject go, bool s)
    {
        // Acts only on press. A null go means showBuyInfo is asking for a cost refresh without
        // changing the quantity.
        if (!s) return;
        // This parse is not wrapped in a try, unlike the one in onInputChangeNum.
        int nowNum = int.Parse(inputNum.value);
        if (go != null)
        {
            if (go.name == "addBt")
            {
                nowNum += 1;
            }
            else
            {
                nowNum -= 1;
            }
            // The quantity is clamped at 1 at the bottom only; there is no upper limit here.
            if (nowNum < 1)
            {
                nowNum = 1;
            }
        }      
        // Worked example: value "3", addBt pressed, so nowNum is 4. With _buyPrice 50 the cost is
        // 200, and with money 150 the label becomes "[FF2525]200[-]", the NGUI colour markup for
        // red. If price_goods_sort is neither 6 nor 12, the cost label is left as it was.
        if (nowShopItem.dataVo.price_goods_sort == 6)
        {
            var cost = nowShopItem.goodsVo._buyPrice * nowNum;
            if (cost> Common.userVo.money)
            {
                costMoney.text = "[FF2525]"+ cost + "[-]";
            }
            else
            {
                costMoney.text = cost.ToString();
            }
        }
        else if(nowShopItem.dataVo.price_goods_sort == 12)
        {
            if (nowShopItem.dataVo.price * nowNum > Common.userVo.honor)
            {
                costMoney.text = "[FF2525]"+ (nowShopItem.dataVo.price * nowNum) + "[-]";
            }
            else
            {
                costMoney.text = (nowShopItem.dataVo.price * nowNum).ToString();
            }          
        }
        // Writes the clamped quantity back, so the field shows the same number the cost was
        // computed from.
        inputNum.value = nowNum.ToString();
    }
    /// <summary>
    /// 输入改变事件
    /// </summary>
    void onInputChangeNum()
    {
        try
        {
            // A non-numeric entry throws here, and the empty catch leaves both the cost and the
            // text unchanged. An entry below 1, such as "0", is corrected to "1".
            int nowNum = int.Parse(inputNum.value);
            if (nowNum < 1)
            {
                nowNum = 1;
            }
            if (nowShopItem.dataVo.price_goods_sort == 6)
            {
                var cost = nowShopItem.goodsVo._buyPrice * nowNum;
                if (cost > Common.userVo.money)
                {
                    costMoney.text = "[FF2525]" + cost + "[-]";
                }
                else
                {
                    costMoney.text = cost.ToString();
                }
            }
            else if (nowShopItem.dataVo.price_goods_sort == 12)
            {
                if (nowShopItem.dataVo.price * nowNum > Common.userVo.honor)
                {
                    costMoney.text = "[FF2525]" + (nowShopItem.dataVo.price * nowNum) + "[-]";
                }
                else
                {
                    costMoney.text = (nowShopItem.dataVo.price * nowNum).ToString();
                }
            }
            inputNum.value = nowNum.ToString();
        }
        catch
        {

        }
    }

    /// <summary>
    /// 刷新金钱和荣誉
    /// </summary>
    public void refreshData()
    {
        // Copies the current balances into the labels. It is public so other code can refresh the
        // labels after the balances change.
        myMoney.text = Common.userVo.money.ToString();
        myHonor.text = Common.userVo.honor.ToString();
    }

    /// <summary>
    /// 关闭购买信息
    /// </summary>
    /// <param name="go"></param>
    void closeInfoBox(GameObject go, bool s)
    {
        // clickBox uses onPress, so the panel closes on press-down; the release call returns here.
        if (!s)
            return;        
        SoundAction.PlayUISound("buttonAll");
        buyInfoBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// 改变商店列表类型
    /// </summary>
    /// <param name="go"></param>
    public void changeShopList(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        buyInfoBox.gameObject.SetActive(false);
        shopList.gameObject.SetActive(false);
        payList.gameObject.SetActive(false);
        // GetComponentInParent resolves the button even when the click lands on a child of it. The
        // tab is then picked by the button's GameObject name.
        var bt = go.GetComponentInParent<UIButton>();
        var type = 0;
        if (bt.name == "buyRmbWinBt") { buyRmbWinBt.normalSprite = "TypeBt1_1"; buyMoneyWinBt.normalSprite = "TypeBt1_0"; buyHonorWinBt.normalSprite = "TypeBt1_0"; type = 1; payList.gameObject.SetActive(true); }
        if (bt.name == "buyMoneyWinBt") { buyRmbWinBt.normalSprite = "TypeBt1_0"; buyMoneyWinBt.normalSprite = "TypeBt1_1"; buyHonorWinBt.normalSprite = "TypeBt1_0"; type = 2; shopList.gameObject.SetActive(true); }
        if (bt.name == "buyHonorWinBt") { buyRmbWinBt.normalSprite = "TypeBt1_0"; buyMoneyWinBt.normalSprite = "TypeBt1_0"; buyHonorWinBt.normalSprite = "TypeBt1_1"; type = 3; shopList.gameObject.SetActive(true); }
        // On the money and honor tabs, only the rows whose price_goods_sort matches stay active.
        // On the recharge tab (type 1) the rows are left untouched, because shopList itself is
        // hidden.
        for (var i = 0; i < shopVos.Count; i++)
        {
            var a = shopVos[i];
            if(type==2)
            {
                a.gameObject.SetActive(shopVos[i].dataVo.price_goods_sort==6);             
            }else if(type==3)
            {
                a.gameObject.SetActive(shopVos[i].dataVo.price_goods_sort == 12);
            }
        }
        // Reposition and ResetPosition are needed because the active rows have changed, and
        // otherwise the grid would keep gaps and the old scroll offset.
        shopList.repositionNow = true;
        shopGridBox.ResetPosition();
        payList.repositionNow = true;
    }

    /// <summary>
    /// 显示商品信息
    /// </summary>
    /// <param name="item"></param>
    public void showBuyInfo(ItemShopList __item)
    {
        buyInfoBox.gameObject.SetActive(true);
        // nowShopItem must be assigned before addNum(null, true) at the end, because that call
        // reads it.
        this.nowShopItem = __item;
        goodsImg.spriteName = nowShopItem.goodsVo._icon;
        // Sizes the icon to the atlas sprite's own pixel size, so icons of different sizes are not
        // stretched.
        goodsImg.width = goodsImg.GetAtlasSprite().width;
        goodsImg.height = goodsImg.GetAtlasSprite().height;
        // The starting cost is the price for one unit: goodsVo._buyPrice for sort 6, and
        // dataVo.price for any other sort.
        if (nowShopItem.dataVo.price_goods_sort == 6)
        {
            costMoney.text = nowShopItem.goodsVo._buyPrice.ToString();
        }
        else
        {
            costMoney.text = nowShopItem.dataVo.price.ToString();
        }
        moneyIcon.gameObject.SetActive(nowShopItem.dataVo.price_goods_sort == 6);
        honorIcon.gameObject.SetActive(nowShopItem.dataVo.price_goods_sort == 12);
        goodsName.text = nowShopItem.goodsVo._name;
        // The background sprite name is built from the item's sort id and rank, for example sort 3
        // and rank 2 give "goodsBg_3_2". A matching sprite must exist in the atlas.
        goodsBg.spriteName = "goodsBg_" + nowShopItem.goodsVo._goodsSortId + "_" + nowShopItem.goodsVo._rank;
        goodsExplain.text = string.Format(IncClass.Inter(399), nowShopItem.goodsVo._nowNum);
        goodsInfo.text = nowShopItem.goodsVo._info;
        // The quantity is reset to 1 for every opened item, and addNum then recolours the cost
        // against the current balance.
        inputNum.value = "1";
        addNum(null,true);
    }
    /// <summary>
    /// 购买道具
    /// </summary>
    void buyItem(GameObject go, bool s)
    {
        if (!s) return;
        SoundAction.PlayUISound("buttonAll");
        // The quantity is parsed as a short to match send_buy_shop.num.
        short num = short.Parse(inputNum.value);
        // When money runs short, the total cost is passed to tipBuyRmbWin; when honor runs short,
        // tipTextWin(749) is shown. In both cases the panel stays open and nothing is sent. Sorts
        // other than 6 and 12 are sent without a balance check.
        if (nowShopItem.dataVo.price_goods_sort == 6)
        {
            if (nowShopItem.goodsVo._buyPrice * num > Common.userVo.money)
            {
                IncClass.tipBuyRmbWin(nowShopItem.goodsVo._buyPrice * num);
                return;
            }
        }
        else if(nowShopItem.dataVo.price_goods_sort == 12)
        {
            if (nowShopItem.dataVo.price * num > Common.userVo.honor)
            {
                IncClass.tipTextWin(749);
                return;
            }
        }      
        // The panel closes before the request is sent. The server's reply to ShopBuyCode is not
        // handled by its own case and falls to IncClass.getResult in requestData.
        buyInfoBox.gameObject.SetActive(false);
        send_buy_shop sb = new send_buy_shop();
        sb.id = nowShopItem.dataVo.id;
        sb.num = num;
        Net.send(ShopBuyCode, sb);
    }

    /// <summary>
    /// 请求数据
    /// </summary>
    /// <param name="e"></param>
    public void requestData(ServerData e)
    {
        var HeadData = e.HeadData;
        // Net.recv decodes the body for the given protocol code. It runs outside the try, so only
        // exceptions from the handlers below are reported.
        object _sendCom = Net.recv(HeadData, e._data);
        try
        {
            switch (HeadData)
            {
                //拿到商店列表
                case ShopListInfoCode:
                    getShopList(_sendCom);
                    break;

                case ShopRefreshRmbListCode:
                    refreshShopList(_sendCom);
                    break;

                default:
                    IncClass.getResult(_sendCom);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.StackTrace);
            // Exceptions from the handlers are logged and sent to Bugly, tagged with this
            // GameObject's name, and the window stays open.
            BuglyAgent.ReportException(ex, name);
        }
    }

    /// <summary>
    /// 刷新充值列表
    /// </summary>
    /// <param name="obj"></param>
    private void refreshShopList(object obj)
    {
        recv_ref_pay_list _data = (recv_ref_pay_list)obj;
        for (int i = 0; i < _data.pay_list.Count; i++)
        {
            var v = _data.pay_list[i];
            int __payGameId = v.pay_game_id;
            // Recharge rows are matched by pay_game_id. List.Find returns null when there is no
            // match, and Unity's bool conversion on the component skips those entries, so ids not
            // built by getShopList are ignored.
            ItemShopRmbList itemShopRmbList = rmbVos.Find((ItemShopRmbList n) =>
            {
                return n.dataVo.pay_game_id == __payGameId;
            });
            if (itemShopRmbList)
            {
                itemShopRmbList.initData(v);
            }
        }
    }

    /// <summary>
    /// 获取商品列表
    /// </summary>
    /// <param name="obj"></param>
    private void getShopList(object obj)
    {
        recv_get_shop_listt _data = (recv_get_shop_listt)obj;
        myMoney.text = Common.userVo.money.ToString();
        // Each list reply rebuilds both row lists from scratch, so references from an earlier
        // reply are dropped.
        shopVos = new List<ItemShopList>();
        rmbVos = new List<ItemShopRmbList>();
        // DestroyImmediate lowers childCount at once, which lets this loop end. Destroy is
        // deferred to the end of the frame, so with it the loop would never end.
        while (shopList.transform.childCount > 0)
            GameObject.DestroyImmediate(shopList.transform.GetChild(0).gameObject);
        while (payList.transform.childCount > 0)
            GameObject.DestroyImmediate(payList.transform.GetChild(0).gameObject);
        // Rows are ordered by shop_config Order, looked up by each item's id, so grid order
        // follows config rather than the server's order.
        _data.shop_list = _data.shop_list.OrderBy((proto_shop_info n) =>
        {
            return shop_config.GetObj(n.id).Order;
        }).ToList();
        for (int i = 0; i < _data.shop_list.Count; i++)
        {
            var v = _data.shop_list[i];
            GameObject gameObject = null;
            // Items with need_rmb above 0 go to payList and are not filtered by IsShow. All other
            // items must have config.IsShow set, or they get no row.
            if (v.need_rmb > 0)//如果需要RMB，则属于钻石商品
            {
                gameObject = LoadRes.loadRes("ItemShopRmbList");
                ItemShopRmbList itemShopList2 = NGUITools.AddChild(payList.gameObject, gameObject).AddComponent<ItemShopRmbList>();
                itemShopList2.initData(v);
                this.rmbVos.Add(itemShopList2);
            }
            else
            {
                shop_config config = shop_config.GetObj(v.id);
                if (!config.IsShow)
                {
                    continue;
                }
                gameObject = LoadRes.loadRes("ItemShopList");
                ItemShopList itemShopList = NGUITools.AddChild(shopList.gameObject, gameObject).AddComponent<ItemShopList>();
                itemShopList.initData(v);
                this.shopVos.Add(itemShopList);
                // New rows get the same visibility rule as changeShopList: price_goods_sort 6 rows
                // on tab 2, and sort 12 rows on tab 3.
                itemShopList.gameObject.SetActive((Common.shopType == 2 && v.price_goods_sort == 6) || (Common.shopType == 3 && v.price_goods_sort == 12));
                // A non-zero Common.shopItemId opens the details of the matching item as soon as
                // its row is built.
                if ((Common.shopItemId > 0) && (Common.shopItemId == itemShopList.dataVo.id))
                {
                    showBuyInfo(itemShopList);
                }
            }
        }
        shopList.repositionNow = true;
        shopGridBox.ResetPosition();
        payList.repositionNow = true;
    }
    /// <summary>
    /// 关闭窗口
    /// </summary>
    public override void closeWin()
    {
        // Clearing shopItemId stops the next opening of the shop from showing this item's details
        // again.
        Common.shopItemId = 0;
        IncClass.refreshWinItem();
        Destroy(this.gameObject);        
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Clears both static references so nothing keeps pointing at the destroyed window.
        Instance = null;
        Common.NowWin = null;
    }
}
