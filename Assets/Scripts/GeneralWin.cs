/*
 * Shows one hero's card and lets the player raise the hero's friendly value with gifts or recruit
 * the hero. Start sends protocol 13900 with Common.userGeneralId, and requestData routes the reply
 * to getHeroInfo. getHeroInfo fills the name, picture, skill icon, three stat labels and friendly
 * bar, and stores the hero id and friendly value that later requests reuse. The gift panel lists
 * hero gift items in three slots: a slot with stock sends protocol 13902 directly, while an empty
 * one opens a buy prompt whose callback buys the item and then sends it. The 13902 reply updates
 * the bar, shows the gain and reloads the gift counts.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GeneralWin : MonoBehaviour
{
    private UISprite heroImg;
    private UILabel heroName;
    private UILabel heroSkill;
    private UILabel heroQuality1;
    private UILabel heroQuality2;
    private UILabel heroQuality3;
    private UISprite friendlyPro;
    private UILabel friendlyNum;
    private UISprite skillPic;
    private UISprite skillBg;
    private UIButton employBt;
    /// <summary>
    /// Gain popup, enabled again on each friendly update. friendlyAddNum holds the amount gained.
    /// </summary>
    private UISprite friendlyAddEffect;
    private UILabel friendlyAddNum;
    private GameObject giftBox;
    /// <summary>
    /// Three gift slots. getGiftList fills them from the hero gift item list, and sendGift maps
    /// each send or buy button to one of them by name.
    /// </summary>
    private ItemGoods itemGoods1;
    private ItemGoods itemGoods2;
    private ItemGoods itemGoods3;
    private UIButton sendGiftBt1;
    private UIButton sendGiftBt2;
    private UIButton sendGiftBt3;
    private UIButton buyGiftBt1;
    private UIButton buyGiftBt2;
    private UIButton buyGiftBt3;

    /// <summary>
    /// 界面唯一对象
    /// </summary>
    public static GeneralWin Instance;

    /// <summary>
    /// Hero id from the last 13900 reply; employHero, sendGift and buyItemAndUse send it.
    /// </summary>
    private int _heroId;
    /// <summary>
    /// Goods id picked in sendGift, kept so buyItemAndUse can name the item once the buy prompt
    /// calls back.
    /// </summary>
    private int _goodsId;
    /// <summary>
    /// Current friendly value. The bar fill is this value divided by 100, so 40 fills 0.4, and
    /// employHero needs at least 100.
    /// </summary>
    private int _nowFriendlyNum;
    /// <summary>
    /// 加载启动函数。
    /// </summary>
    void Awake()
    {
        Instance = this;
        heroImg = transform.Find("heroImg").GetComponent<UISprite>();
        heroName = transform.Find("heroName").GetComponent<UILabel>();
        heroSkill = transform.Find("heroSkill").GetComponent<UILabel>();
        heroQuality1 = transform.Find("heroQuality1").GetComponent<UILabel>();
        heroQuality2 = transform.Find("heroQuality2").GetComponent<UILabel>();
        heroQuality3 = transform.Find("heroQuality3").GetComponent<UILabel>();
        friendlyPro = transform.Find("friendlyPro").GetComponent<UISprite>();
        friendlyNum = transform.Find("friendlyNum").GetComponent<UILabel>();
        employBt = transform.Find("employBt").GetComponent<UIButton>();
        skillPic = transform.Find("skillPic").GetComponent<UISprite>();
        skillBg = skillPic.transform.Find("skillBg").GetComponent<UISprite>();
        // getHeroInfo writes the skill's id into this ItemData.
        skillPic.gameObject.AddComponent<ItemData>();
        friendlyAddEffect = transform.Find("friendlyAddEffect").GetComponent<UISprite>();
        friendlyAddNum = friendlyAddEffect.transform.Find("friendlyAddNum").GetComponent<UILabel>();

        giftBox = transform.Find("giftBox").gameObject;
        itemGoods1 = giftBox.transform.Find("itemGoods1").gameObject.AddComponent<ItemGoods>();
        itemGoods2 = giftBox.transform.Find("itemGoods2").gameObject.AddComponent<ItemGoods>();
        itemGoods3 = giftBox.transform.Find("itemGoods3").gameObject.AddComponent<ItemGoods>();
        sendGiftBt1 = giftBox.transform.Find("sendGiftBt1").GetComponent<UIButton>();
        sendGiftBt2 = giftBox.transform.Find("sendGiftBt2").GetComponent<UIButton>();
        sendGiftBt3 = giftBox.transform.Find("sendGiftBt3").GetComponent<UIButton>();
        buyGiftBt1 = giftBox.transform.Find("buyGiftBt1").GetComponent<UIButton>();
        buyGiftBt2 = giftBox.transform.Find("buyGiftBt2").GetComponent<UIButton>();
        buyGiftBt3 = giftBox.transform.Find("buyGiftBt3").GetComponent<UIButton>();
    }

    // Use this for initialization  
    void Start()
    {

        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
        UIEventListener.Get(transform.Find("sendGiftBt").gameObject).onClick = showGiftBox;
        UIEventListener.Get(giftBox.transform.Find("closeBt").gameObject).onClick = hideGiftBox;
        UIEventListener.Get(giftBox.transform.Find("clickBox").gameObject).onClick = hideGiftBox;
        UIEventListener.Get(sendGiftBt1.gameObject).onClick = sendGift;
        UIEventListener.Get(sendGiftBt2.gameObject).onClick = sendGift;
        UIEventListener.Get(sendGiftBt3.gameObject).onClick = sendGift;
        // All six send and buy buttons share one handler. sendGift tells the slots apart by object
        // name and uses the stock to decide whether to buy first.
        UIEventListener.Get(buyGiftBt1.gameObject).onClick = sendGift;
        UIEventListener.Get(buyGiftBt2.gameObject).onClick = sendGift;
        UIEventListener.Get(buyGiftBt3.gameObject).onClick = sendGift;

        UIEventListener.Get(employBt.gameObject).onClick = employHero;
        UIEventListener.Get(skillPic.gameObject).onPress = IncClass.desTipWin;
        // Starts with an empty bar and with the gain popup and gift panel hidden.
        friendlyPro.fillAmount = 0;
        friendlyAddEffect.gameObject.SetActive(false);
        giftBox.gameObject.SetActive(false);

        send_get_hero_famous_info _reqData = new send_get_hero_famous_info();
        _reqData.hero_id = Common.userGeneralId;
        // The requested hero id is reset to 0 right after sending, so it serves this one request
        // only.
        Net.send((ushort)13900, _reqData);
        Common.userGeneralId = 0;
    }
    /// <summary>
    /// 服务器返回数据后刷新界面
    /// </summary>
    public void refreshData()
    {
        // Refreshes only while the gift panel is visible, so a gift reply does not reopen a closed
        // panel; getGiftList itself activates the panel.
        if (giftBox.activeInHierarchy)
        {
            //显示礼包赠送界面
            getGiftList();
        }
    }
    /// <summary>
    /// 显示礼包赠送界面
    /// </summary>
    /// <param name="go"></param>
    private void showGiftBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        getGiftList();
    }

    /// <summary>
    /// 隐藏礼包赠送界面
    /// </summary>
    /// <param name="go"></param>
    private void hideGiftBox(GameObject go)
    {
        giftBox.gameObject.SetActive(false);
    }
    /// <summary>
    /// 招募武将
    /// </summary>
    /// <param name="go"></param>
    private void employHero(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Recruiting needs a friendly value of at least 100. Below that, a tip is shown and
        // nothing is sent.
        if (_nowFriendlyNum < 100)
        {
            IncClass.tipTextWin(596);
            return;
        }
        send_recruito_famous reqData = new send_recruito_famous();
        reqData.hero_id = _heroId;
        Net.send((ushort)13901, reqData);
    }
    /// <summary>
    /// 赠送礼物
    /// </summary>
    /// <param name="go"></param>
    void sendGift(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        ItemGoods itemGoods = null;
        // The comparison is by object name, so a slot's send button and buy button both select
        // that slot's goods.
        if (go.name == sendGiftBt1.name || go.name == buyGiftBt1.name)
        {
            itemGoods = itemGoods1;
        }
        else if (go.name == sendGiftBt2.name || go.name == buyGiftBt2.name)
        {
            itemGoods = itemGoods2;
        }
        else if (go.name == sendGiftBt3.name || go.name == buyGiftBt3.name)
        {
            itemGoods = itemGoods3;
        }
        // Stored before the stock check so that buyItemAndUse, called later by the buy prompt,
        // knows which item to give.
        _goodsId = itemGoods.goodsVo._goodsId;
        // With zero in stock, the buy prompt opens with buyItemAndUse as its callback instead of
        // the gift being sent.
        if (itemGoods.goodsVo._nowNum == 0)
        {
            IncClass.checkBuyItem(itemGoods.goodsVo, buyItemAndUse, string.Empty);
            return;
        }
        send_hero_famous_lib_send_item reqData = new send_hero_famous_lib_send_item();
        reqData.hero_id = _heroId;
        reqData.item_id = itemGoods.goodsVo._goodsId;
        Net.send((ushort)13902, reqData);
    }
    /// <summary>
    /// 购买并使用
    /// </summary>
    /// <param name="obj"></param>
    void buyItemAndUse(object obj)
    {
        // The callback receives the shop entry; the price comes from the goods record looked up by
        // its sort id and goods id.
        shop_config shopVo = (shop_config)obj;
        Goods _shopVo = IncClass.getGoodsVo(shopVo.GoodsSortId, shopVo.GoodsId);
        // If the player's money is below the price, a top-up prompt with that price is shown and
        // nothing is sent.
        if (Common.userVo.money < _shopVo._buyPrice)
        {
            IncClass.tipBuyRmbWin(_shopVo._buyPrice);
            return;
        }
        //购买礼物
        send_buy_shop msg = new send_buy_shop();
        msg.id = shopVo.Id;
        msg.num = 1;
        // The purchase of one item is sent first and the gift request right after it, using the
        // _goodsId stored by sendGift.
        Net.send((ushort)11901, msg);

        send_hero_famous_lib_send_item reqData = new send_hero_famous_lib_send_item();
        reqData.hero_id = _heroId;
        reqData.item_id = _goodsId;
        Net.send((ushort)13902, reqData);


    }
    /// <summary>
    /// 服务器协议请求数据。
    /// </summary>
    public void requestData(ServerData SD)
    {
        ushort protocol = SD.HeadData;
        // Decoding runs before the try block, so only the handler calls below are covered by the
        // catch, which logs and reports the exception.
        object obj = Net.recv(protocol, SD._data);
        try
        {
            switch (protocol)
            {
                case 13900:
                    getHeroInfo(obj);
                    break;
                case 13902:
                    getGiftBack(obj);
                    break;
                default:
                    // Every other protocol goes to the shared result handler.
                    IncClass.getResult(obj);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            BuglyAgent.ReportException(ex, this.name);
        }
    }

    /// <summary>
    /// 赠送好感度物品后
    /// </summary>
    /// <param name="obj"></param>
    void getGiftBack(object obj)
    {
        recv_hero_famous_lib_send_item _data = (recv_hero_famous_lib_send_item)obj;
        // Nothing changes unless getBackResult accepts the result code.
        if (IncClass.getBackResult(_data.result))
        {
            // good_num becomes the new friendly value that replaces _nowFriendlyNum.
            int giftNum = _data.good_num;
            SoundAction.PlayUISound("sound_addfriendly");
            // Reloads the gift counts while the panel is open, so a slot whose stock ran out
            // switches from send to buy.
            refreshData();

            int oldFriendlyNum = _nowFriendlyNum;
            _nowFriendlyNum = giftNum;
            // For example, a value of 46 fills the bar to 0.46.
            friendlyPro.fillAmount = (float)_nowFriendlyNum / 100;
            friendlyNum.text = _nowFriendlyNum.ToString();

            // Disabling before enabling makes the popup go through activation again even if it was
            // already showing.
            friendlyAddEffect.gameObject.SetActive(false);
            friendlyAddEffect.gameObject.SetActive(true);
            // The shown gain is the difference, so going from 40 to 46 shows 6. When the previous
            // value was 0, the label is set to 2.
            if (oldFriendlyNum == 0)
            {
                friendlyAddNum.text = "2";
            }
            else
            {
                friendlyAddNum.text = (_nowFriendlyNum - oldFriendlyNum).ToString();
            }
        }
    }

    /// <summary>
    /// 获取武将信息
    /// </summary>
    void getHeroInfo(object obj)
    {
        // Each hero reply replaces the hero and friendly value shown.
        recv_get_hero_famous_info _data = (recv_get_hero_famous_info)obj;
        SoundAction.PlayUISound("sound_addfriendly");
        _heroId = _data.hero_info.hero_id;

        heroName.text = _data.hero_info.hero_name;

        heroImg.spriteName = _data.hero_info.hero_pic;

        // The skill icon appears only when the hero has at least one passive skill, and only the
        // first one is shown.
        skillPic.gameObject.SetActive(_data.hero_info.passive_skill_list.Count > 0);
        if (_data.hero_info.passive_skill_list.Count > 0)
        {
            int skillId = _data.hero_info.passive_skill_list[0].skill_id;
            // Skill 12 gives ItemData id 80012 and sprite Skill_12, and the frame sprite comes
            // from the hero rank.
            skillPic.GetComponent<ItemData>().id = 80000 + skillId;
            skillPic.spriteName = "Skill_" + skillId;
            skillBg.spriteName = "SkillRank" + _data.hero_info.hero_rank;
        }
        // The previous value is kept for the gain popup; it is 0 on this window's first reply.
        int oldFriendlyNum = _nowFriendlyNum;
        _nowFriendlyNum = _data.hero_info.good_num;
        friendlyNum.text = _nowFriendlyNum.ToString();
        friendlyPro.fillAmount = (float)_nowFriendlyNum / 100;

        friendlyAddEffect.gameObject.SetActive(false);
        // The gain popup is shown only while an EmployHeroWin instance exists; otherwise it stays
        // hidden.
        if (EmployHeroWin.Instance)
        {
            friendlyAddEffect.gameObject.SetActive(true);
            if (oldFriendlyNum == 0)
            {
                friendlyAddNum.text = "2";
            }
            else
            {
                friendlyAddNum.text = (_nowFriendlyNum - oldFriendlyNum).ToString();
            }
        }
        heroQuality1.text = _data.hero_info.hero_catain.ToString();
        heroQuality2.text = _data.hero_info.hero_control.ToString();
        heroQuality3.text = _data.hero_info.hero_perceive.ToString();
        heroSkill.text = IncClass.getRigTypeName(_data.hero_info.rig_type_id);

    }
    /// <summary>
    /// 获取礼品列表
    /// </summary>
    void getGiftList()
    {
        // Lists every item whose sort is HeroGift. Index 0 and index 1 fill the first two slots,
        // and every later index writes into the third slot.
        List<item_config> giftList = item_config.GetList(false).FindAll(n => n.Item_Sort_Id == ItemSort.HeroGift);
        giftBox.gameObject.SetActive(true);
        for (int i = 0; i < giftList.Count; i++)
        {
            Goods _goodsVo = IncClass.getGoodsVo(GoodsSort.Item, giftList[i].Id);
            ItemGoods itemGood = null;
            UILabel goodsName = null;
            UILabel info = null;
            if (i == 0)
            {
                itemGood = itemGoods1;
                goodsName = giftBox.transform.Find("goodsNameLab1").GetComponent<UILabel>();
                info = giftBox.transform.Find("infoLab1").GetComponent<UILabel>();
                // The slot shows its send button when the player owns the item, and its buy button
                // with the price when the count is zero.
                sendGiftBt1.gameObject.SetActive(_goodsVo._nowNum > 0);
                buyGiftBt1.gameObject.SetActive(_goodsVo._nowNum == 0);
                buyGiftBt1.transform.Find("saleNumLab").GetComponent<UILabel>().text = _goodsVo._buyPrice.ToString();
            }
            else if (i == 1)
            {
                itemGood = itemGoods2;
                goodsName = giftBox.transform.Find("goodsNameLab2").GetComponent<UILabel>();
                info = giftBox.transform.Find("infoLab2").GetComponent<UILabel>();
                sendGiftBt2.gameObject.SetActive(_goodsVo._nowNum > 0);
                buyGiftBt2.gameObject.SetActive(_goodsVo._nowNum == 0);
                buyGiftBt2.transform.Find("saleNumLab").GetComponent<UILabel>().text = _goodsVo._buyPrice.ToString();
            }
            else
            {
                itemGood = itemGoods3;
                goodsName = giftBox.transform.Find("goodsNameLab3").GetComponent<UILabel>();
                info = giftBox.transform.Find("infoLab3").GetComponent<UILabel>();
                sendGiftBt3.gameObject.SetActive(_goodsVo._nowNum > 0);
                buyGiftBt3.gameObject.SetActive(_goodsVo._nowNum == 0);
                buyGiftBt3.transform.Find("saleNumLab").GetComponent<UILabel>().text = _goodsVo._buyPrice.ToString();
            }
            // The slot's goods record is what sendGift later reads for the id and the stock.
            itemGood.initData(_goodsVo);
            goodsName.text = IncClass.rankColor(itemGood.goodsVo._name, itemGood.goodsVo._rank);
            info.text = _goodsVo._info;
        }

    }

    void clickCloseWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // If a ChallengeWin instance exists, protocol 13904 is sent before this window is
        // destroyed.
        if (ChallengeWin.Instance)
        {
            Net.send((ushort)13904);
        }
        closeWin();
    }
    /// <summary>
    /// 关闭窗口。
    /// </summary>
    public void closeWin()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        // Clears both static handles so they no longer point at the destroyed window.
        Instance = null;
        Common.NowWin = null;
    }
}
