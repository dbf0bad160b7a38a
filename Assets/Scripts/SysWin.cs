/*
 * Drives the persistent main HUD. Awake caches its widgets by fixed child paths under nine anchor
 * objects. Start then wires click handlers, sets initial visibility, sends the opening requests
 * and reports login once, and initData repeats those requests when the object is shown again.
 * Server pushes arrive through requestData, which decodes each packet and routes it to handlers
 * that build task rows, invitation items, a scrolling notice queue, a limited-offer countdown or
 * the payment flow. refreshData copies values from Common.userVo into labels and bars. Most button
 * clicks go to openWin, which switches on the clicked GameObject's name, so hierarchy names and
 * case labels must match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The static Instance is set in Awake and cleared in OnDestroy. Other code, and showActiveBox
/// itself, reach the HUD's widgets through it.
/// </summary>
public class SysWin : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Awake finds the nine anchor roots by exact child name, and every other widget path is
    /// relative to one of them. Renaming an anchor in the prefab therefore breaks every lookup
    /// beneath it.
    /// </summary>
    private GameObject AnchorTopLeft;
    private GameObject AnchorTop;
    private GameObject AnchorTopRight;
    private GameObject AnchorRight;
    private GameObject AnchorBottomRight;
    private GameObject AnchorBottomLeft;
    private GameObject AnchorLeft;
    private GameObject AnchorBottom;
    private GameObject AnchorCenter;

    private UILabel userNameLab;
    private UISprite userImg;
    /// <summary>
    /// Awake sets these resource labels to "0". refreshData then animates three of them from the
    /// previous values kept in Common.
    /// </summary>
    private UILabel moneyNumLab;
    private UILabel gameMoneyNumLab;
    private UILabel metalNumLab;
    private UILabel particleNumLab;
    private UILabel lvLabel;
    /// <summary>
    /// Fill bar whose fillAmount is exp divided by exp_max, set in refreshData.
    /// </summary>
    private UISprite useExpBarImg;

    private UILabel allBattlePoint;

    /// <summary>
    /// Fill bars for metal and particle, each set to the current amount over its maximum in
    /// refreshData.
    /// </summary>
    private UISprite metalPro;
    private UISprite particlePro;

    public UIButton vipBt;
    /// <summary>
    /// 探索
    /// </summary>
    private UIButton exploreBt;
    private UIButton nearMapBt;
    private UIButton worldMapBt;
    /// <summary>
    /// 城市
    /// </summary>
    public UIButton cityBt;
    /// <summary>
    /// 位置
    /// </summary>
    public UILabel locationNumLab;
    /// <summary>
    /// 跳转到地图
    /// </summary>
    public UIButton mapBt;


    public UIButton arrowLeftBt;
    public UIButton arrowRightBt;
    /// <summary>
    /// The sprite that openCloseButton slides sideways. movieEnd snaps it to one of two fixed x
    /// positions.
    /// </summary>
    private UISprite functionListBox;
    /// <summary>
    /// showSystemButton counts this grid's visible children to choose its cell width.
    /// </summary>
    private UIGrid functionList;
    private UIButton worldTaskBt;
    /// <summary>
    /// 任务
    /// </summary>
    private UIButton taskBt;
    /// <summary>
    /// 联盟
    /// </summary>
    private UIButton leagueBt;
    private UIButton bagBt;
    private UIButton cardBt;
    private UIButton heroBt;
    private UIButton rigBt;
    /// <summary>
    /// 战斗列表
    /// </summary>
    public UIButton battleListBt;
    private UIButton addMoneyBt;
    private UIButton shopBt;
    private UIButton battleReportListBt;
    /// <summary>
    /// 舰船维修
    /// </summary>
    private UIButton repairTipBt;

    private UIButton socialBt;

    /// <summary>
    /// 坐标列表
    /// </summary>
    private UIButton collectBt;

    /// <summary>
    /// 邮件
    /// </summary>
    public UIButton messageBt;


    /// <summary>
    /// 限时活动收缩按钮
    /// </summary>
    public UIButton activeOpenBt;
    /// <summary>
    /// Hidden in Start. It is shown only from openWin, when the clicked activeOpenBt carries an
    /// ItemData whose id is above zero.
    /// </summary>
    public GameObject activeOpenBox;
    public UIGrid activeOpenList;
    /// <summary>
    /// 充值活动
    /// </summary>
    UIGrid payActiveList;
    /// <summary>
    /// 特惠
    /// </summary>
    public UIButton saleBt;

    /// <summary>
    /// 首冲
    /// </summary>
    public UIButton firstPayBt;

    /// <summary>
    /// 活动
    /// </summary>
    public UIButton activityBt;

    /// <summary>
    /// 限时礼包
    /// </summary>
    public UIButton limitPayBt;
    /// <summary>
    /// Countdown label that limitPayBtTimer rewrites once per second.
    /// </summary>
    UILabel limitTime;

    /// <summary>
    /// 左下功能列表
    /// </summary>
    public UIGrid leftFunctionList;

    /// <summary>
    /// 世界聊天
    /// </summary>
    public UIButton chatBt;
    /// <summary>
    /// 聊天文本
    /// </summary>
    public UILabel chatTxt;

    /// <summary>
    /// 任务列表
    /// </summary>
    public UIPanel taskListBox;
    /// <summary>
    /// 任务列表
    /// </summary>
    public UIGrid taskList;

    /// <summary>
    /// Banner that is active only while a notice is scrolling through tipInfo.
    /// </summary>
    GameObject systemTipWin;
    UILabel tipInfo;

    /// <summary>
    /// 探险定位跳转按钮
    /// </summary>
    public UIButton locationArrowBt;
    public UISprite arrowImg;
    public UILabel arrowNum;

    /// <summary>
    /// FIFO queue of notices waiting to scroll: getSystemTip appends and tipMovie removes from the
    /// front.
    /// </summary>
    List<string> tipStrArr = new List<string>();
    /// <summary>
    /// Holds invitation rows named with a prefix plus an id. The push handlers search these names
    /// to skip duplicates.
    /// </summary>
    UIGrid pushMessageList;
    /// <summary>
    /// 弹窗列表
    /// </summary>
    public UIGrid tipsGoodsList;
    /// <summary>
    /// Start captures tipInfo's starting local position here, and each new notice is reset to it
    /// before scrolling.
    /// </summary>
    Vector2 tipInitPos = new Vector2();

    /// <summary>
    /// Start and initData show this button only when the player's area config has Area_Sort equal
    /// to 1.
    /// </summary>
    UIButton areaTipBt;

    public static SysWin Instance;

    /// <summary>
    /// 限时剩余时间
    /// </summary>
    public int limitTimeNum;

    /// <summary>
    /// Awake runs before Start, so every field below is assigned before handlers are attached.
    /// Instance is set first. Transform.Find returns null for a missing child, so the .gameObject
    /// or GetComponent call after it throws if any path here is renamed.
    /// </summary>
    private void Awake()
    {
        Instance = this;

        AnchorTopLeft = transform.Find("AnchorTopLeft").gameObject;
        AnchorTop = transform.Find("AnchorTop").gameObject;
        AnchorTopRight = transform.Find("AnchorTopRight").gameObject;
        AnchorRight = transform.Find("AnchorRight").gameObject;
        AnchorBottomRight = transform.Find("AnchorBottomRight").gameObject;
        AnchorBottomLeft = transform.Find("AnchorBottomLeft").gameObject;
        AnchorLeft = transform.Find("AnchorLeft").gameObject;
        AnchorBottom = transform.Find("AnchorBottom").gameObject;
        AnchorCenter = transform.Find("AnchorCenter").gameObject;

        tipsGoodsList = AnchorCenter.transform.Find("tipsGoodsList").GetComponent<UIGrid>();

        pushMessageList = AnchorBottom.transform.Find("pushMessageListBox/pushMessageList").GetComponent<UIGrid>();
        taskListBox = AnchorBottom.transform.Find("taskListBox").GetComponent<UIPanel>();
        taskList = taskListBox.transform.Find("taskList").GetComponent<UIGrid>();

        vipBt = AnchorTopLeft.transform.Find("vipBt").GetComponent<UIButton>();
        userNameLab = AnchorTopLeft.transform.Find("userNameLab").GetComponent<UILabel>();
        userImg = AnchorTopLeft.transform.Find("userImg").GetComponent<UISprite>();
        allBattlePoint = AnchorTopLeft.transform.Find("allBattlePoint").GetComponent<UILabel>();
        lvLabel = AnchorTopLeft.transform.Find("lvNum").GetComponent<UILabel>();
        useExpBarImg = AnchorTopLeft.transform.Find("useExpBarImg").GetComponent<UISprite>();

        areaTipBt = AnchorTopLeft.transform.Find("areaTipBt").GetComponent<UIButton>();
        payActiveList = AnchorTopLeft.transform.Find("payActiveList").GetComponent<UIGrid>();
        saleBt = payActiveList.transform.Find("saleBt").GetComponent<UIButton>();
        firstPayBt = payActiveList.transform.Find("firstPayBt").GetComponent<UIButton>();
        limitPayBt = payActiveList.transform.Find("limitPayBt").GetComponent<UIButton>();
        limitTime = limitPayBt.transform.Find("limitTime").GetComponent<UILabel>();
        activityBt = payActiveList.transform.Find("activityBt").GetComponent<UIButton>();
        shopBt = payActiveList.transform.Find("shopBt").GetComponent<UIButton>();

        moneyNumLab = AnchorTop.transform.Find("moneyNumLab").GetComponent<UILabel>();
        gameMoneyNumLab = AnchorTop.transform.Find("gameMoneyNumLab").GetComponent<UILabel>();

        metalNumLab = AnchorTop.transform.Find("metalNumLab").GetComponent<UILabel>();
        particleNumLab = AnchorTop.transform.Find("particleNumLab").GetComponent<UILabel>();

        metalPro = AnchorTop.transform.Find("metalPro").GetComponent<UISprite>();
        particlePro = AnchorTop.transform.Find("particlePro").GetComponent<UISprite>();

        addMoneyBt = AnchorTop.transform.Find("addMoneyBt").GetComponent<UIButton>();

        systemTipWin = AnchorTop.transform.Find("systemTipWin").gameObject;
        tipInfo = systemTipWin.transform.Find("tipInfoPanel/tipInfo").GetComponent<UILabel>();

        cityBt = AnchorTopRight.transform.Find("cityBt").GetComponent<UIButton>();
        mapBt = AnchorTopRight.transform.Find("mapBt").GetComponent<UIButton>();

        activeOpenBt = AnchorTopRight.transform.Find("activeOpenBt").GetComponent<UIButton>();
        // Adds an ItemData to the button so that openWin's GetComponent finds one. Its id decides
        // which branch openWin takes.
        activeOpenBt.gameObject.AddComponent<ItemData>();
        activeOpenBox = AnchorTopRight.transform.Find("activeOpenBox").gameObject;
        activeOpenList = activeOpenBox.transform.Find("activeOpenListBox/activeOpenListGridBox/activeOpenList").GetComponent<UIGrid>();
        // The battle list button hides itself when clicked in openWin.
        battleListBt = AnchorRight.transform.Find("battleListBt").GetComponent<UIButton>();
        
        functionListBox = AnchorBottomRight.transform.Find("functionBox/functionListBox").GetComponent<UISprite>();
        functionList = functionListBox.transform.Find("functionList").GetComponent<UIGrid>();
        worldTaskBt = functionList.transform.Find("worldTaskBt").GetComponent<UIButton>();
        taskBt = functionList.transform.Find("taskBt").GetComponent<UIButton>();
        leagueBt = functionList.transform.Find("leagueBt").GetComponent<UIButton>();
        bagBt = functionList.transform.Find("bagBt").GetComponent<UIButton>();
        cardBt = functionList.transform.Find("cardBt").GetComponent<UIButton>();
        heroBt = functionList.transform.Find("heroBt").GetComponent<UIButton>();
        rigBt = functionList.transform.Find("rigBt").GetComponent<UIButton>();


        arrowLeftBt = AnchorBottomRight.transform.Find("arrowLeftBt").GetComponent<UIButton>();
        arrowRightBt = AnchorBottomRight.transform.Find("arrowRightBt").GetComponent<UIButton>();

        chatBt = AnchorBottomLeft.transform.Find("chatBt").GetComponent<UIButton>();
        chatTxt = chatBt.transform.Find("chatTxt").GetComponent<UILabel>();

        leftFunctionList = AnchorBottomLeft.transform.Find("leftFunctionList").GetComponent<UIGrid>();
        socialBt = leftFunctionList.transform.Find("socialBt").GetComponent<UIButton>();
        collectBt = leftFunctionList.transform.Find("collectBt").GetComponent<UIButton>();
        messageBt = leftFunctionList.transform.Find("messageBt").GetComponent<UIButton>();
        battleReportListBt = leftFunctionList.transform.Find("battleReportListBt").GetComponent<UIButton>();
        repairTipBt = leftFunctionList.transform.Find("repairTipBt").GetComponent<UIButton>();

        locationArrowBt = AnchorBottomLeft.transform.Find("locationArrowBt").GetComponent<UIButton>();
        arrowImg = locationArrowBt.transform.Find("arrowImg").GetComponent<UISprite>();
        arrowNum = locationArrowBt.transform.Find("arrowNum").GetComponent<UILabel>();
        nearMapBt = AnchorBottomRight.transform.Find("nearMapBt").GetComponent<UIButton>();
        worldMapBt = AnchorTopRight.transform.Find("worldMapBt").GetComponent<UIButton>();
        exploreBt = AnchorBottomRight.transform.Find("exploreBt").GetComponent<UIButton>();
        // The prefab child is named coordinateLab but is stored as locationNumLab.
        locationNumLab = AnchorTopRight.transform.Find("coordinateLab").GetComponent<UILabel>();

        // Blanks the labels so nothing from the prefab shows before refreshData writes real
        // values.
        moneyNumLab.text = "0";
        gameMoneyNumLab.text = "0";

        metalNumLab.text = "0";
        particleNumLab.text = "0";
    }

    /// <summary>
    /// Handlers are keyed by object name in openWin, so a button added here with openWin must also
    /// get a matching case there, or the click only plays a sound.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(cityBt.gameObject).onClick = goCity;
        UIEventListener.Get(mapBt.gameObject).onClick = goMap;
        UIEventListener.Get(vipBt.gameObject).onClick = openWin;
        UIEventListener.Get(battleListBt.gameObject).onClick = openWin;
        UIEventListener.Get(repairTipBt.gameObject).onClick = openWin;
        UIEventListener.Get(nearMapBt.gameObject).onClick = openWin;
        UIEventListener.Get(worldMapBt.gameObject).onClick = openWin;
        UIEventListener.Get(locationArrowBt.gameObject).onClick = moveToCity;
        UIEventListener.Get(messageBt.gameObject).onClick = showMessageBox;
        UIEventListener.Get(exploreBt.gameObject).onClick = openWin;
        UIEventListener.Get(worldTaskBt.gameObject).onClick = openWin;
        UIEventListener.Get(taskBt.gameObject).onClick = openWin;
        UIEventListener.Get(rigBt.gameObject).onClick = openWin;
        UIEventListener.Get(addMoneyBt.gameObject).onClick = openWin;
        UIEventListener.Get(shopBt.gameObject).onClick = openWin;
        UIEventListener.Get(battleReportListBt.gameObject).onClick = openWin;
        UIEventListener.Get(socialBt.gameObject).onClick = openWin;
        UIEventListener.Get(collectBt.gameObject).onClick = openWin;
        UIEventListener.Get(saleBt.gameObject).onClick = openWin;
        UIEventListener.Get(firstPayBt.gameObject).onClick = openWin;
        UIEventListener.Get(limitPayBt.gameObject).onClick = openWin;
        UIEventListener.Get(activityBt.gameObject).onClick = openWin;
        UIEventListener.Get(leagueBt.gameObject).onClick = openWin;

        // chatBt opens the chat window. Its child setBt is routed by the name "setBt" to the chat
        // filter window instead.
        UIEventListener.Get(chatBt.gameObject).onClick = openWin;
        UIEventListener.Get(chatBt.transform.Find("setBt").gameObject).onClick = openWin;

        UIEventListener.Get(activeOpenBt.gameObject).onClick = openWin;

        // This second button shares the name activeOpenBt, so openWin handles it in the same case.
        // It reads this object's own ItemData, if it has one.
        UIEventListener.Get(activeOpenBox.transform.Find("activeOpenBt").gameObject).onClick = openWin;
        // The clickBox behind the drop-down closes it through IncClass.closeMiniWin rather than
        // openWin.
        UIEventListener.Get(activeOpenBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;

        UIEventListener.Get(cardBt.gameObject).onClick = openWin;
        UIEventListener.Get(heroBt.gameObject).onClick = openWin;
        UIEventListener.Get(bagBt.gameObject).onClick = openWin;
        UIEventListener.Get(userImg.gameObject).onClick = openWin;
        UIEventListener.Get(areaTipBt.gameObject).onClick = openWin;

        // Only the left arrow is visible at first. openCloseButton swaps which arrow is shown on
        // each toggle.
        UIEventListener.Get(arrowLeftBt.gameObject).onClick = openCloseButton;//下边伸缩按钮
        UIEventListener.Get(arrowRightBt.gameObject).onClick = openCloseButton;//右边伸缩按钮
        arrowRightBt.gameObject.SetActive(false);

        activeOpenBox.gameObject.SetActive(false);
        taskListBox.gameObject.SetActive(false);

        repairTipBt.gameObject.SetActive(false);
        // saleBt's visibility follows IncClass.tipUnlockFun(25) at start. firstPayBt and
        // limitPayBt are hidden here, and refreshData and getPushGift decide later whether they
        // show.
        saleBt.gameObject.SetActive(IncClass.tipUnlockFun(25));
        firstPayBt.gameObject.SetActive(false);
        limitPayBt.gameObject.SetActive(false);
        messageBt.gameObject.SetActive(false);

        systemTipWin.gameObject.SetActive(false);

        // Must run after tipInfo is assigned in Awake. tipMovie restores this position before each
        // notice.
        tipInitPos = tipInfo.transform.localPosition;

        // Applies the visibility rules for the scene that is loaded now.
        showHideButton(Common.NowLoadScene);

        // refreshData runs before the guide check, so the HUD shows current values underneath any
        // guide window.
        refreshData();
        // The guide window opens only when both new_step and new_step_sortid are positive.
        if (Common.userVo.new_step > 0 && Common.userVo.new_step_sortid > 0)
        {
            IncClass.openNewGuideWin();
        }

        // These requests go out on every Start. Their replies come back through requestData, which
        // drops packets while the HUD is inactive.
        Net.send((ushort)20020);//推送可领取礼包
        Net.send((ushort)13100);//推送任务信息
        Net.send((ushort)13102);//推送限时礼包
        Net.send((ushort)20086);//弹出活动列表
        // The block runs once: the flag is cleared inside it, so later Starts skip login
        // reporting, payTimer and the level-up check.
        if (Common.isInitSysWin)
        {
            SDKInit.loginSuccess();
            Main.Instance.payTimer();
            Net.send((ushort)20003); //弹出进阶活动
            Common.isInitSysWin = false;
            IncClass.showLvUp();
            // The account and tracking calls sit in a try with an empty catch, so an exception
            // from any of them ends only this block. autoOpenWin and the area button still run.
            try
            {
                TDGAAccount account = TDGAAccount.SetAccount(Common.openId);
                account.SetAccountType(AccountType.REGISTERED);
                account.SetLevel(Common.userVo.user_lv);
                // Example: serverId 3 and serverName "Alpha" give "[3]Alpha", 8 characters, which
                // is passed whole. A string of 16 characters or more is cut to its first 16.
                string serverName = "[" + Common.serverId + "]" + Common.serverName;
                account.SetAccountName(Common.userName);
                if (serverName.Length >= 16)
                {
                    account.SetGameServer(serverName.Substring(0, 16));
                }
                else
                {
                    account.SetGameServer(serverName);
                }
                ReYunGame.Instance.Game_Login(Common.openId, ReYunGame.Gender.reyun_m, "25", Common.serverId.ToString(), Common.userVo.user_lv, Common.userName);
                TrackingIO.Instance.login(Common.openId);
            }
            catch { }
        }

        // Runs after the requests are sent. Any windows it opens appear on top of the freshly
        // set-up HUD.
        autoOpenWin();
        areaTipBt.gameObject.SetActive(map_area_config.GetObj(Common.userVo.my_area_id).Area_Sort==1);
    }

    /// <summary>
    /// Re-entry point for a hidden HUD. It returns at once if the component is already active and
    /// enabled, or if Common.userId is 0. Otherwise it reactivates the object and repeats the scene
    /// button rules, the four requests, autoOpenWin and the area button check. Unlike Start, it
    /// skips refreshData and the one-time login block.
    /// </summary>
    public void initData()
    {
        if (isActiveAndEnabled || Common.userId==0)
        {
            return;
        }
        // The object must be active before the requests go out, because requestData ignores
        // replies while isActiveAndEnabled is false.
        this.gameObject.SetActive(true);
        showHideButton(Common.NowLoadScene);

        Net.send((ushort)20020);//推送可领取礼包
        Net.send((ushort)13100);//推送任务信息
        Net.send((ushort)13102);//推送限时礼包
        Net.send((ushort)20086);//弹出活动列表
        autoOpenWin();
        areaTipBt.gameObject.SetActive(map_area_config.GetObj(Common.userVo.my_area_id).Area_Sort == 1);
    }

    /// <summary>
    /// Opens windows owed on arriving at the HUD: the medal window once per day, the stronger
    /// window when Common.isTipStronger is set, and one window chosen by Common.battleType.
    /// battleType is then reset to 0, so the same window is not reopened on the next entry.
    /// </summary>
    void autoOpenWin()
    {
        if (IncClass.tipUnlockFun(16)&&Common.userVo.new_step == 0)
        {
            // The stored date is kept per user under "MedalDate" plus userId. Only the DayOfYear
            // values are compared: a stored day 45 against a systemTime day of 46 opens MedalWin,
            // and equal days do not.
            string old_Date = PlayerPrefs.GetString("MedalDate" + Common.userId);
            // GetString returns an empty string for a missing key. A fixed parseable date replaces
            // it so Convert.ToDateTime does not fail, and a first-time user sees the window.
            if (string.IsNullOrEmpty(old_Date))
            {
                old_Date = "1980-09-13 00:00:00";
            }
            if (System.Convert.ToDateTime(old_Date).DayOfYear != Common.systemTime.DayOfYear)
            {
                Main.Instance.OpenWindow("MedalWin");
            }
        }
        if (Common.isTipStronger) {
            Main.Instance.OpenWindow("StrongerWin");
        }
        // An existing AcrossWin instance is re-shown rather than reopened.
        if (AcrossWin.Instance)
        {
            AcrossWin.Instance.gameObject.SetActive(true);
        }
        // Each listed battleType maps to one window, and 15, 16 and 17 all go to
        // BattleReportListWin. Any other value opens nothing, and all values are cleared below.
        if (Common.battleType == 8)
        {
            Main.Instance.OpenWindow("RaidWin");
        }
        else if (Common.battleType == 10)
        {
            Main.Instance.OpenWindow("ArenaWin");
        }
        else if (Common.battleType == 14)
        {
            Main.Instance.OpenWindow("LeagueWin");
        }
        else if (Common.battleType == 15 || Common.battleType == 16 || Common.battleType == 17)
        {
            Main.Instance.OpenWindow("BattleReportListWin");
        }
        else if (Common.battleType == 11)
        {
            Main.Instance.OpenWindow("ChallengeWin");
        }
        else if (Common.battleType == 19)
        {
            Main.Instance.OpenWindow("BaseBattleWin");
        }
        else if (Common.battleType == 22)
        {
            Main.Instance.OpenWindow("RichWin");
        }
        else if (Common.battleType == 23)
        {
            Main.Instance.OpenWindow("RelicsWin");
        }
        else if (Common.battleType == 7)
        {
            Main.Instance.OpenWindow("MarchWin");
        }
        Common.battleType = 0;

        // Refreshes the function list after the windows are queued.
        IncClass.getFunList();
    }

    /// <summary>
    /// Asks each grid to lay itself out again. Each grid is checked for null first, so a grid that
    /// is not assigned is skipped rather than throwing.
    /// </summary>
    public void showSystemButton()
    {
        if (payActiveList!=null)
        {
            payActiveList.repositionNow = true;
        }

        if (leftFunctionList!=null)
        {
            leftFunctionList.repositionNow = true;
        }
        if (functionList!=null)
        {
            int num = 0;
            for (int i = 0; i < functionList.transform.childCount; i++) {
                GameObject go = functionList.transform.GetChild(i).gameObject;
                // activeInHierarchy counts a button only if it and all its parents are active, so
                // buttons hidden by their own state are not counted.
                if (go.activeInHierarchy) {
                    num++;
                }
            }
            // Exactly seven visible buttons use narrower 100-unit cells (7 × 100 = 700). Any other
            // count uses 115 (6 × 115 = 690), so the row keeps a similar width.
            if (num==7) {
                functionList.cellWidth = 100f;
            }
            else {
                functionList.cellWidth = 115f;
            }
            functionList.repositionNow = true;
        }
    }

    /// <summary>
    /// Only "City" and "Map" change anything, and other scene names leave the buttons as they are.
    /// City hides locationArrowBt, but the Map case does not show it again.
    /// </summary>
    public void showHideButton(string sceneName)
    {
        switch (sceneName)
        {
            case "City":
                nearMapBt.gameObject.SetActive(false);
                exploreBt.gameObject.SetActive(false);
                locationArrowBt.gameObject.SetActive(false);
                break;
            case "Map":
                exploreBt.gameObject.SetActive(true);
                nearMapBt.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Copies Common.userVo into the HUD. Three resources animate from the stored previous value:
    /// with gameMoneyPre 100 and game_money 250, changeNumMovie gets start 100 and delta 150.
    /// </summary>
    public void refreshData()
    {
        userNameLab.text = Common.userName;
        userImg.spriteName = Common.userVo.user_pic;

        moneyNumLab.text = Common.userVo.money.ToString();

        IncClass.Instance.changeNumMovie(gameMoneyNumLab, Common.gameMoneyPre, Common.userVo.game_money - Common.gameMoneyPre);
        IncClass.Instance.changeNumMovie(metalNumLab, Common.metalPre, Common.userVo.metal - Common.metalPre);
        // The float cast makes the division fractional: metal 500 over metal_max 2000 gives a
        // fillAmount of 0.25.
        metalPro.fillAmount = (float)Common.userVo.metal / Common.userVo.metal_max;

        IncClass.Instance.changeNumMovie(particleNumLab, Common.particlePre, Common.userVo.particle - Common.particlePre);
        particlePro.fillAmount = (float)Common.userVo.particle / Common.userVo.particle_max;

        

        allBattlePoint.text = Common.userVo.fire_power.ToString();
        lvLabel.text = "Lv." + Common.userVo.user_lv;
        useExpBarImg.fillAmount = (float)Common.userVo.exp / Common.userVo.exp_max;

        // The previous values are updated only after the animation calls. The next refresh
        // therefore animates just the change since this one, and a refresh with no change animates
        // a delta of 0.
        Common.gameMoneyPre = Common.userVo.game_money;
        Common.metalPre = Common.userVo.metal;
        Common.particlePre = Common.userVo.particle;
        // Open shop and arena windows are refreshed too, so they show the same numbers as the HUD.
        if (ShopWin.Instance)
        {
            ShopWin.Instance.refreshData();
        }

        if (ArenaWin.Instance)
        {
            ArenaWin.Instance.refreshData();
        }

        // Text 1603 is split on '|' and indexed by vip_lv: for example, vip_lv 2 picks the third
        // segment.
        vipBt.transform.Find("nameLab").GetComponent<UILabel>().text = IncClass.Inter(1603).Split('|')[Common.userVo.vip_lv];

        // The first-pay button shows only while is_frist_pay is false and function 27 is unlocked.
        firstPayBt.gameObject.SetActive(!Common.userVo.is_frist_pay&& IncClass.tipUnlockFun(27));
        payActiveList.repositionNow = true;
    }

    /// <summary>
    /// Hides the mail red point before opening the window. OpenWindow must come first because
    /// InformationWin.Instance is used on the next line.
    /// </summary>
    void showMessageBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        messageBt.transform.Find("redPoint").gameObject.SetActive(false);
        Main.Instance.OpenWindow("InformationWin");
        InformationWin.Instance.initData();
    }

    /// <summary>
    /// The parameter defaults to null so goMap can call this directly. It does nothing when no Map
    /// instance exists.
    /// </summary>
    void moveToCity(GameObject go = null)
    {
        SoundAction.PlayUISound("buttonAll");
        if (Map.Instance)
        {
            Map.Instance.moveToCity();
        }
    }

    /// <summary>
    /// 统一的推送
    /// </summary>
    /// <param name="e"></param>
    public void requestData(ServerData e)
    {
        //主要解决主动推送礼包的bug,切场景时请求推送不能接受问题
        if (!isActiveAndEnabled)
        {
            // An early return here means a packet received while the HUD is hidden is dropped, not
            // queued.
            return;
        }
        ushort HeadData = e.HeadData;
        // Decodes the payload by its head id before the switch, so each handler receives a typed
        // object to cast.
        object obj = Net.recv(HeadData, e._data);
        // Any exception from a handler is logged with its stack trace and reported with this
        // object's name. It does not propagate to the network code.
        try
        {
            switch (HeadData)
            {
                case (ushort)13100://推送任务
                    getTaskInfo(obj);
                    break;
                case (ushort)13101://推送跑马灯
                    getSystemTip(obj);
                    break;
                case (ushort)13102://推送限时礼包
                    getPushGift(obj);
                    break;
                case (ushort)13103://购买魔晶
                    createOrder(obj);
                    break;
                case (ushort)13104://被别人添加好友
                    pushAddFriend(obj);
                    break;
                case (ushort)13105://被别人添加军团
                    pushJoinGuild(obj);
                    break;
                default:
                    // Head ids with no case here go to the shared result handler in IncClass.
                    IncClass.getResult(obj);
                    break;
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, base.name);
        }
    }

    /// <summary>
    /// Adds a guild invitation row unless a row named "pushJoinGuild" plus the inviter's guild id
    /// already exists. A repeat push for the same id is ignored.
    /// </summary>
    void pushJoinGuild(object obj)
    {
        recv_guild_ask e = (recv_guild_ask)obj;
        for (int i = 0; i < pushMessageList.transform.childCount; i++)
        {
            if (pushMessageList.transform.GetChild(i).name == "pushJoinGuild" + e.user_ask_info.user_guild_id)
            {
                return;
            }
        }
        GameObject itemModule = LoadRes.loadRes("ItemSysWinInviteListInviteLeague");
        ItemData itemObject = NGUITools.AddChild(pushMessageList.gameObject, itemModule).AddComponent<ItemData>();
        UISprite itemObjectImg = itemObject.gameObject.GetComponent<UISprite>();
        // Setting name on the sprite renames its GameObject. The duplicate check above matches on
        // that name.
        itemObjectImg.name = "pushJoinGuild" + e.user_ask_info.user_guild_id;
        itemObject.userName = e.user_ask_info.user_name;
        itemObject.leagueId = e.guild_info.id;
        itemObject.leagueIconId = e.guild_info.icon_id;
        itemObject.nowNum = e.guild_info.now_num;
        itemObject.maxNum = e.guild_info.max_num;
        itemObject.leagueName = e.guild_info.name;
        itemObject.leagueRank = e.guild_info.rank;
        itemObject.leagueCondition = e.guild_info.condition;
        itemObject.leagueLv = e.guild_info.lv;
        itemObject.info = e.guild_info.info;
        // The row stores every field InviteLeagueWin needs, so the click handler passes the
        // ItemData along without another request.
        UIEventListener.Get(itemObject.gameObject).onClick = confirmJoinGuild;
        pushMessageList.repositionNow = true;
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so itemData is still readable when it is passed
    /// to initData below. DestroyImmediate here would make it unusable.
    /// </summary>
    void confirmJoinGuild(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        ItemData itemData = go.GetComponent<ItemData>();
        Destroy(itemData.gameObject);
        Main.Instance.OpenWindow("InviteLeagueWin");
        InviteLeagueWin.Instance.initData(itemData);
    }

    /// <summary>
    /// Adds a friend request row keyed by "pushFriend" plus the requester's user id. The sound
    /// plays before the duplicate check, so it also plays for a repeat.
    /// </summary>
    void pushAddFriend(object obj)
    {
        SoundAction.PlayUISound("sound_GetMail");
        recv_friend_ask e = (recv_friend_ask)obj;
        for (int i = 0; i < pushMessageList.transform.childCount; i++)
        {
            if (pushMessageList.transform.GetChild(i).name == "pushFriend" + e.user_ask_info.user_id)
            {
                return;
            }
        }
        GameObject itemModule = LoadRes.loadRes("ItemSysWinInviteListApplyFriend");
        ItemData itemObject = NGUITools.AddChild(pushMessageList.gameObject, itemModule).AddComponent<ItemData>();
        UISprite itemObjectImg = itemObject.gameObject.GetComponent<UISprite>();
        itemObjectImg.name = "pushFriend" + e.user_ask_info.user_id;
        itemObject.userName = e.user_ask_info.user_name;
        itemObject.userLv = e.user_ask_info.user_lv;
        itemObject.userId = e.user_ask_info.user_id;
        itemObject.userPic = e.user_ask_info.user_pic;
        itemObject.firePower = e.user_ask_info.user_power;
        itemObject.leagueIconId = e.user_ask_info.user_guild_icon_id;
        itemObject.leagueName = e.user_ask_info.user_guild_name;
        UIEventListener.Get(itemObject.gameObject).onClick = confirmAddFriend;
        pushMessageList.repositionNow = true;
    }

    /// <summary>
    /// Like confirmJoinGuild, this relies on Destroy being deferred so itemData survives until
    /// ApplyFriendWin.Instance.initData reads it.
    /// </summary>
    void confirmAddFriend(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        ItemData itemData = go.GetComponent<ItemData>();
        Destroy(itemData.gameObject);
        pushMessageList.repositionNow = true;
        Main.Instance.OpenWindow("ApplyFriendWin");
        ApplyFriendWin.Instance.initData(itemData);
    }


    /// <summary>
    /// Handles the server's order reply. Only a successful result on Android or iPhone with a
    /// positive pay_id goes on to payment. Every other outcome just hides the wait window.
    /// </summary>
    void createOrder(object obj)
    {
        recv_pay_moeny e = (recv_pay_moeny)obj;
        if (IncClass.getBackResult(e.result))
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                //充值渠道
                if (e.pay_id > 0)
                {
                    Common.orderId = e.pay_id;//唯一订单号
                    // Records the charge request in analytics with the order id, product, price
                    // and currency code "CNY". The virtual amount is price × 10, so a readyBuyRMB
                    // of 6 records 60.
                    TDGAVirtualCurrency.OnChargeRequest(Common.orderId.ToString(), Common.productId, Common.readyBuyRMB, "CNY", Common.readyBuyRMB * 10, "Pay");
                    // Android hides the wait window and calls the SDK pay flow. iPhone shows the
                    // buy window instead, leaving the wait window as it is.
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        IncClass.hideWaitWin();
                        SDKInit.pay();
                    }
                    else
                    {
                        IncClass.showBuyRmbWin();
                    }
                }
                else
                {
                    IncClass.hideWaitWin();
                }
            }
            else
            {
                IncClass.hideWaitWin();
            }
        }
        else
        {
            IncClass.hideWaitWin();
        }
    }

    void getPushGift(object obj)
    {
        recv_day_pay_goods e = (recv_day_pay_goods)obj;
        // The limited-offer button shows only if the offer is not hidden, pay_info exists and is
        // not bought, the first payment is done, and function 26 is unlocked.
        limitPayBt.gameObject.SetActive(!e.is_hide && e.pay_info != null && !e.pay_info.isbuy && Common.userVo.is_frist_pay && IncClass.tipUnlockFun(26));
        // This reads the result of the SetActive above. It is also false when a parent is
        // inactive, in which case the offer data and timer are left untouched.
        if (limitPayBt.isActiveAndEnabled)
        {
            Common.limitPayVo = e.pay_info;
            limitTimeNum = Common.limitPayVo.goods_info.last_time;
            if (limitTimeNum > 0)
            {
                // Cancelling first keeps repeated pushes from stacking several one-second timers
                // on the same countdown.
                CancelInvoke("limitPayBtTimer");
                InvokeRepeating("limitPayBtTimer", 0f, 1.0f);
            }
            //推送弹窗
            if (PushGiftWin.Instance)
            {
                PushGiftWin.Instance.getDayGift();
            }
        }
        payActiveList.repositionNow = true;
    }

    /// <summary>
    /// A positive notice_id uses that config entry's text as the template. Otherwise the inline
    /// notice_info is used, and both are filled from parameter_list by addSystemTip.
    /// </summary>
    void getSystemTip(object obj)
    {
        recv_cctv_move e = (recv_cctv_move)obj;
        string _str = string.Empty;
        if (e.notice_id > 0)
        {
            _str = IncClass.addSystemTip(notice_config.GetObj(e.notice_id).Info, e.parameter_list);
        }
        else
        {
            _str = IncClass.addSystemTip(e.notice_info, e.parameter_list);
        }
        // A text containing "null" is only logged and is still queued and shown.
        if (_str.Contains("null"))
        {
            Debug.Log("跑马灯公告数据有问题：" + e.notice_id + "        " + e.notice_info);
        }
        _str = IncClass.replaceChatLocation(_str);
        // Empty results are not queued, so they never open the banner.
        if (!string.IsNullOrEmpty(_str))
        {
            tipStrArr.Add(_str);
            tipMovie();
        }
    }

    /// <summary>
    /// The IsInvoking guard allows only one scroll at a time. New notices wait in tipStrArr until
    /// tipMove finishes and calls back here.
    /// </summary>
    void tipMovie() {
        if (IsInvoking("tipMove")) {
            return;
        }
        if (tipStrArr.Count > 0) {
            systemTipWin.gameObject.SetActive(true);
            tipInfo.transform.localPosition = tipInitPos;
            string str = tipStrArr[0];
            tipStrArr.RemoveAt(0);
            tipInfo.text = str;
            // Each tick moves the text 2 units every 0.017 s, about 59 ticks per second.
            InvokeRepeating("tipMove", 0f, 0.017f);
        }
    }

    /// <summary>
    /// Scrolls left until the label's right edge, x plus width, is at or left of -10. For example,
    /// width 400 starting at x 300 stops after 355 ticks, roughly 6 seconds.
    /// </summary>
    void tipMove() {
        if (tipInfo.transform.localPosition.x + tipInfo.width > -10f)
        {
            tipInfo.transform.localPosition = new Vector2(tipInfo.transform.localPosition.x - 2, tipInfo.transform.localPosition.y);
        }
        else
        {
            // The invoke is cancelled before calling tipMovie, so its IsInvoking guard lets the
            // next queued notice start at once.
            CancelInvoke("tipMove");
            systemTipWin.gameObject.SetActive(false);
            tipMovie();
        }
    }

        #region 任务
        /// <summary>
        /// Merges the pushed task list into the rows. Tasks already received are skipped, a row
        /// with the same task_id is reused, and otherwise a new row is added. Rows for tasks
        /// missing from the push are not removed here; clearTaskList does that.
        /// </summary>
        void getTaskInfo(object obj)
    {
        recv_task_navigate_list e = (recv_task_navigate_list)obj;

        // Rows are built in the shown list, so that each new row has run Awake before initData;
        // the list is hidden again while the chat window exists.
        taskListBox.gameObject.SetActive(true);
        for (int i = 0; i < e.task_list.Count; i++)
        {
            proto_task_info task_info = e.task_list[i];
            if (task_info.is_receive)
            {
                continue;
            }
            GameObject itemObjecr = (GameObject)Resources.Load("ItemSysWinTaskList");
            ItemSysWinTaskList item = null;
            // Linear search through the current rows by dataVo.task_id, so each task updates its
            // existing row rather than duplicating it.
            for (int j = 0; j < taskList.transform.childCount; j++)
            {
                ItemSysWinTaskList tempItem = taskList.transform.GetChild(j).GetComponent<ItemSysWinTaskList>();
                if (tempItem.dataVo.task_id == task_info.task_id)
                {
                    item = tempItem;
                    break;
                }
            }
            if (item == null)
            {
                item = NGUITools.AddChild(taskList.gameObject, itemObjecr).AddComponent<ItemSysWinTaskList>();
                int index = 1;
                item.name = "ItemSysWinTaskList" + index;
                index++;
            }
            item.initData(task_info);
            taskList.repositionNow = true;
        }
        taskListBox.gameObject.SetActive(ChatWin.Instance == null);
    }
    /// <summary>
    /// DestroyImmediate removes the child at once, so childCount falls on each pass. With deferred
    /// Destroy the child would stay until the frame ended and this loop would not end.
    /// </summary>
    public void clearTaskList()
    {
        while (taskList.transform.childCount > 0)
        {
            DestroyImmediate(taskList.transform.GetChild(0).gameObject);
        }
    }
    #endregion

    /// <summary>
    /// The post-decrement shows the current value, then counts down. Starting at 2 it shows 2, 1
    /// and 0, reaches -1, and cancels on the next tick. It does not hide the button.
    /// </summary>
    void limitPayBtTimer()
    {
        if (limitTimeNum >= 0)
        {
            limitTime.text = IncClass.secondToTime(limitTimeNum--);
        }
        else
        {
            CancelInvoke("limitPayBtTimer");
        }
    }

    /// <summary>
    /// Plays the click sound, then picks the action by the clicked object's name. Several cases
    /// open their window only when the matching tipUnlockFun check passes. A name with no case does
    /// nothing more.
    /// </summary>
    void openWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        switch (go.name)
        {
            case "worldTaskBt":
                if (IncClass.tipUnlockFun(106)){
                    Main.Instance.OpenWindow("WorldTaskWin");
                }
                break;
            case "rigBt":
                if (IncClass.tipUnlockFun(42))
                {
                    Main.Instance.OpenWindow("StrengthenWin");
                }
                break;
            case "setBt":
                Main.Instance.OpenWindow("ChatFilterWin");
                break;
            case "collectBt":
                Main.Instance.OpenWindow("PositionListWin");
                break;
            case "taskBt":
                if (IncClass.tipUnlockFun(38))
                {
                    Main.Instance.OpenWindow("TaskWin");
                }
                break;
            case "cardBt":
                if (IncClass.tipUnlockFun(41))
                {
                    Main.Instance.OpenWindow("BoxWin");
                }
                break;
            case "heroBt":
                if (IncClass.tipUnlockFun(43))
                {
                    Main.Instance.OpenWindow("HeroWin");
                }
                break;
            case "battleListBt"://战斗列表  进来不开
                if (IncClass.tipUnlockFun(45))
                {
                    // The battle list button hides itself before its window opens.
                    battleListBt.gameObject.SetActive(false);
                    Main.Instance.OpenWindow("BattleListWin");
                }
                break;
            case "battleReportListBt":
                Main.Instance.OpenWindow("BattleReportListWin");
                break;
            case "repairTipBt":
                Main.Instance.OpenWindow("RepairWin");
                break;
            case "socialBt":
                Main.Instance.OpenWindow("SocialWin");
                break;
            case "saleBt":
                Main.Instance.OpenWindow("PromotionWin");
                break;
            case "firstPayBt":
                Main.Instance.OpenWindow("FirstPayWin");
                break;
            case "activityBt":
                Main.Instance.OpenWindow("ActivityWin");
                break;
            case "addMoneyBt":
            case "shopBt":
                // shopType is set before OpenWindow so ShopWin sees type 1 whether it was reached
                // from addMoneyBt or shopBt.
                Common.shopType = 1;
                Main.Instance.OpenWindow("ShopWin");
                break;
            case "raidBt":
                Main.Instance.OpenWindow("RaidWin");
                break;
            case "leagueBt":
                if (IncClass.tipUnlockFun(39))
                {
                    Main.Instance.OpenWindow("LeagueWin");
                }
                break;
            case "chatBt":
                Main.Instance.OpenWindow("ChatWin");
                break;
            case "bagBt":
                if (IncClass.tipUnlockFun(40))
                {
                    Main.Instance.OpenWindow("BagWin");
                }
                break;
            case "worldMapBt":
                if (IncClass.tipUnlockFun(52))
                {
                    Main.Instance.OpenWindow("WorldMapWin");
                }
                
                break;
            case "nearMapBt":
                Main.Instance.OpenWindow("NearMapWin");
                break;
            case "vipBt":
                Main.Instance.OpenWindow("VipWin");
                break;
            case "marchBt":
                Main.Instance.OpenWindow("MarchWin");
                break;
            case "storyBt":
                Main.Instance.OpenWindow("StoryWin");
                break;
            case "operationBt":
            case "userImg":
                Main.Instance.OpenWindow("OperationWin");
                break;
            case "tradingBt":
                Main.Instance.OpenWindow("TradingWin");
                break;
            case "arenaBt":
                Main.Instance.OpenWindow("ArenaWin");
                break;
            case "limitPayBt":
                Main.Instance.OpenWindow("PushGiftWin");
                break;
            case "exploreBt":
                Main.Instance.OpenWindow("StarExplorationWin");
                break;
            case "buyResBt":
                Main.Instance.OpenWindow("BuyResWin");
                break;
            case "activeOpenBt":
                ItemData itemData = go.GetComponent<ItemData>();
                // A button with an ItemData id above zero opens the drop-down and asks for the
                // activity list. Without one, or with id 0, the full activity centre opens
                // instead.
                if (itemData != null && itemData.id > 0)
                {
                    activeOpenBox.gameObject.SetActive(true);
                    Net.send((ushort)20086);//弹出所有活动
                }
                else
                {
                    Main.Instance.OpenWindow("ActiveCenterWin");
                }
                break;
            case "areaTipBt":
                Main.Instance.OpenWindow("AreaTipWin");
                break;
        }
    }

    /// <summary>
    /// Rebuilds the activity drop-down from Common.activeList. The old rows are destroyed
    /// immediately so the new ones are not laid out beside rows still pending destruction.
    /// </summary>
    public void showActiveBox()
    {
        while (Instance.activeOpenList.transform.childCount > 0)
        {
            DestroyImmediate(Instance.activeOpenList.transform.GetChild(0).gameObject);
        }
        GameObject itemModule = LoadRes.loadRes("ItemSysWinActiveOpenList");
        for (int i = 0; i < Common.activeList.Count; i++)
        {
            proto_active_remind_type_info item = Common.activeList[i];
            int _type = item.type;
            int _begin_time = item.begin_time;
            int _end_time = item.end_time;
            int _funId = item.fun_id;

            int _showTime = 0;
            // Both times are converted to a string and parsed back to DateTime, so they can be
            // subtracted from Common.systemTime.
            DateTime beginTime = System.Convert.ToDateTime(IncClass.convertLongToDateTimeStr(_begin_time));
            DateTime endTime = System.Convert.ToDateTime(IncClass.convertLongToDateTimeStr(_end_time));


            // Seconds until the start. With the start 300 s ahead, the row shows 300 as a start
            // countdown. With it 30 s ahead, the value is 60 or less and drops to 0, so no row is
            // made.
            _showTime = (int)(beginTime - Common.systemTime).TotalSeconds;
            bool isShowEnd = false;
            // Once started, the countdown switches to seconds until the end and isShowEnd is set.
            // With the end 1200 s ahead it shows 1200, and once ended it becomes 0 and is skipped.
            if (_showTime < 0)
            {
                int _showEndTime = (int)(endTime - Common.systemTime).TotalSeconds;
                if (_showEndTime > 0)
                {
                    _showTime = _showEndTime;
                    isShowEnd = true;
                }
                else
                {
                    _showTime = 0;
                }
            }
            else if (_showTime <= 60)
            {
                _showTime = 0;
            }

            Fun fun = Common.funList.Find(delegate (Fun n)
            {
                return n.funId == _funId;
            });
            // Activities with fun_id 0, no matching function, a closed function or a level
            // requirement above the player's level are left out.
            if (_funId == 0 || fun == null || !fun.isOpen || fun.needLv > Common.userVo.user_lv)
            {
                continue;
            }
            
            // Rows are made only while the box is visible in the hierarchy. A call with the box
            // closed just clears the list.
            if (_showTime > 0 && activeOpenBox.activeInHierarchy)
            {
                ItemSysWinActiveOpenList itemObject = NGUITools.AddChild(Instance.activeOpenList.gameObject, itemModule).AddComponent<ItemSysWinActiveOpenList>();
                itemObject.initData(_type, _showTime, isShowEnd);
                if (isShowEnd)
                {
                    // Running activities counting to their end move to the top, ahead of those not
                    // yet started.
                    itemObject.transform.SetAsFirstSibling();
                }
            }
        }
        activeOpenList.repositionNow = true;
    }

    void goJoinLeague(object obj)
    {
        Main.Instance.OpenWindow("LeagueWin");
    }

    /// <summary>
    /// 伸展和收缩按钮
    /// </summary>
    /// <param name="go"></param>
    public void openCloseButton(GameObject go)
    {
        // Target x is the box's current x plus or minus its own width. The newly shown arrow is
        // disabled until movieEnd, so it cannot start a second tween mid-slide.
        SoundAction.PlayUISound("buttonAll");
        float _toPosX = 0;
        switch (go.name)
        {
            case "arrowRightBt":
                _toPosX = functionListBox.transform.localPosition.x + functionListBox.width;
                arrowRightBt.gameObject.SetActive(false);
                arrowLeftBt.gameObject.SetActive(true);
                arrowLeftBt.isEnabled = false;
                break;
            case "arrowLeftBt":
                _toPosX = functionListBox.transform.localPosition.x - functionListBox.width;
                arrowRightBt.gameObject.SetActive(true);
                arrowLeftBt.gameObject.SetActive(false);
                arrowRightBt.isEnabled = false;
                break;
            default:
                break;
        }
        // Tweens the local x over 1 second, then calls movieEnd on this object when done.
        iTween.MoveTo(functionListBox.gameObject, iTween.Hash("x", _toPosX, "easetype", iTween.EaseType.easeOutQuart, "time", 1, "islocal", true, "onComplete", "movieEnd", "onCompleteTarget", gameObject));
    }

    /// <summary>
    /// Re-enables both arrows, then snaps the box to x 15 while the right arrow shows, or x 800
    /// otherwise. If the box is 785 wide, the tween targets match these values.
    /// </summary>
    void movieEnd()
    {
        arrowLeftBt.isEnabled = true;
        arrowRightBt.isEnabled = true;
        functionListBox.transform.localPosition = new Vector2(arrowRightBt.isActiveAndEnabled?15:800, 0);
    }

    /// <summary>
    /// A null go means a call from code. In that case there is no sound, and any pending move
    /// target and map area in Common are kept. A button click clears the move target, and when
    /// leaving the city it also sets mapAreaId to the player's own area.
    /// </summary>
    public void goMap(GameObject go = null)
    {
        if (go != null)
        {
            SoundAction.PlayUISound("buttonAll");
        }
        if (!IncClass.tipUnlockFun(10))
        {
            return;
        }
        if (go != null)
        {
            Common.moveMapX = 0;
            Common.moveMapY = 0;
            Common.moveTargetId = 0;
            Common.moveTargetSortId = 0;
        }
        // Already on the map: the call only recentres on the city and does not reload the scene.
        if (Map.Instance && Map.Instance.isActiveAndEnabled)
        {
            moveToCity(null);
            return;
        }
        else if (CityModule.Instance && CityModule.Instance.isActiveAndEnabled)
        {
            if (go != null)
            {
                Common.mapAreaId = Common.userVo.my_area_id;
            }

            // Destroy takes the CityModule component itself, and the static is cleared below so
            // later checks do not reach the destroyed instance.
            Destroy(CityModule.Instance);
        }
        CityModule.Instance = null;
        Main.Instance.openScene("Map");
    }

    /// <summary>
    /// Saves the map's current x and y into Common before closing it, so a later return to the map
    /// can start there.
    /// </summary>
    public void goCity(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");

        if (Map.Instance)
        {
            Common.moveMapX = Map.Instance.nowMapX;
            Common.moveMapY = Map.Instance.nowMapY;

            Map.Instance.closeWin();
        }

        Map.Instance = null;
        // If the city window is already active, the scene is not reloaded. Map.Instance has still
        // been cleared above.
        if (CityWin.Instance && CityWin.Instance.isActiveAndEnabled)
        {
            return;
        }

        Main.Instance.openScene("City");
    }
    
    /// <summary>
    /// Clears the static Instance and Common.NowWin, so other code does not reach this destroyed
    /// HUD through them.
    /// </summary>
    void OnDestroy()
    {
        StopAllCoroutines();
        Instance = null;
        Common.NowWin = null;
        
    }
}
