/*
 * Drives the raid (突袭) window. On Start it asks the server for the raid list (12100), and
 * requestData sends each reply on to getRaidInfo, refreshRaidInfo or buyBack. getRaidInfo stores
 * each raid's id, remaining count and pending battle id in an ItemData on one of four buttons,
 * then fakes a click through changeRaid. changeRaid selects the raid, restores its saved
 * difficulty and calls chooseHard, which clamps and saves the level before doChooseHard redraws
 * the name, text, count, lock state and loot. From there the player can start a battle through
 * WarWin, resume a pending one in the Battle scene, or buy extra attempts.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/**
*   突袭战
*/
public class RaidWin : BaseUI {

    private UISprite raidBg;        //背景图
    private UIButton raidBt1;       //突袭按钮1
    private UIButton raidBt2;       //突袭按钮2
    private UIButton raidBt3;       //突袭按钮3
    private UIButton raidBt4;       //突袭按钮4
    private UISprite battleImg1;    //battle图 1
    private UISprite battleImg2;    //battle图 2
    private UISprite battleImg3;    //battle图 3
    private UISprite battleImg4;    //battle图 4

    private UILabel userLvTip;      //突袭等级限制提示
    private UILabel difficultName;  //难度名
    private UIButton changeDifficultBt; //改变难度
    private UIButton changeDifficultBt2; //改变难度
    private UIButton autoBattleBt;  //自动战斗按钮
    private UILabel raidNameLab;   //关卡名称
    private UILabel restNum;       //剩余次数
    private UILabel buyNumLab;    //购买次数
    private UILabel raidInfo;       //关卡描述
    private UIGrid bootyList;      //战利品列表
    private UIButton battleRaidBt;  //战斗按钮
    private UIButton goBattleBt;    //继续战斗按钮
    /// <summary>
    /// Zero-based difficulty index that chooseHard keeps in 0..4. It indexes the comma list from
    /// Inter(402) and hard_list, and config rows are matched with Hard = raidHard + 1.
    /// </summary>
    public int raidHard = -1;       //今天难度等级
    /// <summary>
    /// Pending battle id of the selected raid, copied into Common.battleId when goBattle resumes
    /// it.
    /// </summary>
    private long battleId = 0;      //战斗id

    /// <summary>
    /// Raids in the order the server lists them; changeRaid reads entries 0 to 3 for buttons 1 to
    /// 4.
    /// </summary>
    private List<proto_fb_info> raidVos = new List<proto_fb_info>();
    /// <summary>
    /// One-based number of the selected button, parsed from its name and used in the PlayerPrefs
    /// difficulty key.
    /// </summary>
    private int raidIndex = 1;
    private proto_fb_info raidVo;
    private List<proto_fb_hard_info> hardList;
    /// <summary>
    /// True until the first changeRaid call, so the automatic selection after loading plays no
    /// click sound.
    /// </summary>
    private bool isInit = true;

    /// <summary>
    /// ItemData of the selected button; buying and starting a battle read its id and remaining
    /// count.
    /// </summary>
    private ItemData nowItemData;
    /// <summary>
    /// Price of one more attempt as last sent by the server; at zero or below, the buy paths show
    /// tip 618 instead of a confirm box.
    /// </summary>
    private int _buyNeedMoney = 0;
    /// <summary>
    /// True while any of the four raids holds a battle id above zero; openWarWin refuses a new
    /// battle then.
    /// </summary>
    private bool _isHaveBattle = false;

    public static RaidWin Instance;

    public override void Awake() {
        base.Awake();

        Instance = this;

        raidBg = transform.Find("raidBg").GetComponent<UISprite>();
        raidBt1 = transform.Find("raidBt1").GetComponent<UIButton>();
        raidBt2 = transform.Find("raidBt2").GetComponent<UIButton>();
        raidBt3 = transform.Find("raidBt3").GetComponent<UIButton>();
        raidBt4 = transform.Find("raidBt4").GetComponent<UIButton>();

        // Each button carries an ItemData that holds its raid id, remaining count and pending
        // battle id, filled by getRaidInfo and updated by refreshRaidInfo.
        raidBt1.gameObject.AddComponent<ItemData>();
        raidBt2.gameObject.AddComponent<ItemData>();
        raidBt3.gameObject.AddComponent<ItemData>();
        raidBt4.gameObject.AddComponent<ItemData>();

        raidNameLab = transform.Find("raidNameLab").GetComponent<UILabel>();

        battleImg1 = raidBt1.transform.Find("battleImg").GetComponent<UISprite>();
        battleImg2 = raidBt2.transform.Find("battleImg").GetComponent<UISprite>();
        battleImg3 = raidBt3.transform.Find("battleImg").GetComponent<UISprite>();
        battleImg4 = raidBt4.transform.Find("battleImg").GetComponent<UISprite>();

        UISprite raidInfoBg = transform.Find("raidInfoBg").GetComponent<UISprite>();
        userLvTip = raidInfoBg.transform.Find("userLvTip").GetComponent<UILabel>();
        difficultName = raidInfoBg.transform.Find("difficultName").GetComponent<UILabel>();
        changeDifficultBt = raidInfoBg.transform.Find("changeDifficultBt").GetComponent<UIButton>();
        changeDifficultBt2 = raidInfoBg.transform.Find("changeDifficultBt2").GetComponent<UIButton>();
        bootyList = raidInfoBg.transform.Find("bootyListBox/bootyGridBox/bootyList").GetComponent<UIGrid>();
        restNum = raidInfoBg.transform.Find("restNum").GetComponent<UILabel>();
        buyNumLab = raidInfoBg.transform.Find("buyNumLab").GetComponent<UILabel>();
        raidInfo = raidInfoBg.transform.Find("raidInfo").GetComponent<UILabel>();
        goBattleBt = raidInfoBg.transform.Find("goBattleBt").GetComponent<UIButton>();
        battleRaidBt = raidInfoBg.transform.Find("battleRaidBt").GetComponent<UIButton>();
        autoBattleBt = raidInfoBg.transform.Find("autoBattleBt").GetComponent<UIButton>();
    }

    public override void Start() {
        base.Start();

        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
        UIEventListener.Get(transform.Find("raidInfoBg/buyBt").gameObject).onClick = confirmBuyTime; //购买时间
        UIEventListener.Get(battleRaidBt.gameObject).onClick = openWarWin;                   //战斗
        UIEventListener.Get(goBattleBt.gameObject).onClick = goBattle;
        UIEventListener.Get(changeDifficultBt.gameObject).onClick = chooseHard;      //改变难度
        UIEventListener.Get(changeDifficultBt2.gameObject).onClick = chooseHard;      //改变难度

        UIEventListener.Get(raidBt1.gameObject).onClick = changeRaid;      //点击突袭按钮
        UIEventListener.Get(raidBt2.gameObject).onClick = changeRaid;      //点击突袭按钮
        UIEventListener.Get(raidBt3.gameObject).onClick = changeRaid;      //点击突袭按钮
        UIEventListener.Get(raidBt4.gameObject).onClick = changeRaid;      //点击突袭按钮

        UIEventListener.Get(autoBattleBt.gameObject).onClick = changeAutoBattle;

        // Both battle buttons stay hidden until changeRaid shows the one that fits the selected
        // raid.
        goBattleBt.gameObject.SetActive(false);
        battleRaidBt.gameObject.SetActive(false);

        // Requests the raid list; the reply arrives as 12100 in requestData.
        Net.send(12100);
    }

    /**
    *   确认购买时间
    */
    private void confirmBuyTime(GameObject go) {
        SoundAction.PlayUISound("buttonAll");

        if (_buyNeedMoney > 0) {
            // The confirm text is Inter(982) with the price filled in; buyTime runs on confirm.
            IncClass.confirmWin(string.Format(IncClass.Inter(982), _buyNeedMoney), buyTime, null);
        } else {
            IncClass.tipTextWin(618);
        }
    }

    private void buyTime(object obj) {
        // Checks the player's money against the price before sending 12102 with the selected raid
        // id.
        if (_buyNeedMoney > Common.userVo.money) {
            IncClass.tipBuyRmbWin(_buyNeedMoney);
            return;
        }
        send_buy_fb_num sEnd = new send_buy_fb_num();
        sEnd.fb_id = nowItemData.id;
        Net.send(12102, sEnd);
    }

    /**
    *   改变自动战斗按钮
    */
    private void changeAutoBattle(GameObject go) {
        SoundAction.PlayUISound("buttonAll");
        // Auto battle needs VIP level 3 or above; lower levels get tip 1645 naming that VIP title.
        if (Common.userVo.vip_lv < 3) {
            IncClass.tipTextWin(String.Format(IncClass.Inter(1645), IncClass.getVipTitle(3)));
            return;
        }

        // The flag is stored per raid id as 0 or 1, using Common.raidId as set by doChooseHard;
        // each click flips it and swaps the button sprite.
        int raidAutoBattle = PlayerPrefs.GetInt("RaidAutoBattle_" + Common.raidId, 0);
        if (raidAutoBattle == 1) {
            PlayerPrefs.SetInt("RaidAutoBattle_" + Common.raidId, 0);
            autoBattleBt.normalSprite = "ChooseBt0";
        } else {
            PlayerPrefs.SetInt("RaidAutoBattle_" + Common.raidId, 1);
            autoBattleBt.normalSprite = "ChooseBt1";
        }
    }

    /**
    *   继续战斗
    */
    private void goBattle(GameObject go) {
        SoundAction.PlayUISound("buttonAll");

        // Destroys the window and opens the Battle scene with the selected raid's pending battle
        // id, so that battle is resumed.
        Destroy(gameObject);
        Common.openBattleType = 1;
        Common.battleType = 8; //修改2016-7-4
        Common.battleId = battleId;
        Main.Instance.openScene("Battle");
    }

    /**
    *   改变突袭战
    */
    private void changeRaid(GameObject go) {
        // Ignored until getRaidInfo has filled raidVos, since the lookup below indexes it.
        if (raidVos.Count == 0)
            return;
        UIButton raidBt = go.GetComponentInParent<UIButton>();
        // The button number comes from the name, e.g. "raidBt3" gives 3. It is kept in
        // Common.raidIndex so getRaidInfo selects the same raid next time.
        raidIndex = int.Parse(raidBt.name.Replace("raidBt", string.Empty));
        Common.raidIndex = raidIndex;

        ItemData itemData = raidBt.gameObject.GetComponent<ItemData>();
        if (itemData == null)
            return;
        nowItemData = itemData;
        // A raid with a pending battle shows the resume button and disables both difficulty
        // buttons; otherwise the start button shows and difficulty can change.
        if (itemData.battleId > 0) {
            battleId = itemData.battleId;
            goBattleBt.gameObject.SetActive(true);
            battleRaidBt.gameObject.SetActive(false);
            changeDifficultBt.isEnabled = false;
            changeDifficultBt2.isEnabled = false;
        } else {
            goBattleBt.gameObject.SetActive(false);
            battleRaidBt.gameObject.SetActive(true);
            changeDifficultBt.isEnabled = true;
            changeDifficultBt2.isEnabled = true;
        }

        if (!isInit) {
            SoundAction.PlayUISound("buttonAll");
        } else {
            isInit = false;
        }

        // Only the clicked button shows its selection marker, and the background sprite follows
        // the button number, e.g. "BigBg3".
        raidBt1.transform.Find("chooseImg").gameObject.SetActive(go.name == "raidBt1");
        raidBt2.transform.Find("chooseImg").gameObject.SetActive(go.name == "raidBt2");
        raidBt3.transform.Find("chooseImg").gameObject.SetActive(go.name == "raidBt3");
        raidBt4.transform.Find("chooseImg").gameObject.SetActive(go.name == "raidBt4");

        string bgName = go.name.Replace("raidBt", string.Empty);
        raidBg.spriteName = "BigBg" + bgName;

        if (go.name == "raidBt1")
            raidVo = raidVos[0];
        else if (go.name == "raidBt2")
            raidVo = raidVos[1];
        else if (go.name == "raidBt3")
            raidVo = raidVos[2];
        else if (go.name == "raidBt4")
            raidVo = raidVos[3];

        //刷新数据
        raidHard = PlayerPrefs.GetInt("RaidHard_" + Common.userId + "_" + raidIndex, 0) - 1;
        // The saved value is the level itself, so subtracting one and letting chooseHard add one
        // restores it: saved 2 gives 1, then 2 again, and with nothing saved -1 becomes 0.
        // chooseHard also saves the value back and redraws the panel.
        chooseHard(changeDifficultBt2.gameObject);

        // Read after chooseHard, because doChooseHard sets the Common.raidId that forms this key;
        // the on sprite shows only at VIP level 3 or above.
        int raidAutoBattle = PlayerPrefs.GetInt("RaidAutoBattle_" + Common.raidId, 0);
        if (raidAutoBattle == 1 && Common.userVo.vip_lv >= 3) {
            autoBattleBt.normalSprite = "ChooseBt1";
        } else {
            autoBattleBt.normalSprite = "ChooseBt0";
        }
    }

    private void chooseHard(GameObject go) {
        // Does nothing before a raid is selected.
        if (raidVo == null)
            return;

        // The first difficulty button lowers the level and any other raises it, clamped to 0..4,
        // so 4 stays 4 when raised. The result is saved per user and button number.
        if (go.name == "changeDifficultBt") {
            --raidHard;
            if (raidHard < 0)
                raidHard = 0;
        } else {
            ++raidHard;
            if (raidHard > 4)
                raidHard = 4;
        }
        PlayerPrefs.SetInt("RaidHard_" + Common.userId + "_" + raidIndex, raidHard);
        doChooseHard();
    }

    /**
    *   设置当前的难度
    */
    private void doChooseHard() {
        if (nowItemData == null) return;

        // Difficulty names come from one comma-separated text, picked by raidHard.
        string[] financial = IncClass.Inter(402).Split(',');

        difficultName.text = financial[raidHard];
        Common.raidId = raidVo.id;

        // The config row is the child entry of this raid whose one-based Hard equals raidHard + 1;
        // if none matches, the name and description keep their previous text.
        fb_config fbCf = fb_config.GetList(false).Find(n => n.ParentFBId == raidVo.id && n.Hard == raidHard + 1);
        if (fbCf != null) {
            Common.battleTUserName = fbCf.Name; //2016-7-1
            raidNameLab.text = fbCf.Name;
            raidInfo.text = fbCf.Info;
        }
        // Negative counts show as 0.
        restNum.text = nowItemData.num < 0 ? "0" : nowItemData.num.ToString();

        hardList = raidVo.hard_list;
        // A locked level disables the start button and shows tip 659 in red.
        bool isPass = hardList[raidHard].is_open;
        if (isPass) {
            userLvTip.gameObject.SetActive(false);
            battleRaidBt.isEnabled = true;
        } else {
            battleRaidBt.isEnabled = false;
            userLvTip.gameObject.SetActive(true);
            userLvTip.text = "[FF2525]" + IncClass.Inter(659) + "[-]";
        }

        //战利品
        while (bootyList.transform.childCount > 0) {
            DestroyImmediate(bootyList.transform.GetChild(0).gameObject);
        }
        List<proto_goods_info> goods = hardList[raidHard].goods_list;
        for (int i = 0; i < goods.Count; i++) {
            proto_goods_info goodsInfo = goods[i];
            // Adds one ItemGoods per reward of the chosen level, with its count hidden.
            ItemGoods itemGoods = NGUITools.AddChild(bootyList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
            itemGoods.initData(goodsInfo);
            itemGoods.hideNum();
        }
        bootyList.repositionNow = true;
    }

    public void requestData(ServerData e) {
        ushort head = e.HeadData;
        object obj = Net.recv(head, e._data);
        // Any exception while handling a reply is logged and reported through BuglyAgent rather
        // than propagated.
        try {
            switch (head) {
                case 12100:
                    getRaidInfo(obj);
                    break;
                case 12101:
                    refreshRaidInfo(obj);
                    break;
                case 12102:
                    buyBack(obj);
                    break;
                default:
                    IncClass.getResult(obj);
                    break;
            }
        } catch (Exception s) {
            Debug.Log(s.StackTrace);
            BuglyAgent.ReportException(s, name);
        }
    }

    private void buyBack(object obj) {
        recv_buy_fb_num recv = (recv_buy_fb_num)obj;
        if (IncClass.getBackResult(recv.result)) {
        }
    }

    private void refreshRaidInfo(object obj) {
        recv_ref_fb_info recv = (recv_ref_fb_info)obj;
        // Applies an update for one raid. The button whose ItemData id matches gets the new count
        // and battle state, and the resume or start button follows it.
        int _raidId = recv.fb_info.id;
        long _battleId = recv.fb_info.battle_id;
        int nowNum = recv.fb_info.now_num;
        _buyNeedMoney = recv.need_money;
        // Shows purchases left over the maximum, e.g. a maximum of 5 with 2 bought shows "3/5".
        buyNumLab.text = (recv.buy_num_max - recv.buy_num) + "/" + recv.buy_num_max;
        // Recomputed over all four buttons, not only the updated one.
        _isHaveBattle = false;
        for (int i = 0; i < 4; i++) {
            UIButton raidBt=null;
            UISprite battleImg=null;
            if (i == 0) {
                raidBt = raidBt1;
                battleImg = battleImg1;
            } else if (i == 1) {
                raidBt = raidBt2;
                battleImg = battleImg2;
            } else if (i == 2) {
                raidBt = raidBt3;
                battleImg = battleImg3;
            } else {
                raidBt = raidBt4;
                battleImg = battleImg4;
            }
            ItemData itemData = raidBt.GetComponent<ItemData>();
            if (itemData && itemData.id == _raidId) {
                itemData.num = nowNum;
                if (_battleId > 0) {
                    itemData.battleId = _battleId;
                    battleId = itemData.battleId;
                    battleImg.gameObject.SetActive(true);
                    goBattleBt.gameObject.SetActive(true);
                    battleRaidBt.gameObject.SetActive(false);
                } else {
                    battleImg.gameObject.SetActive(false);
                    goBattleBt.gameObject.SetActive(false);
                    battleRaidBt.gameObject.SetActive(true);
                }
            }
            if (itemData.battleId > 0)
                _isHaveBattle = true;
        }
        // Refreshes the shown count in case the updated raid is the selected one.
        if (nowItemData != null)
            restNum.text = nowItemData.num.ToString();
    }

    /**
    *   获取突袭战信息
    */
    private void getRaidInfo(object obj) {
        recv_get_fb_list recv = (recv_get_fb_list)obj;
        _buyNeedMoney = recv.need_money;
        buyNumLab.text = (recv.buy_num_max - recv.buy_num) + "/" + recv.buy_num_max;
        _isHaveBattle = false;
        // Entries 0 to 2 go to buttons 1 to 3 and every later entry to button 4. Each button's
        // ItemData takes the id, count and battle id, and its battle marker shows when the battle
        // id is above zero.
        for (int i = 0; i < recv.fb_list.Count; i++) {
            proto_fb_info fbInfo = recv.fb_list[i];
            raidVos.Add(fbInfo);
            int _raidId = fbInfo.id;
            bool _isPass = fbInfo.is_open;
            long _battleId = fbInfo.battle_id;
            int nowNum = fbInfo.now_num;

            UIButton raidBt=null;
            UISprite battleImg=null;
            if (i == 0) {
                raidBt = raidBt1;
                battleImg = battleImg1;
            } else if (i == 1) {
                raidBt = raidBt2;
                battleImg = battleImg2;
            } else if (i == 2) {
                raidBt = raidBt3;
                battleImg = battleImg3;
            } else {
                raidBt = raidBt4;
                battleImg = battleImg4;
            }
            ItemData itemData = raidBt.gameObject.GetComponent<ItemData>();
            itemData.id = _raidId;
            itemData.num = nowNum;
            itemData.battleId = _battleId;

            if (_battleId > 0) {
                _isHaveBattle = true;
                battleImg.gameObject.SetActive(true);
            } else {
                battleImg.gameObject.SetActive(false);
            }
        }

        // With no earlier selection (0) the first raid is chosen; the faked click runs the full
        // selection path now that data exists.
        if (Common.raidIndex == 0)
            Common.raidIndex = 1;
        changeRaid(transform.Find("raidBt" + Common.raidIndex).gameObject);
    }

    //点击战斗
    private void openWarWin(GameObject go) {
        SoundAction.PlayUISound("buttonAll");
        if (nowItemData == null)
            return;
        // Any pending battle blocks a new one; an empty count offers a purchase instead; otherwise
        // WarWin opens with battle type 8.
        if (_isHaveBattle) {
            IncClass.tipTextWin(1610);
            return;
        }
        if (nowItemData.num <= 0) {
            if (_buyNeedMoney > 0) {
                IncClass.confirmWin(string.Format(IncClass.Inter(982), _buyNeedMoney), buyTimeAndOpenWarWin, null);
            } else {
                IncClass.tipTextWin(618);
            }
            return;
        }
        Common.battleType = 8; //修改2016-7-4
        Main.Instance.OpenWindow("WarWin");
    }

    //购买之后打开战斗页面
    private void buyTimeAndOpenWarWin(object obj) {
        if (_buyNeedMoney > Common.userVo.money) {
            IncClass.tipBuyRmbWin(_buyNeedMoney);
            return;
        }
        // Sends the purchase and opens WarWin at once, without waiting for the 12102 reply.
        send_buy_fb_num sEnd = new send_buy_fb_num();
        sEnd.fb_id = nowItemData.id;
        Net.send(12102, sEnd);
        Common.battleType = 8; //修改2016-7-4
        Main.Instance.OpenWindow("WarWin");
    }

    private void clickCloseWin(GameObject go) {
        SoundAction.PlayUISound("buttonAll");
        // Clears the battle type when the player closes the window with its button.
        Common.battleType = 0;
        closeWin();
    }

    public override void closeWin() {
        base.closeWin();
        Destroy(gameObject);
    }

    public override void OnDestroy() {
        // Clears the static references so nothing reaches the destroyed window.
        Instance = null;
        Common.NowWin = null;
    }
}
