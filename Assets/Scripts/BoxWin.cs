/*
 * A card-pack draw window with a score shop. refreshData shows the score, the free-draw countdown,
 * the pack count and the single, ten and again prices. openCard or againBt sets the draw size and
 * whether it is free. doOpenCard then either sends draw request 10900 straight away, or buys the
 * missing packs first through buyItemAndUse (request 11901 followed by 10900). The reply is
 * handled by getCardInfo, which spawns ItemBoxWinMiniBox cards that fly to the miniBox slots.
 * openMiniCard counts the flipped cards until the count equals openBoxNum, then lastMiniBox shows
 * the result buttons. The shop button requests list 10902, showBuyInfo and addNum set the
 * quantity, and buyItem sends exchange request 10903.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 宝箱弹窗
/// </summary>
public class BoxWin : BaseUI
{
    public static BoxWin Instance;                                          //Instance（实例）

    private GameObject cardBox;                                             //cardBox卡牌
    /// <summary>
    /// Target slot for the single card of a one-card draw. miniBox1 to miniBox10 are the targets
    /// for the cards of a multi-card draw, by index.
    /// </summary>
    private GameObject miniBox0;                                          //miniBox0盒子
    private GameObject miniBox1;                                            //miniBox1盒子
    private GameObject miniBox2;                                            //miniBox2盒子
    private GameObject miniBox3;                                            //miniBox3盒子
    private GameObject miniBox4;                                            //miniBox4盒子
    private GameObject miniBox5;                                            //miniBox5盒子
    private GameObject miniBox6;                                            //miniBox6盒子
    private GameObject miniBox7;                                            //miniBox7盒子
    private GameObject miniBox8;                                            //miniBox8盒子
    private GameObject miniBox9;                                            //miniBox9盒子
    private GameObject miniBox10;                                           //miniBox10盒子

    private UIButton onceBt;                                                //onceBt单次抽卡按钮
    private UILabel onePriceLab;                                            //onePriceLab单次抽卡价格
    private UIButton tenBt;                                                 //tenBt10次抽卡按钮
    private UILabel tenPriceLab;                                            //tenPriceLab10次抽卡价格
    public UILabel boxNumLab;                                               //boxNumLab卡包数量
    private UILabel countTime;                                              //countTime倒计时
    private GameObject freeTipsImg;                                         //freeTipsImg免费提示图片
    private UILabel scoreNumLab;                                            //scoreNumLab积分数量

    private UIButton pickCardBt;                                            //拿卡按钮
    private UIButton openAllBt;                                             //开启所有卡牌按钮
    private UIButton againBt;                                               //再来一次按钮
    private UIGrid labList;                                                 //再来一次的标签列表
    private UILabel againPriceLab;                                          //再来一次的价格
    private UILabel againBoxNumLab;                                         //再来一次的获取盒子数量

    private UIPanel cardShopBox;                                            //cardShopBox卡牌商店弹窗
    private UIScrollView cardShopGridBox;                                   //cardShopBox的滚动容器
    private UIGrid cardShopList;                                            //cardShopBox的宝箱物品
    private UILabel cardScore;                                              //cardScore卡包商店积分

    private UIPanel buyInfoBox;                                             //卡包商店物品购买信息
    private UILabel goodsInfo;                                              //货物信息
    private UISprite goodsImg;                                              //货物图片
    private UISprite goodsBg;                                               //货物背景
    private UILabel goodsName;                                              //货物名称
    private UIButton buyMoneyBt;                                            //以现钞购买按钮
    private UISprite moneyIcon;                                             //货币图标
    private UISprite honorIcon;                                             //荣誉图标
    private UILabel costScore;                                              //所需积分
    private UIInput inputNum;                                               //输入数量
    private UIButton addBt;                                                 //增加按钮
    private UIButton reduceBt;                                              //减少按钮

    /// <summary>
    /// Draw size, 1 or 10, set by openCard. It is used for the again price and to detect when every
    /// card has been flipped.
    /// </summary>
    private int openBoxNum = 1;        //卡包数量
    /// <summary>
    /// Cards flipped in the current draw. Reset to 0 in getCardInfo.
    /// </summary>
    private int _openNum;              //打开卡包数量

    /// <summary>
    /// True only for a single draw made while no free-draw countdown remains.
    /// </summary>
    private bool isFree;              //是否免费

    private int buyCardPrice;         //卡包的购买价格

    /// <summary>
    /// Cards spawned for the current draw. closeCardWin destroys them.
    /// </summary>
    List<ItemBoxWinMiniBox> deleteVos = new List<ItemBoxWinMiniBox>();

    /// <summary>
    /// Seconds until the next free draw. Copied from userVo.card_ref_time in refreshData and
    /// decremented locally by cardTimer.
    /// </summary>
    private int freeTimeNum;              //免费时间
    /// <summary>
    /// Set by showBuyInfo. buyItem and addNum read it, so they work only after a shop item has been
    /// shown.
    /// </summary>
    private ItemCardShopList nowShopItem;//选中的卡牌商店条目

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        scoreNumLab = transform.Find("scoreNumLab").GetComponent<UILabel>();
        countTime = transform.Find("countTime").GetComponent<UILabel>();
        freeTipsImg = transform.Find("freeTipsImg").gameObject;

        onceBt = transform.Find("onceBt").GetComponent<UIButton>();
        onePriceLab = onceBt.transform.Find("priceNumLab").GetComponent<UILabel>();
        tenBt = transform.Find("tenBt").GetComponent<UIButton>();
        tenPriceLab = tenBt.transform.Find("priceNumLab").GetComponent<UILabel>();
        boxNumLab = transform.Find("boxNumLab").GetComponent<UILabel>();

        cardBox = transform.Find("cardBox").gameObject;
        miniBox0 = cardBox.transform.Find("miniBox0").gameObject;
        miniBox1 = cardBox.transform.Find("miniBox1").gameObject;
        miniBox2 = cardBox.transform.Find("miniBox2").gameObject;
        miniBox3 = cardBox.transform.Find("miniBox3").gameObject;
        miniBox4 = cardBox.transform.Find("miniBox4").gameObject;
        miniBox5 = cardBox.transform.Find("miniBox5").gameObject;
        miniBox6 = cardBox.transform.Find("miniBox6").gameObject;
        miniBox7 = cardBox.transform.Find("miniBox7").gameObject;
        miniBox8 = cardBox.transform.Find("miniBox8").gameObject;
        miniBox9 = cardBox.transform.Find("miniBox9").gameObject;
        miniBox10 = cardBox.transform.Find("miniBox10").gameObject;
        pickCardBt = cardBox.transform.Find("pickCardBt").GetComponent<UIButton>();
        openAllBt = cardBox.transform.Find("openAllBt").GetComponent<UIButton>();
        againBt = cardBox.transform.Find("againBt").GetComponent<UIButton>();
        labList = againBt.transform.Find("labList").GetComponent<UIGrid>(); ;
        againPriceLab = labList.transform.Find("priceNumLab").GetComponent<UILabel>();
        againBoxNumLab = labList.transform.Find("boxNumLab").GetComponent<UILabel>();



        cardShopBox = transform.Find("cardShopBox").GetComponent<UIPanel>();
        cardShopGridBox = cardShopBox.transform.Find("cardShopListBox/cardShopGridBox").GetComponent<UIScrollView>();
        cardShopList = cardShopGridBox.transform.Find("cardShopList").GetComponent<UIGrid>();
        buyInfoBox = cardShopBox.transform.Find("buyInfoBox").GetComponent<UIPanel>();
        cardScore = cardShopBox.transform.Find("cardScore").GetComponent<UILabel>();
        goodsImg = buyInfoBox.transform.Find("goodsImg").GetComponent<UISprite>();
        goodsBg = buyInfoBox.transform.Find("goodsBg").GetComponent<UISprite>();
        goodsName = buyInfoBox.transform.Find("goodsName").GetComponent<UILabel>();
        goodsInfo = buyInfoBox.transform.Find("goodsInfo").GetComponent<UILabel>();
        costScore = buyInfoBox.transform.Find("costScore").GetComponent<UILabel>();
        inputNum = buyInfoBox.transform.Find("inputNum").GetComponent<UIInput>();
        addBt = buyInfoBox.transform.Find("addBt").GetComponent<UIButton>();
        reduceBt = buyInfoBox.transform.Find("reduceBt").GetComponent<UIButton>();
    }

    public override void Start()
    {
        base.Start();
        UIEventListener.Get(transform.Find("cardShopBt").gameObject).onClick = showCardShopBox;
        // The close handlers are wired to onPress and act only on press-down (s true).
        UIEventListener.Get(cardShopBox.transform.Find("closeBt").gameObject).onPress = hideCardShopBox;
        UIEventListener.Get(buyInfoBox.transform.Find("buyBt").gameObject).onClick = buyItem;
        UIEventListener.Get(buyInfoBox.transform.Find("clickBox").gameObject).onPress = hideBuyInfoBox;

        UIEventListener.Get(onceBt.gameObject).onClick = openCard;
        // Both draw buttons share openCard, which tells them apart by GameObject name.
        UIEventListener.Get(tenBt.gameObject).onClick = openCard;

        UIEventListener.Get(pickCardBt.gameObject).onClick = closeCardWin;
        UIEventListener.Get(openAllBt.gameObject).onClick = openAllCard;
        // The again button passes its own GameObject, which doOpenCard treats as a paid draw.
        UIEventListener.Get(againBt.gameObject).onClick = doOpenCard;
        UIEventListener.Get(addBt.gameObject).onPress = addNum;
        // Add and reduce share addNum, which increments only when the sender is named "addBt".
        UIEventListener.Get(reduceBt.gameObject).onPress = addNum;

        pickCardBt.gameObject.SetActive(false);
        openAllBt.gameObject.SetActive(false);
        againBt.gameObject.SetActive(false);

        cardBox.gameObject.SetActive(false);
        cardShopBox.gameObject.SetActive(false);
        buyInfoBox.gameObject.SetActive(false);

        // Called after every panel has been hidden, so the window opens on the price view.
        refreshData();
    }

    private void hideBuyInfoBox(GameObject go, bool s)
    {
        if (!s) return;
        SoundAction.PlayUISound("buttonAll");
        buyInfoBox.gameObject.SetActive(false);
    }

    private void hideCardShopBox(GameObject go, bool s)
    {
        if (!s) return;
        SoundAction.PlayUISound("buttonAll");
        cardShopBox.gameObject.SetActive(false);
    }

    private void buyItem(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // short.Parse throws on empty or non-numeric input.
        short num = short.Parse(inputNum.value);
        // A price of 0 skips the check. Example: price 50, quantity 3 and score 120 give 150 >
        // 120, so tip 641 is shown and nothing is sent.
        if (nowShopItem._needScore > 0 && nowShopItem._needScore * num > Common.userVo.score)
        {
            IncClass.tipTextWin(641);
            return;
        }
        send_convert_goods vo = new send_convert_goods();
        vo.id = nowShopItem._id;
        vo.num = num;
        // No case handles 10903, so its reply goes to IncClass.getResult in requestData.
        Net.send(10903, vo);
        buyInfoBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示卡牌展示窗口
    /// </summary>
    private void showCardShopBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Sent with no body. The panel appears only when the reply reaches getCardShopList.
        Net.send(10902);
    }

    /// <summary>
    /// 刷新显示数据
    /// </summary>
    public void refreshData()
    {
        scoreNumLab.text = Common.userVo.score.ToString();

        // Each call resets the local countdown from user data.
        freeTimeNum = Common.userVo.card_ref_time;
        boxNumLab.text = IncClass.getCardNum().ToString();
        cardScore.text = Common.userVo.score.ToString();

        freeTipsImg.gameObject.SetActive(freeTimeNum <= 0);
        countTime.gameObject.SetActive(freeTimeNum > 0);
        if (freeTimeNum > 0)
        {
            countTime.gameObject.SetActive(true);
            // The IsInvoking check stops a second repeating timer from starting. Once started,
            // cardTimer keeps running and hides the label at 0.
            if (!IsInvoking("cardTimer"))
                InvokeRepeating("cardTimer", 0, 1f);
        }

        // The price of goods (2, 1) is used for every price label below.
        buyCardPrice = IncClass.getGoodsVo(2, 1)._buyPrice;
        // The single price is shown only while the countdown runs and no packs are owned.
        onePriceLab.gameObject.SetActive(freeTimeNum > 0 && !(IncClass.getCardNum() > 0));
        onePriceLab.text = buyCardPrice.ToString();
        onePriceLab.color = Common.userVo.money < buyCardPrice ? ColorType.RedColor : ColorType.NoColor;
        tenPriceLab.gameObject.SetActive(IncClass.getCardNum() < 10);
        // The ten-draw price counts only the missing packs. Price 100 with 3 packs owned gives
        // 700. The label is hidden once 10 or more are owned.
        tenPriceLab.text = (buyCardPrice * (10 - IncClass.getCardNum())).ToString();
        // The price turns red when money is below the total.
        tenPriceLab.color = Common.userVo.money < buyCardPrice * (10 - IncClass.getCardNum()) ? ColorType.RedColor : ColorType.NoColor;
        againBoxNumLab.gameObject.SetActive(IncClass.getCardNum() > 0);
        againBoxNumLab.text = IncClass.getCardNum().ToString();

        // The again price uses openBoxNum from the last draw. Price 100, openBoxNum 10 and 4 owned
        // give 600.
        againPriceLab.gameObject.SetActive(IncClass.getCardNum() < openBoxNum);
        againPriceLab.text = (buyCardPrice * (openBoxNum - IncClass.getCardNum())).ToString();
        againPriceLab.color = Common.userVo.money < buyCardPrice * (openBoxNum - IncClass.getCardNum()) ? ColorType.RedColor : ColorType.NoColor;

        // The labels inside were just shown or hidden, so the grid is laid out again.
        labList.repositionNow = true;
    }

    //计算时间
    private void cardTimer()
    {
        if (freeTimeNum > 0)
        {
            countTime.gameObject.SetActive(true);
            // Post-decrement shows the current value and then lowers it, so 5 is shown and the
            // field becomes 4. The format string comes from IncClass.Inter(1620).
            countTime.text = string.Format(IncClass.Inter(1620), IncClass.secondToTime(freeTimeNum--));
        }
        else
        {
            countTime.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭卡牌窗口
    /// </summary>
    private void closeCardWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // The sender is not used. getCardInfo calls this with null.
        for (int i = 0; i < deleteVos.Count; i++)
        {
            ItemBoxWinMiniBox thisVo = deleteVos[i];
            // The null check skips entries whose objects Unity has already destroyed.
            if (thisVo != null) Destroy(thisVo.gameObject);
        }
        deleteVos.Clear();
        cardBox.gameObject.SetActive(false);
        openAllBt.gameObject.SetActive(false);
        pickCardBt.gameObject.SetActive(false);
        againBt.gameObject.SetActive(false);
    }

    /// <summary>
    /// 打开全部卡牌
    /// </summary>
    private void openAllCard(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        for (int i = 0; i < deleteVos.Count; i++)
        {
            ItemBoxWinMiniBox thisVo = deleteVos[i];
            // Every spawned card is passed to openMiniCard as pressed. Cards that fail its
            // openEffectImg check are not counted again.
            openMiniCard(thisVo.gameObject, true);
        }
        // Called whatever the flip count is, so the result buttons appear even if fewer cards than
        // openBoxNum arrived.
        lastMiniBox();
    }

    /// <summary>
    /// 打开卡牌
    /// </summary>
    private void openCard(GameObject go)
    {
        if (go.name == onceBt.name)
        {
            openBoxNum = 1;
            // A single draw is free only when the countdown has reached 0.
            if (freeTimeNum > 0) isFree = false;
            else isFree = true;
        }
        else if (go.name == tenBt.name)
        {
            openBoxNum = 10;
            isFree = false;
        }
        // Passes null so the isFree value chosen above is kept.
        doOpenCard(null);
    }

    /// <summary>
    /// 再来一次
    /// </summary>
    private void doOpenCard(GameObject go)
    {
        // A non-null sender means the again button, and that draw is always paid.
        if (go != null)
        {
            isFree = false;
        }
        // Example: openBoxNum 10 with 4 packs owned and not free takes the buy path for the 6
        // missing packs.
        if (IncClass.getCardNum() < openBoxNum && isFree == false) //显示购买
        {
            Goods vo = IncClass.getGoodsVo(2, 1);
            // Looks up the shop entry priced in goods sort 6 for pack goods (2, 1). If none is
            // found, nothing is bought or drawn.
            shop_config temp1Vo = shop_config.GetList(false).Find(n => n.PriceGoodsSortId == 6 && n.GoodsSortId == vo._goodsSortId && n.GoodsId == vo._goodsId);
            if (temp1Vo != null)
            {
                // A per-user PlayerPrefs flag. The default 0 shows the confirmation, and the same
                // key is passed to confirmWin.
                if (PlayerPrefs.GetInt("IsNoTipBuyCardBox_" + Common.userId) == 0)
                {
                    string tips = string.Format(IncClass.Inter(1584), vo._name, vo._buyPrice * (openBoxNum - IncClass.getCardNum()));
                    IncClass.confirmWin(tips, buyItemAndUse, "IsNoTipBuyCardBox_" + Common.userId, temp1Vo);
                }
                else
                {
                    buyItemAndUse(temp1Vo);
                }
            }
            // Returns in every buy case. In the buy path the draw request is sent from
            // buyItemAndUse.
            return;
        }

        //抽卡
        send_lottery_prize vo1 = new send_lottery_prize();
        vo1.is_free = isFree;
        vo1.num = openBoxNum;
        // The again button stays disabled until getCardInfo re-enables it, so repeated clicks
        // cannot queue extra draws.
        againBt.isEnabled = false;
        Net.send(10900, vo1);
    }

    /// <summary>
    /// 购买并且使用
    /// </summary>
    private void buyItemAndUse(object obj)
    {
        shop_config temp1Vo = (shop_config)obj;
        Goods vo = IncClass.getGoodsVo(temp1Vo.GoodsSortId, temp1Vo.GoodsId);

        // Money is compared with the price of one pack, not with the total.
        if (Common.userVo.money < vo._buyPrice)
        {
            IncClass.tipBuyRmbWin(vo._buyPrice);
            return;
        }

        send_buy_shop temp = new send_buy_shop();
        temp.id = temp1Vo.Id;
        // Buys only the missing packs, cast to short.
        temp.num = (short)(openBoxNum - IncClass.getCardNum());
        Net.send(11901, temp);

        //抽卡
        send_lottery_prize vo1 = new send_lottery_prize();
        vo1.is_free = isFree;
        vo1.num = openBoxNum;
        // The draw is sent in the same call right after the purchase, without waiting for the
        // purchase reply.
        Net.send(10900, vo1);

        againBt.isEnabled = false;
    }

    public void requestData(ServerData e)
    {
        ushort CmdId = e.HeadData;
        object vo = Net.recv(CmdId, e._data);

        try
        {
            switch (CmdId)
            {
                case 10900:                                   //抽到物品
                    // 10900 carries the drawn goods.
                    getCardInfo(vo);
                    break;
                case 10901:                             //关闭卡包
                    // 10901 only hides the card area.
                    closeCardBox();
                    break;
                case 10902:
                    // 10902 carries the score-shop list.
                    getCardShopList(vo);
                    break;
                default:
                    // Any other id goes to IncClass.getResult, including replies to 10903 and
                    // 11901.
                    IncClass.getResult(vo);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, name); //bugly
        }
    }

    /// <summary>
    /// 获取积分商店物品列表
    /// </summary>
    private void getCardShopList(object obj)
    {
        recv_get_score_goos_list vo = (recv_get_score_goos_list)obj;
        // The shop panel is shown only when this reply arrives.
        cardShopBox.gameObject.SetActive(true);

        // DestroyImmediate makes childCount drop at once, so the loop ends.
        while (cardShopList.transform.childCount > 0)
            DestroyImmediate(cardShopList.transform.GetChild(0).gameObject);
        // The prefab is loaded once per reply and instantiated for each entry.
        GameObject itemCardShop = LoadRes.loadRes("ItemCardShopList");
        for (int i = 0; i < vo.shop_list.Count; i++)
        {
            var itemVo = vo.shop_list[i];
            var id = itemVo.id;
            var needScore = itemVo.price;
            var item = NGUITools.AddChild(cardShopList.gameObject, itemCardShop).AddComponent<ItemCardShopList>();
            item._id = id;
            // The entry's price is its required score, and buyItem and addNum read it.
            item._needScore = needScore;
            item._shopInfo = itemVo;
        }

        cardShopList.repositionNow = true;
        cardShopGridBox.Scroll(0.001f);
    }

    /// <summary>
    /// 关闭开卡片包
    /// </summary>
    private void closeCardBox()
    {
        cardBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// 获取奖品信息
    /// </summary>
    private void getCardInfo(object obj)
    {
        recv_lottery_prize vo = (recv_lottery_prize)obj;
        SoundAction.PlayUISound("openCardBox");
        // Clears the previous draw's cards and result buttons before the new cards are spawned.
        closeCardWin(null);
        // Re-enables the again button that doOpenCard and buyItemAndUse disabled.
        againBt.isEnabled = true;
        cardBox.gameObject.SetActive(true);
        openAllBt.gameObject.SetActive(true);
        boxNumLab.text = IncClass.getCardNum().ToString();
        // Resets the flip count for this draw.
        _openNum = 0;
        GameObject itemMiniBox = LoadRes.loadRes("ItemBoxWinMiniBox");
        for (int i = 0; i < vo.goods_list.Count; i++)
        {
            proto_goods_info vos = vo.goods_list[i];
            ItemBoxWinMiniBox item = NGUITools.AddChild(cardBox.gameObject, itemMiniBox).AddComponent<ItemBoxWinMiniBox>();
            // Pressing a card flips it through openMiniCard.
            UIEventListener.Get(item.gameObject).onPress = openMiniCard;
            GameObject itemClickBox;
            // A one-card draw uses miniBox0. Otherwise index i goes to miniBox(i+1), so i 3 goes
            // to miniBox4, and index 9 and above all go to miniBox10.
            if (vo.goods_list.Count == 1) itemClickBox = miniBox0;
            else if (i == 0) itemClickBox = miniBox1;
            else if (i == 1) itemClickBox = miniBox2;
            else if (i == 2) itemClickBox = miniBox3;
            else if (i == 3) itemClickBox = miniBox4;
            else if (i == 4) itemClickBox = miniBox5;
            else if (i == 5) itemClickBox = miniBox6;
            else if (i == 6) itemClickBox = miniBox7;
            else if (i == 7) itemClickBox = miniBox8;
            else if (i == 8) itemClickBox = miniBox9;
            else itemClickBox = miniBox10;
            item.gameObject.SetActive(true);
            // Each card starts at the card area's position, and iTween moves it to its slot in 0.5
            // s.
            item.transform.position = cardBox.transform.position;
            item.initData(vos);
            iTween.MoveTo(item.gameObject, iTween.Hash("x", itemClickBox.transform.position.x, "y", itemClickBox.transform.position.y, "time", 0.5f));
            deleteVos.Add(item);
            if (vo.goods_list.Count == 1) //单次抽取
            {
                // A one-card draw is flipped automatically.
                openMiniCard(item.gameObject, true);
            }
        }
    }

    private void openMiniCard(GameObject go, bool s)
    {
        // Acts only on press-down.
        if (!s) return;
        var item = go.GetComponentInParent<ItemBoxWinMiniBox>();
        // Only cards whose openEffectImg is playing go on. Others return without sound or
        // counting.
        if (!item.openEffectImg.isPlaying) return;
        SoundAction.PlayUISound("OpenCard");
        _openNum++;
        ItemBoxWinMiniBox vo = go.GetComponentInParent<ItemBoxWinMiniBox>();
        vo.openCard();
        // Goods of sort 11 also open the new-item window.
        if (vo.goodsVo._goodsSortId == 11)
        {
            IncClass.showNewItemWin(vo.goodsVo._name, vo.goodsVo._bigPic, vo.goodsVo._lv);
        }
        // The rank 4 and rank 5 lights apply only when the material sort is not 1.
        if (vo.goodsVo._materialSortId != 1)
        {
            if (vo.goodsVo._rank == 4)
            {
                vo.cardLight.gameObject.SetActive(true);
                vo.cardLight.spriteName = "LightImg2";
                SoundAction.PlayUISound("cardLightSound");
            }
            else if (vo.goodsVo._rank == 5)
            {
                vo.cardLight.gameObject.SetActive(true);
                vo.cardLight.spriteName = "LightImg3";
                SoundAction.PlayUISound("cardLightSound");
            }
        }

        // For a ten-card draw, the tenth counted flip shows the result buttons.
        if (_openNum == openBoxNum)
        {
            lastMiniBox();
        }
    }

    private void lastMiniBox()
    {
        openAllBt.gameObject.SetActive(false);
        pickCardBt.gameObject.SetActive(true);
        againBt.gameObject.SetActive(true);
        // The again label uses text 1622 for one card and 1623 otherwise.
        againBt.transform.Find("btLab").GetComponent<UILabel>().text = (openBoxNum == 1) ? IncClass.Inter(1622) : IncClass.Inter(1623);
        // Refreshes so the again price reflects the packs now owned.
        refreshData();
    }

    /// <summary>
    /// 显示物品详情
    /// </summary>
    public void showBuyInfo(ItemCardShopList __item)
    {
        nowShopItem = __item;
        buyInfoBox.gameObject.SetActive(true);
        goodsImg.spriteName = nowShopItem._pic;
        // Sizes the sprite to its atlas dimensions.
        goodsImg.width = goodsImg.GetAtlasSprite().width;
        goodsImg.height = goodsImg.GetAtlasSprite().height;
        costScore.text = nowShopItem._needScore + "/" + Common.userVo.score;
        goodsName.text = nowShopItem._name;
        goodsBg.spriteName = nowShopItem.itemGoods.goodsVo._goodsBg;
        goodsInfo.text = nowShopItem._info;
        inputNum.defaultText = "0";
        // Set to 0 so that the addNum call below raises it to 1 and updates the cost text.
        inputNum.value = "0";
        addNum(addBt.gameObject, true);

    }

    /// <summary>
    /// 增减数值
    /// </summary>
    private void addNum(GameObject go, bool s)
    {
        if (!s) return;
        // int.Parse throws on non-numeric input.
        int num = int.Parse(inputNum.value);
        if (go.name == "addBt")
        {
            num++;
        }
        else
        {
            num--;
        }
        // The quantity is clamped to at least 1. There is no upper bound.
        if (num < 1) num = 1;
        if (nowShopItem._needScore > 0)
        {
            if (nowShopItem._needScore * num > Common.userVo.score)
            {
                // NGUI colour tags make the cost red. Example: price 50, quantity 3 and score 120
                // show [FF2525]150[-]/120.
                costScore.text = "[FF2525]" + nowShopItem._needScore * num + "[-]/" + Common.userVo.score;
            }
            else
            {
                costScore.text = (nowShopItem._needScore * num).ToString() + "/" + Common.userVo.score;
            }
        }
        // The adjusted quantity is written back for buyItem to parse.
        inputNum.value = num.ToString();
    }

    /// <summary>
    /// 确定是否购买
    /// </summary>
    private void confirmBuyBoxItem(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        Goods vo = IncClass.getGoodsVo(2, 1);
        // Hands pack goods (2, 1) to IncClass.checkBuyItem, with buyBoxItem as the callback.
        IncClass.checkBuyItem(vo, buyBoxItem, string.Empty);
    }

    /// <summary>
    /// 购买卡包
    /// </summary>
    private void buyBoxItem(object obj)
    {
        shop_config temp1Vo = (shop_config)obj;
        Goods vo = IncClass.getGoodsVo(temp1Vo.GoodsSortId, temp1Vo.GoodsId);

        if (Common.userVo.money < vo._buyPrice)
        {
            IncClass.tipBuyRmbWin(vo._buyPrice);
            return;
        }

        send_buy_shop temp = new send_buy_shop();
        temp.id = temp1Vo.Id;
        // Buys exactly one pack and sends no draw request.
        temp.num = (short)1;
        Net.send(11901, temp);
    }

    public override void closeWin()
    {
        base.closeWin();
        // Runs after the base close, so window items are refreshed once this window is gone.
        IncClass.refreshWinItem();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        // Also clears Common.NowWin.
        Common.NowWin = null;
    }
}
