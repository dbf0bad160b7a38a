/*
 * Runs an NGUI hero screen: Start requests the hero list with message 11000, and getHeroList
 * builds one entry per hero, orders them and selects one as nowHeroItem. The selected hero then
 * fills either the info tab (showHeroInfo) or the rebirth tab (showWashBox plus the 11009 reply).
 * Button handlers check nowHeroItem and send numbered requests. Replies come back through
 * requestData, which dispatches on the protocol id to handlers that rebuild lists or redraw
 * panels, sharing nowHeroItem, heroItemVos and _washVo. Awake must find every control before Start
 * wires listeners, and closing the window resets Common.chooseHeroId and may ask the war window's
 * server side for fresh data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄界面 
/// </summary>
public class HeroWin : BaseUI
{
    private UIButton infoBt;
    private UIButton washBt;
    private GameObject heroInfoBox;
    private GameObject heroWashBox;
    /// <summary>
    /// Scroll view around the hero grid; it is reset to the top after the list is rebuilt in
    /// getHeroList and, with a delay, after a filter change.
    /// </summary>
    public UIScrollView heroGridBox;
    private UIGrid heroList;
    private UIPanel changeRigBox;
    private UILabel emptyTip;
    private UIScrollView changeRigGridBox;
    private UIGrid changeRigList;
    private UIButton leaveRigBt;
    private UIButton changeRigBt;
    private UIButton boardRigBt;
    private UIButton fireBt;
    private UISprite skillPic;
    private UISprite skillBg;
    private UIButton useExpBt;
    private UIPanel useExpBox;
    private UIGrid useExpList;
    private GameObject formationBt;
    private GameObject changeNameBox;
    private UIPanel shipSortBox;
    private UIButton shipSortListBt;
    private UIButton shipSortBt1;
    private UIButton shipSortBt2;
    private UIButton shipSortBt3;
    private UIButton shipSortBt4;
    private UIButton shipSortBt5;
    private UIButton shipSortAllBt;
    /// <summary>
    /// Hero entries created by getHeroList; chooseShipSort filters over them, addUpdateHero
    /// searches them by hero id, the rig-type count loops rewrite them, and fireHero removes the
    /// fired one.
    /// </summary>
    private List<ItemHeroWinHeroList> heroItemVos = new List<ItemHeroWinHeroList>();
    private GameObject tipBox;
    private UIButton washSaveBt;
    private UILabel heroNum;
    private UIInput inputName;
    /// <summary>
    /// Filled from the selected hero's baptize_list in getHeroWashInfo to draw the current values
    /// in the four rebirth slots.
    /// </summary>
    private List<proto_baptize_info> nowSkillList = new List<proto_baptize_info>();
    /// <summary>
    /// Last wash-info reply; getWashBack and lockWashNeedItem read its need_goods_list to recompute
    /// the material count shown under itemGoods.
    /// </summary>
    private recv_get_hero_baptize_info _washVo = new recv_get_hero_baptize_info();

    public HeroWin() : base()
    {
    }

    //**********************************************************************
    //  控件初始化 与 界面 Awake
    //**********************************************************************
    public override void Awake()
    {
        // Base setup runs first; Instance lets other code reach this window's public methods and
        // is cleared again in OnDestroy.
        base.Awake();
        Instance = this;

        // Controls are found by fixed child paths; if a name is missing from the prefab, Find
        // returns null and the GetComponent call throws, stopping Awake.
        infoBt = transform.Find("infoBt").GetComponent<UIButton>();
        washBt = transform.Find("washBt").GetComponent<UIButton>();
        heroInfoBox = transform.Find("heroInfoBox").gameObject;
        heroWashBox = transform.Find("heroWashBox").gameObject;
        heroGridBox = transform.Find("heroListBox/heroGridBox").GetComponent<UIScrollView>();
        heroList = transform.Find("heroListBox/heroGridBox/heroList").GetComponent<UIGrid>();
        /* 我的英雄信息 **************/
        //changeRigBox
        changeRigBox = heroInfoBox.transform.Find("changeRigBox").GetComponent<UIPanel>();
        skillPic = heroInfoBox.transform.Find("skillPic").GetComponent<UISprite>();
        skillBg = skillPic.transform.Find("skillBg").GetComponent<UISprite>();
        // skillPic gets an ItemData so the press handler wired in Start has an id to show;
        // showHeroInfo sets that id to 80000 plus the passive skill id.
        skillPic.gameObject.AddComponent<ItemData>();
        leaveRigBt = heroInfoBox.transform.Find("leaveRigBt").GetComponent<UIButton>();
        boardRigBt = heroInfoBox.transform.Find("boardRigBt").GetComponent<UIButton>();
        changeRigBt = heroInfoBox.transform.Find("changeRigBt").GetComponent<UIButton>();
        fireBt = heroInfoBox.transform.Find("fireBt").GetComponent<UIButton>();
        changeRigGridBox = changeRigBox.transform.Find("changeRigListBox/changeRigGridBox").GetComponent<UIScrollView>();
        changeRigList = changeRigGridBox.transform.Find("changeRigList").GetComponent<UIGrid>();
        emptyTip = changeRigBox.transform.Find("emptyTip").GetComponent<UILabel>();
        useExpBt = heroInfoBox.transform.Find("useExpBt").GetComponent<UIButton>();
        useExpBox = heroInfoBox.transform.Find("useExpBox").GetComponent<UIPanel>();
        useExpList = useExpBox.transform.Find("useExpListBox/useExpGridBox/useExpList").GetComponent<UIGrid>();
        formationBt = heroInfoBox.transform.Find("formationBt").gameObject;
        heroNum = transform.Find("heroNum").GetComponent<UILabel>();
        changeNameBox = heroInfoBox.transform.Find("changeNameBox").gameObject;
        inputName = changeNameBox.transform.Find("inputName").GetComponent<UIInput>();
        //筛选box
        shipSortBox = transform.Find("shipSortBox").GetComponent<UIPanel>();
        shipSortListBt = transform.Find("shipSortListBt").GetComponent<UIButton>();
        shipSortBt1 = shipSortBox.transform.Find("shipSortListBg/shipSortBt1").GetComponent<UIButton>();
        shipSortBt2 = shipSortBox.transform.Find("shipSortListBg/shipSortBt2").GetComponent<UIButton>();
        shipSortBt3 = shipSortBox.transform.Find("shipSortListBg/shipSortBt3").GetComponent<UIButton>();
        shipSortBt4 = shipSortBox.transform.Find("shipSortListBg/shipSortBt4").GetComponent<UIButton>();
        shipSortBt5 = shipSortBox.transform.Find("shipSortListBg/shipSortBt5").GetComponent<UIButton>();
        shipSortAllBt = shipSortBox.transform.Find("shipSortListBg/shipSortAllBt").GetComponent<UIButton>();
        /* 我的英雄重生界面 ************/
        tipBox = heroWashBox.transform.Find("tipBox").gameObject;
        // ItemGoods is attached once here; the wash handlers later fetch this same component with
        // GetComponent to show the needed material and count.
        GameObject goods = heroWashBox.transform.Find("itemGoods").gameObject;
        goods.AddComponent<ItemGoods>();
        washSaveBt = heroWashBox.transform.Find("washSaveBt").GetComponent<UIButton>();
    }

    //**********************************************************************
    //  Button 监听 与  Window Start
    //**********************************************************************
    public override void Start()
    {
        // Start runs after Awake, so every field used below is already resolved.
        base.Start();
        //左上角两个tab
        UIEventListener.Get(infoBt.gameObject).onClick = showInfoBox;
        UIEventListener.Get(washBt.gameObject).onClick = showWashBox;
        //招募
        UIEventListener.Get(transform.Find("addHeroBt").gameObject).onClick = addHero;
        // onPress, not onClick, so the tip follows the press and release of the skill icon.
        UIEventListener.Get(skillPic.gameObject).onPress = IncClass.desTipWin;
        //我的英雄信息按钮
        UIEventListener.Get(changeRigBox.transform.Find("clickBox").gameObject).onPress = closeRigWin;
        // Boarding and changing a rig both request the rig list; the 11002 reply in getRigList is
        // what opens the box.
        UIEventListener.Get(boardRigBt.gameObject).onClick = sendGetRigList;
        UIEventListener.Get(changeRigBt.gameObject).onClick = sendGetRigList;
        UIEventListener.Get(leaveRigBt.gameObject).onClick = sendUnloadRigList;
        UIEventListener.Get(fireBt.gameObject).onClick = sendFireHero;
        UIEventListener.Get(useExpBt.gameObject).onClick = showExpBox;
        UIEventListener.Get(useExpBox.transform.Find("closeBt").gameObject).onPress = IncClass.closeMiniWin;
        UIEventListener.Get(emptyTip.transform.Find("gotoRigFactoryBt").gameObject).onClick = openRigFactory;
        //我的英雄重命名按钮添加
        UIEventListener.Get(heroInfoBox.transform.Find("changeNameBt").gameObject).onClick = showChangeNameBox;
        UIEventListener.Get(changeNameBox.transform.Find("changeBt").gameObject).onClick = sendChangeHeroName;
        UIEventListener.Get(changeNameBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
        //我的英雄筛选按钮
        UIEventListener.Get(shipSortBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
        UIEventListener.Get(shipSortListBt.gameObject).onClick = showHideSortBox;
        UIEventListener.Get(shipSortBt1.gameObject).onClick = chooseShipSort;
        UIEventListener.Get(shipSortBt2.gameObject).onClick = chooseShipSort;
        UIEventListener.Get(shipSortBt3.gameObject).onClick = chooseShipSort;
        UIEventListener.Get(shipSortBt4.gameObject).onClick = chooseShipSort;
        UIEventListener.Get(shipSortBt5.gameObject).onClick = chooseShipSort;
        UIEventListener.Get(shipSortAllBt.gameObject).onClick = chooseShipSort;
        /* 我的英雄洗练界面 ******/
        UIEventListener.Get(tipBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
        UIEventListener.Get(heroWashBox.transform.Find("washBt").gameObject).onClick = doWash;
        UIEventListener.Get(washSaveBt.gameObject).onClick = sendWashSave;
        UIEventListener.Get(formationBt.gameObject).onClick = openFormationWin;
        UIEventListener.Get(heroWashBox.transform.Find("tipBt").gameObject).onClick = showTips;
        UIEventListener.Get(heroWashBox.transform.Find("tipBox/clickBox").gameObject).onClick = IncClass.closeMiniWin;
        // Every edit of the name field is passed through the word filter in onInputChange.
        EventDelegate.Add(inputName.onChange, onInputChange);
        // The four rebirth slots are the children washBox1 to washBox4; both value labels get an
        // ItemData so a press shows the skill tip, with ids filled in later as 80000 plus
        // skill_id.
        for (int i = 0; i < 4; i++)
        {
            GameObject washBox = heroWashBox.transform.Find("washBox" + (i + 1)).gameObject;
            ItemData itemOld = washBox.transform.Find("oldNumLab").gameObject.AddComponent<ItemData>();
            ItemData itemNew = washBox.transform.Find("newNumLab").gameObject.AddComponent<ItemData>();
            UIEventListener.Get(itemOld.gameObject).onPress = IncClass.desTipWin;
            UIEventListener.Get(itemNew.gameObject).onPress = IncClass.desTipWin;
        }
        //默认显示 英雄信息
        heroInfoBox.gameObject.SetActive(true);
        heroWashBox.gameObject.SetActive(false);
        washSaveBt.gameObject.SetActive(false);
        changeRigBox.gameObject.SetActive(false);
        useExpBox.gameObject.SetActive(false);
        changeNameBox.gameObject.SetActive(false);
        shipSortBox.gameObject.SetActive(false);
        tipBox.gameObject.SetActive(false);


        /* 默认发送消息 ******/
        Net.send(11000);
    }

    #region 显示阵型界面
    /// <summary>
    /// 显示阵型界面
    /// </summary>
    /// <param name="go"></param>
    private void openFormationWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");

        // If the city window exists, its warBox is stored as Common.nowBuild before FormationWin
        // opens; this window then closes.
        if (CityWin.Instance)
        {
            Common.nowBuild = CityWin.Instance.warBox;
        }
        Main.Instance.OpenWindow("FormationWin");
        closeWin();
    }
    #endregion

    #region 打开重生规则界面
    /// <summary>
    /// 打开重生规则界面
    /// </summary>
    /// <param name="go"></param>
    private void showTips(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Shows the rules box; it is closed by its closeBt or clickBox through
        // IncClass.closeMiniWin.
        heroWashBox.transform.Find("tipBox").gameObject.SetActive(true);
    }
    #endregion

    #region 显示英雄信息界面
    /// <summary>
    /// 显示英雄信息界面
    /// </summary>
    /// <param name="go"></param>
    private void showInfoBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // The "_1" sprite marks the selected tab and "_0" the other one, matching showWashBox.
        infoBt.normalSprite = "TypeBt1_1";
        washBt.normalSprite = "TypeBt1_0";
        heroInfoBox.gameObject.SetActive(true);
        heroWashBox.gameObject.SetActive(false);
        showHeroInfo();
    }
    #endregion

    #region 显示重生界面
    /// <summary>
    /// 显示重生界面
    /// </summary>
    /// <param name="go"></param>
    private void showWashBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Every tab switch needs a selected hero; with none, the click does nothing beyond the
        // sound.
        if (nowHeroItem == null) { return; }
        // Heroes with _rank below 3 cannot use rebirth and are sent back to the info tab. Tip 1569
        // appears only if the wash box was not already showing, so it appears on a tab click but
        // not when chooseHero switches to a low-rank hero while the wash tab is open.
        if (nowHeroItem._rank < 3)
        {
            infoBt.normalSprite = "TypeBt1_1";
            washBt.normalSprite = "TypeBt1_0";
            if (!heroWashBox.activeInHierarchy)
            {
                IncClass.tipTextWin(1569);
            }
            heroInfoBox.gameObject.SetActive(true);
            heroWashBox.gameObject.SetActive(false);
            showHeroInfo();
            return;
        }
        infoBt.normalSprite = "TypeBt1_0";
        washBt.normalSprite = "TypeBt1_1";
        heroInfoBox.gameObject.SetActive(false);
        heroWashBox.gameObject.SetActive(true);
        // go is null when chooseHero calls this; only a real click clears the four slots and sets
        // the lock listeners, and chooseHero passes null only while the wash box is already
        // visible from such a click.
        if (go != null)
        {
            //填素描术信息
            for (int i = 0; i < 4; i++)
            {
                GameObject washBox = heroWashBox.transform.Find("washBox" + (i + 1)).gameObject;
                UILabel oldNumLab = washBox.transform.Find("oldNumLab").GetComponent<UILabel>();
                UILabel newNumLab = washBox.transform.Find("newNumLab").GetComponent<UILabel>();
                UILabel tipsLab = washBox.transform.Find("tipsLab").GetComponent<UILabel>();
                UIButton lockBt = washBox.transform.Find("lockBt").GetComponent<UIButton>();
                // Slots are blanked before the request so values from the last hero are not shown
                // while the 11009 reply is pending.
                oldNumLab.text = string.Empty;
                newNumLab.text = string.Empty;
                newNumLab.gameObject.SetActive(false);
                tipsLab.gameObject.SetActive(true);
                lockBt.gameObject.SetActive(false);

                // Assignment with = replaces any earlier handler, so repeated clicks leave one
                // lockWash listener per button.
                UIEventListener.Get(lockBt.gameObject).onClick = lockWash;
            }
        }
        // Requests this hero's rebirth data; getHeroWashInfo draws it when the 11009 reply
        // arrives.
        send_get_hero_baptize_info send = new send_get_hero_baptize_info();
        send.user_hero_id = nowHeroItem._id;
        Net.send(11009, send);
    }
    #endregion

    #region 输入英雄名字时过滤敏感词汇
    private void onInputChange()
    {
        // Rewrites the field with ReplaceKey.doReplace on each change, so filtered words are
        // replaced as they are typed.
        inputName.value = ReplaceKey.doReplace(inputName.value);
    }
    #endregion

    #region 显示改名界面
    /// <summary>
    /// 显示改名界面
    /// </summary>
    /// <param name="go"></param>
    private void showChangeNameBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (nowHeroItem == null) { return; }
        // Heroes with hero_rank 6 cannot be renamed; tip 1566 is shown instead of the box.
        if (nowHeroItem.dataVo.hero_rank == 6)
        {
            IncClass.tipTextWin(1566);
            return;
        }
        changeNameBox.gameObject.SetActive(true);
        UISprite heroBg = changeNameBox.transform.Find("heroBg").GetComponent<UISprite>();
        // Background sprite follows the rank, for example rank 4 gives "HeroBg4".
        heroBg.spriteName = "HeroBg" + nowHeroItem._rank;
        UISprite heroIcon = changeNameBox.transform.Find("heroIcon").GetComponent<UISprite>();
        heroIcon.spriteName = nowHeroItem._heroPic;
        // The field starts with the current name so the player edits it rather than typing from
        // nothing.
        inputName.value = nowHeroItem.dataVo.hero_name;
    }
    #endregion

    #region 发送改名协议
    /// <summary>
    /// 发送改名协议
    /// </summary>
    /// <param name="go"></param>
    private void sendChangeHeroName(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Empty names and names containing '&' are dropped without a message and the box stays
        // open.
        if (nowHeroItem == null || inputName.value == string.Empty || inputName.value.IndexOf("&") != -1)
        {
            return;
        }
        // The new name is applied to the hero data, the info label and the list entry (via
        // initData) before the server answers; the 11008 reply has no case in requestData and goes
        // to IncClass.getResult.
        changeNameBox.gameObject.SetActive(false);
        nowHeroItem.dataVo.hero_name = inputName.value;
        UILabel heroName = heroInfoBox.transform.Find("heroName").GetComponent<UILabel>();
        heroName.text = nowHeroItem.dataVo.hero_name;
        nowHeroItem.initData(nowHeroItem.dataVo);

        send_hero_update_name send = new send_hero_update_name();
        send.name = inputName.value;
        send.user_hero_id = nowHeroItem._id;
        Net.send(11008, send);
    }
    #endregion

    #region 显示隐藏筛选菜单
    /// <summary>
    /// 显示隐藏筛选菜单
    /// </summary>
    /// <param name="go"></param>
    private void showHideSortBox(GameObject go)
    {
        // Toggles the sort menu; isActiveAndEnabled is false while the panel is hidden, so the
        // first click opens it.
        if (shipSortBox.isActiveAndEnabled)
        {
            shipSortBox.gameObject.SetActive(false);
        }
        else
        {
            shipSortBox.gameObject.SetActive(true);
        }
    }
    #endregion

    #region 设置筛选名字和飞船筛选
    /// <summary>
    /// 设置筛选名字、飞船筛选
    /// </summary>
    /// <param name="go"></param>
    private void chooseShipSort(GameObject go)
    {
        try
        {
            // GetComponentInParent also checks the clicked object itself; its sortNameLab text is
            // copied onto shipSortListBt so the menu button shows the chosen filter.
            UIButton shipSortBt = go.GetComponentInParent<UIButton>();
            string sortName = shipSortBt.transform.Find("sortNameLab").GetComponent<UILabel>().text;
            shipSortBox.gameObject.SetActive(false);
            // Maps the button name to a rig type id, with 0 meaning all; a name not listed here
            // leaves nowRigTypeId unchanged.
            switch (go.name)
            {
                case "shipSortBt1":
                    nowRigTypeId = 1;
                    break;
                case "shipSortBt2":
                    nowRigTypeId = 2;
                    break;
                case "shipSortBt3":
                    nowRigTypeId = 3;
                    break;
                case "shipSortBt4":
                    nowRigTypeId = 4;
                    break;
                case "shipSortBt5":
                    nowRigTypeId = 5;
                    break;
                case "shipSortAllBt":
                    nowRigTypeId = 0;
                    break;
            }
            shipSortListBt.transform.Find("sortNameLab").GetComponent<UILabel>().text = sortName;
            // Entries stay visible only when their _rigTypeId matches; for example shipSortBt3
            // sets 3 and hides every entry whose rig type is not 3.
            for (int i = 0; i < heroItemVos.Count; i++)
            {
                ItemHeroWinHeroList __heroItem = heroItemVos[i];
                if (nowRigTypeId == 0 || __heroItem._rigTypeId == nowRigTypeId)
                {
                    __heroItem.gameObject.SetActive(true);
                }
                else
                {
                    __heroItem.gameObject.SetActive(false);
                }
            }
            // The grid lays out again on its next update, and scroll is invoked 0.3 seconds later
            // so the reset happens after the hidden entries have been removed from the layout.
            heroList.repositionNow = true;
            this.Invoke("scroll", 0.3f);
        }
        catch (Exception e)
        {
            // Errors are logged and reported through BuglyAgent tagged with this object's name
            // instead of breaking the click handler.
            Debug.Log(e.StackTrace);
            BuglyAgent.ReportException(e, this.name);
        }
    }
    #endregion

    #region 滚动到前面
    private void scroll()
    {
        // Moves the hero scroll view back to its start position.
        heroGridBox.ResetPosition();
    }
    #endregion

    #region 招募伙伴
    /// <summary>
    /// 招募伙伴
    /// </summary>
    /// <param name="go"></param>
    private void addHero(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Shows a confirm dialog with text 661; openEmployWin runs only if it is accepted.
        IncClass.confirmWin(IncClass.Inter(661), openEmployWin, null);
    }
    #endregion

    #region private void openRigFactory(GameObject go)打开装备制造界面
    /// <summary>
    /// 打开装备制造界面
    /// </summary>
    /// <param name="go"></param>
    private void openRigFactory(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Opens RigFactoryWin and closes this window, which also runs the closeWin cleanup below.
        Main.Instance.OpenWindow("RigFactoryWin");
        closeWin();
    }
    #endregion

    #region 装备制造界面制造成功界面刷新调用
    /// <summary>
    /// 装备制造界面制造成功界面刷新调用
    /// </summary>
    public void refreshData()
    {
        // Called from outside after crafting; the exp list is rebuilt only if its box is visible,
        // so a hidden box is left alone.
        if (useExpBox.isActiveAndEnabled)
        {
            getExpBookItemList();
        }
    }
    #endregion

    #region 显示使用经验书的界面
    /// <summary>
    /// 显示使用经验书的界面
    /// </summary>
    /// <param name="go"></param>
    private void showExpBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // getExpBookItemList both shows the box and fills it.
        getExpBookItemList();
    }
    #endregion

    #region 解雇英雄
    /// <summary>
    /// 解雇英雄
    /// </summary>
    /// <param name="go"></param>
    private void sendFireHero(GameObject go)
    {
        // Needs a selected hero and unlock check 50 to pass; otherwise it returns without playing
        // the sound.
        if (nowHeroItem == null || !IncClass.tipUnlockFun(50))
        {
            return;
        }
        SoundAction.PlayUISound("buttonAll");
        // Only heroes with _state 0 may be fired; showHeroInfo shows the rest tag for that same
        // state. Other states get tip 490.
        if (nowHeroItem._state != 0)
        {
            IncClass.tipWin(IncClass.Inter(490));
            return;
        }
        // Firing needs confirmation with text 524; doFireHero is the accept callback.
        IncClass.confirmWin(IncClass.Inter(524), doFireHero, null);
    }

    /// <summary>
    /// 请求解雇英雄
    /// </summary>
    /// <param name="obj"></param>
    private void doFireHero(object obj)
    {
        // Reads nowHeroItem when the dialog is accepted; the 11005 reply goes to fireHero, which
        // removes the entry.
        send_hero_out send = new send_hero_out();
        send.user_hero_id = nowHeroItem._id;
        Net.send(11005, send);
    }
    #endregion

    #region public void sendUnloadRigList(GameObject go)卸下装备
    /// <summary>
    /// 卸下装备
    /// </summary>
    /// <param name="go"></param>
    public void sendUnloadRigList(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (nowHeroItem == null) { return; }
        // Same state rule as firing: a hero not in state 0 keeps its rig and tip 490 is shown.
        if (nowHeroItem._state != 0)
        {
            IncClass.tipWin(IncClass.Inter(490));
            return;
        }
        // The rig choice box closes at once; the 11004 reply has no case in requestData and goes
        // to IncClass.getResult.
        changeRigBox.gameObject.SetActive(false);

        send_hero_out_rig send = new send_hero_out_rig();
        send.user_hero_id = nowHeroItem._id;
        Net.send(11004, send);
    }
    #endregion

    #region private void closeRigWin(GameObject go, bool s)关闭装备选择界面
    /// <summary>
    /// 关闭装备界面
    /// </summary>
    /// <param name="go"></param>
    private void closeRigWin(GameObject go, bool s)
    {
        // onPress fires for both press and release; only the press (s true) closes the box.
        if (!s)
        {
            return;
        }
        // DestroyImmediate removes the child at once so childCount drops each pass; with a
        // deferred Destroy the count would not change and the loop would not end.
        while (changeRigList.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(changeRigList.transform.GetChild(0).gameObject);
        }
        changeRigBox.gameObject.SetActive(false);
    }
    #endregion

    #region 发送装备替换的封包
    /// <summary>
    /// 发送装备替换的封包
    /// </summary>
    public void sendChangeRig(long __userRigId)
    {
        // Picking the rig the hero already has sends nothing and leaves the box open.
        if (__userRigId == nowHeroItem._userRigId)
        {
            return;
        }
        send_hero_update_rig send = new send_hero_update_rig();
        send.user_hero_id = nowHeroItem._id;
        send.user_rig_id = __userRigId;
        // The 11001 reply has no case in requestData and is handled by IncClass.getResult; the box
        // closes without waiting for it.
        Net.send(11001, send);
        changeRigBox.gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// 发送获取装备列表
    /// </summary>
    private void sendGetRigList(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (nowHeroItem == null) { return; }
        // Rig lists can only be opened for heroes in state 0; others get tip 490.
        if (nowHeroItem._state != 0)
        {
            IncClass.tipWin(IncClass.Inter(490));
            return;
        }
        // The empty tip is hidden until the 11002 reply decides whether the list is empty.
        emptyTip.gameObject.SetActive(false);
        send_hero_user_rig_list send = new send_hero_user_rig_list();
        send.user_hero_id = nowHeroItem._id;
        Net.send(11002, send);
        changeRigList.Reposition();
    }

    /// <summary>
    /// 打开招募英雄
    /// </summary>
    /// <param name="__obj"></param>
    private void openEmployWin(object __obj)
    {
        // Used both after the recruit confirm and when the hero list comes back empty; this window
        // closes after EmployHeroWin opens.
        Main.Instance.OpenWindow("EmployHeroWin");
        closeWin();
    }

    /// <summary>
    /// 点击重生
    /// </summary>
    /// <param name="go"></param>
    private void doWash(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (nowHeroItem == null) { return; }

        // Sends right away without a confirm dialog; the object parameter of doSendRandomSkill
        // fits the confirm-callback shape used by doFireHero.
        doSendRandomSkill(null);

    }

    /// <summary>
    /// 进行重生
    /// </summary>
    /// <param name="obj"></param>
    private void doSendRandomSkill(object obj)
    {
        // The 11010 reply goes to getWashBack, which shows the rolled values and the save button.
        send_baptize_hero send = new send_baptize_hero();
        send.user_hero_id = nowHeroItem._id;
        Net.send(11010, send);
    }

    /// <summary>
    /// 点击保存本次洗练
    /// </summary>
    /// <param name="go"></param>
    private void sendWashSave(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Saves the last rolled values; saveWashBack hides the save button once the 11012 reply
        // reports success.
        Net.send(11012);
    }

    /// <summary>
    /// 切换 素描术的 锁状态
    /// </summary>
    /// <param name="go"></param>
    private void lockWash(GameObject go)
    {
        // The lock state lives only in the sprite name: Lock0 turns into Lock1 and back, and
        // is_lock is read from the new sprite.
        UIButton lockBt = go.GetComponent<UIButton>();
        lockBt.normalSprite = lockBt.normalSprite == "Lock0" ? "Lock1" : "Lock0";
        //发送
        send_lock_hero_baptize send = new send_lock_hero_baptize();
        send.is_lock = lockBt.normalSprite == "Lock1";
        // The slot number comes from the parent's name, for example "washBox3" gives 3; a parent
        // with another name makes short.Parse throw.
        send.position = short.Parse(go.transform.parent.name.Replace("washBox", string.Empty));
        send.user_hero_id = nowHeroItem.dataVo.user_hero_id;
        // The 11011 reply goes to lockWashNeedItem, which updates the material count for the new
        // lock state.
        Net.send(11011, send);
    }

    //**********************************************************************
    //  服务器消息返回方法
    //**********************************************************************


    public void requestData(ServerData e)
    {
        // HeadData is the protocol id; Net.recv decodes the payload by that id before the try
        // block, so only the handlers below fall under the reporting catch.
        ushort protocal_id = e.HeadData;
        object data = Net.recv(protocal_id, e._data);
        try
        {
            switch (protocal_id)
            {
                // Ids without a case, such as 11001, 11004 and 11008, fall to the default branch
                // and are passed to IncClass.getResult.
                case 11000: getHeroList(data); break;
                case 11002: getRigList(data); break;
                case 11003: refreshHeroInfo(data); break;
                case 11005: fireHero(data); break;
                case 11007: returnAddExp(); break;
                case 11009: getHeroWashInfo(data); break;
                case 11010: getWashBack(data); break;//重生
                case 11011: lockWashNeedItem(data); break;
                case 11012: saveWashBack(data); break;
                default:
                    IncClass.getResult(data);
                    break;
            }
        }
        catch (Exception exc)
        {
            Debug.Log(exc.StackTrace);
            BuglyAgent.ReportException(exc, this.name);
        }
    }

    #region private void lockWashNeedItem(object obj)锁面板后重新计算需求材料数量
    /// <summary>
    /// 锁面板后重新计算需求材料数量
    /// </summary>
    /// <param name="obj"></param>
    private void lockWashNeedItem(object obj)
    {
        // On success the shown material count is the base count of the kind-2 goods from _washVo
        // plus need_item_num from this reply; for example base 2 and reply 1 show a need of 3.
        recv_lock_hero_baptize vo = (recv_lock_hero_baptize)obj;
        if (IncClass.getBackResult(vo.result))
        {
            int num = vo.need_item_num;

            ItemGoods needGoods = heroWashBox.transform.Find("itemGoods").GetComponent<ItemGoods>();
            // Goods with goods_sort_id 2 are the material shown in itemGoods; if none is listed,
            // the display is left unchanged.
            proto_goods_info goodsInfo = _washVo.need_goods_list.Find(n =>
            {
                return n.goods_sort_id == 2;
            });
            if (goodsInfo != null)
            {
                Goods goodsVo = IncClass.getGoodsVo(goodsInfo);

                goodsVo._needNum = goodsInfo.num + num;
                needGoods.initData(goodsVo);
            }
        }
    }
    #endregion

    #region 保存返回
    /// <summary>
    /// 保存返回
    /// </summary>
    /// <param name="obj"></param>
    private void saveWashBack(object obj)
    {
        recv_save_baptize_hero vo = (recv_save_baptize_hero)obj;
        // After a successful save the save button is hidden until the next rebirth roll.
        if (IncClass.getBackResult(vo.result))
        {
            washSaveBt.gameObject.SetActive(false);
        }
    }
    #endregion

    #region private void getWashBack(object obj)重生返回
    /// <summary>
    /// 重生返回
    /// </summary>
    /// <param name="obj"></param>
    private void getWashBack(object obj)
    {
        // On success the material display is recomputed from the stored _washVo, and the new
        // values are written into the right-hand labels of each slot named in the reply.
        recv_baptize_hero vo = (recv_baptize_hero)obj;
        if (IncClass.getBackResult(vo.result))
        {
            ItemGoods needGoods = heroWashBox.transform.Find("itemGoods").GetComponent<ItemGoods>();
            proto_goods_info goodsInfo = _washVo.need_goods_list.Find(n =>
            {
                return n.goods_sort_id == 2;
            });
            if (goodsInfo != null)
            {
                Goods goodsVo = IncClass.getGoodsVo(goodsInfo);
                goodsVo._needNum = goodsInfo.num + _washVo.need_item_num;
                needGoods.initData(goodsVo);
            }
            // The save button appears only after a successful roll, so there is always something
            // to save when it is shown.
            washSaveBt.gameObject.SetActive(true);
            if (IncClass.getBackResult(vo.result))
            {
                for (int i = 0; i < vo.baptize_list.Count; i++)
                {
                    proto_baptize_info baptizeVo = vo.baptize_list[i];
                    // posi picks the slot by name, so a posi of 2 writes into washBox2.
                    GameObject washBox = heroWashBox.transform.Find("washBox" + baptizeVo.posi).gameObject;
                    UILabel newNumLab = washBox.transform.Find("newNumLab").GetComponent<UILabel>();
                    UILabel tipsLab = washBox.transform.Find("tipsLab").GetComponent<UILabel>();
                    tipsLab.gameObject.SetActive(false);
                    newNumLab.text = string.Empty;
                    string maxNumStr = string.Empty;
                    // Values are shown as whole numbers unless the skill config marks them as
                    // percent; then num is scaled by 100 with one decimal, for example 0.125
                    // becomes "12.5%".
                    string numStr = ((int)baptizeVo.num).ToString();
                    var skillInfo = skill_config.GetObj(baptizeVo.skill_id);
                    ItemData itemData = newNumLab.GetComponent<ItemData>();
                    // The tip id is 80000 plus skill_id, the same offset used for the old-value
                    // labels and the skill icon.
                    itemData.id = 80000 + baptizeVo.skill_id;
                    if (skillInfo.IsPercent)
                    {
                        numStr = (baptizeVo.num * 100).ToString("f1") + "%";
                    }
                    // A max value is added only when max_num is above 0, formatted through text
                    // 1529 in the same percent or whole-number style as the value.
                    if (baptizeVo.max_num > 0)
                    {
                        if (skillInfo.IsPercent)
                        {
                            maxNumStr = string.Format(IncClass.Inter(1529), (baptizeVo.max_num * 100).ToString("f1") + "%");
                        }
                        else
                        {
                            maxNumStr = string.Format(IncClass.Inter(1529), (int)baptizeVo.max_num);
                        }
                    }

                    newNumLab.gameObject.SetActive(true);
                    string skillStr = skillInfo.Name + "  " + numStr;
                    // The color rank is the ceiling of num / max_num / 0.2, a step for each 20
                    // percent of the cap; for example 30 of 100 gives 0.3 / 0.2 = 1.5, ceiling 2.
                    newNumLab.text = IncClass.rankColor(skillStr, Mathf.CeilToInt(baptizeVo.num / baptizeVo.max_num / 0.2f)) + "  " + maxNumStr;
                }
            }
        }
    }
    #endregion

    #region private void getHeroWashInfo(object obj)获得重生信息
    /// <summary>
    /// 获得重生信息
    /// </summary>
    /// <param name="obj"></param>
    private void getHeroWashInfo(object obj)
    {
        // The reply is kept in _washVo because the lock and roll replies recompute the material
        // count from its need_goods_list.
        recv_get_hero_baptize_info info = (recv_get_hero_baptize_info)obj; //获得vo
        _washVo = info;

        // need_item_num is added to the listed count of the kind-2 material to get the amount
        // shown.
        int num = info.need_item_num;//得洗练石数量
        // Goods with goods_sort_id 4 are the in-game money cost; the label turns red when it
        // exceeds Common.userVo.game_money.
        proto_goods_info gameMoneyInfo = info.need_goods_list.Find(n =>
        {
            return n.goods_sort_id == 4;
        });
        if (gameMoneyInfo != null)
        {
            UILabel costGameMoney = heroWashBox.transform.Find("costGameMoney").GetComponent<UILabel>();//游戏币消耗
            costGameMoney.text = gameMoneyInfo.num.ToString();
            costGameMoney.color = (gameMoneyInfo.num > Common.userVo.game_money) ? ColorType.RedColor : ColorType.NoColor;
        }

        ItemGoods needGoods = heroWashBox.transform.Find("itemGoods").GetComponent<ItemGoods>();
        proto_goods_info goodsInfo = info.need_goods_list.Find(n =>
        {
            return n.goods_sort_id == 2;
        });
        if (goodsInfo != null)
        {
            Goods goodsVo = IncClass.getGoodsVo(goodsInfo);
            goodsVo._needNum = goodsInfo.num + num;
            needGoods.initData(goodsVo);
        }

        // All four slots are cleared first, so any slot without an entry in baptize_list is left
        // showing only its tip label and no lock button.
        for (int i = 0; i < 4; i++)
        {
            GameObject washBox = heroWashBox.transform.Find("washBox" + (i + 1)).gameObject;
            UILabel oldNumLab = washBox.transform.Find("oldNumLab").GetComponent<UILabel>();

            UILabel newNumLab = washBox.transform.Find("newNumLab").GetComponent<UILabel>();
            UILabel tipsLab = washBox.transform.Find("tipsLab").GetComponent<UILabel>();
            UIButton lockBt = washBox.transform.Find("lockBt").GetComponent<UIButton>();
            oldNumLab.text = string.Empty;
            newNumLab.text = string.Empty;
            newNumLab.gameObject.SetActive(false);
            tipsLab.gameObject.SetActive(true);
            lockBt.gameObject.SetActive(false);
        }

        #region 显示显示可以锁住技能格子
        //开启新锁
        for (int i = 0; i < info.branch_num; i++)
        {
            GameObject washBox = heroWashBox.transform.Find("washBox" + (i + 1)).gameObject;
            UILabel tipsLab1 = washBox.transform.Find("tipsLab").GetComponent<UILabel>();
            tipsLab1.text = IncClass.Inter(1609);
        }
        #endregion

        //写入英雄洗练属性
        nowSkillList = nowHeroItem.dataVo.baptize_list;
        for (int i = 0; i < nowSkillList.Count; i++)
        {
            proto_baptize_info baptizeVo = nowSkillList[i];
            GameObject washBox = heroWashBox.transform.Find("washBox" + baptizeVo.posi).gameObject;
            UILabel oldNumLab = washBox.transform.Find("oldNumLab").GetComponent<UILabel>();
            UILabel newNumLab = washBox.transform.Find("newNumLab").GetComponent<UILabel>();
            UILabel tipsLab = washBox.transform.Find("tipsLab").GetComponent<UILabel>();
            UIButton lockBt = washBox.transform.Find("lockBt").GetComponent<UIButton>();
            newNumLab.text = string.Empty;
            string maxNumStr = string.Empty;
            string numStr = ((int)baptizeVo.num).ToString();
            var skillInfo = skill_config.GetObj(baptizeVo.skill_id);
            ItemData itemData = oldNumLab.GetComponent<ItemData>();
            itemData.id = 80000 + baptizeVo.skill_id;
            if (skillInfo.IsPercent)
            {
                numStr = (baptizeVo.num * 100).ToString("f1") + "%";
            }
            if (baptizeVo.max_num > 0)
            {
                if (skillInfo.IsPercent)
                {
                    maxNumStr = string.Format(IncClass.Inter(1529), (baptizeVo.max_num * 100).ToString("f1") + "%");
                }
                else
                {
                    maxNumStr = string.Format(IncClass.Inter(1529), (int)baptizeVo.max_num);
                }
            }
            string skillStr = skillInfo.Name + "  " + numStr;
            // Same color bucket as in getWashBack: ceiling of num / max_num / 0.2.
            oldNumLab.text = IncClass.rankColor(skillStr, Mathf.CeilToInt(baptizeVo.num / baptizeVo.max_num / 0.2f)) + "  " + maxNumStr;
            tipsLab.gameObject.SetActive(false);
            lockBt.gameObject.SetActive(true);

            lockBt.normalSprite = baptizeVo.islock ? "Lock1" : "Lock0";
        }
    }
    #endregion

    private void returnAddExp()
    {
        // Clears the pending flag set in sendAddExp once the 11007 reply arrives.
        isSendAddExp = false;
    }

    /// <summary>
    /// True from sending 11007 in sendAddExp until returnAddExp handles the reply.
    /// </summary>
    public bool isSendAddExp = false;

    /// <summary>
    /// 获取经验书列表
    /// </summary>
    private void getExpBookItemList()
    {
        // Items with Item_Sort_Id 4 are the ones listed as exp items here.
        List<item_config> itemVos = item_config.GetList(false).FindAll(n => n.Item_Sort_Id == 4);
        useExpBox.gameObject.SetActive(true);

        // Rows are reused when a child already holds the same goods id and added only for new ids,
        // so reopening the box updates rows instead of duplicating them; rows are never removed
        // here.
        GameObject prefabItem = LoadRes.loadRes("ItemHeroUseExpList");
        for (int i = 0; i < itemVos.Count; i++)
        {
            // Each row's goods data is built by IncClass.getGoodsVo with kind 2 and the config id.
            Goods goodsVo = IncClass.getGoodsVo(2, itemVos[i].Id);
            //是否已有这个道具
            ItemHeroUseExpList list = null;
            for (int j = 0; j < useExpList.transform.childCount; j++)
            {
                ItemHeroUseExpList thisItem = useExpList.transform.GetChild(j).GetComponent<ItemHeroUseExpList>();
                if (thisItem.itemGoods.goodsVo._goodsId == goodsVo._goodsId)
                {
                    list = thisItem;
                    break;
                }
            }
            if (list == null)
            {
                list = NGUITools.AddChild(useExpList.gameObject, prefabItem).AddComponent<ItemHeroUseExpList>();
            }
            list.initData(goodsVo);
        }
        useExpList.repositionNow = true;
    }
    /// <summary>
    /// 解雇英雄
    /// </summary>
    /// <param name="obj"></param>
    private void fireHero(object obj)
    {
        // On success the fired hero's entry is removed from heroItemVos and destroyed at once, so
        // childCount below is already one lower.
        recv_hero_out vo = (recv_hero_out)obj;
        if (IncClass.getBackResult(vo.result))
        {
            for (int i = 0; i < heroList.transform.childCount; i++)
            {
                ItemHeroWinHeroList thisItem = heroList.transform.GetChild(i).GetComponent<ItemHeroWinHeroList>();
                if (thisItem && thisItem._id == vo.user_hero_id)
                {
                    this.heroItemVos.Remove(thisItem);
                    UnityEngine.Object.DestroyImmediate(thisItem.gameObject);
                    break;
                }
            }
            heroList.repositionNow = true;
            // keepWithinPanel stops the grid from leaving an empty gap after an entry is removed.
            heroList.keepWithinPanel = true;
            // Count label uses the stored max from the last list reply, for example 4 remaining of
            // 10 shows "4/10".
            heroNum.text = heroList.transform.childCount + "/" + _maxHeroNum;
            // The first remaining entry becomes the selected hero; when none remain, no new hero
            // is chosen here.
            if (heroList.transform.childCount > 0)
            {
                chooseHero(heroList.transform.GetChild(0).GetComponent<ItemHeroWinHeroList>());
            }
        }
    }

    private void getRigList(object obj)
    {
        recv_hero_user_rig_list vo = (recv_hero_user_rig_list)obj;

        // The box opens and its old rows are destroyed before the new list is added, so each reply
        // replaces the list rather than adding to it.
        changeRigBox.gameObject.SetActive(true);
        while (changeRigList.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(changeRigList.transform.GetChild(0).gameObject);
        }
        GameObject prefabItem = LoadRes.loadRes("ItemRigHeroList");
        // An empty list shows emptyTip, whose gotoRigFactoryBt opens the rig factory.
        if (vo.rig_list.Count > 0)
        {
            emptyTip.gameObject.SetActive(false);
        }
        else
        {
            emptyTip.gameObject.SetActive(true);
        }
        for (int i = 0; i < vo.rig_list.Count; i++)
        {
            proto_rig_info rigVo = vo.rig_list[i];

            ItemHeroWinRigList list = NGUITools.AddChild(changeRigList.gameObject, prefabItem).AddComponent<ItemHeroWinRigList>();
            // Rows are named ItemRigHeroList1, ItemRigHeroList2 and so on in reply order.
            list.gameObject.name = "ItemRigHeroList" + (i + 1);
            list.initData(rigVo);
        }
        changeRigList.repositionNow = true;
    }

    /// <summary>
    /// Updates heroes that are already listed: addUpdateHero without a prefab looks each one up by
    /// id and reinitializes it, so heroes not yet in heroItemVos are not added.
    /// </summary>
    private void refreshHeroInfo(object obj)
    {
        recv_hero_ref_hero vo = (recv_hero_ref_hero)obj;
        for (int i = 0; i < vo.hero_list.Count; i++)
        {
            proto_hero_info heroVo = vo.hero_list[i];
            ItemHeroWinHeroList heroItem = addUpdateHero(heroVo, null);
        }
        if (nowHeroItem)
        {
            // Choosing the current hero again redraws whichever tab is open; if the rig box is
            // open, its list is requested again so it reflects the change.
            chooseHero(nowHeroItem);
            if (changeRigBox.isActiveAndEnabled)
            {
                send_hero_user_rig_list send = new send_hero_user_rig_list();
                send.user_hero_id = nowHeroItem._id;
                Net.send(11002, send);
            }
        }
        // Each entry's rig_type_num is set from rig_type_list for its rig type, or 0 when that
        // type is missing, and the entry is reinitialized to show it.
        for (int i = 0; i < heroItemVos.Count; i++)
        {
            ItemHeroWinHeroList __heroItem = heroItemVos[i];
            if (__heroItem == null)
            {
                continue;
            }
            proto_user_rig_type_num typeNum = vo.rig_type_list.Find(n =>
            {
                return n.rig_type_id == __heroItem.dataVo.rig_type_id;
            });
            __heroItem.dataVo.rig_type_num = (short)(typeNum == null ? 0 : typeNum.num);
            __heroItem.initData(__heroItem.dataVo);
        }
    }
    /// <summary>
    /// 英雄伙伴个数
    /// </summary>
    private int _maxHeroNum;
    /// <summary>
    /// Full rebuild: old entries are destroyed, new ones are created from the prefab and ordered,
    /// one is chosen, and rig-type counts are applied at the end.
    /// </summary>
    private void getHeroList(object obj)
    {
        recv_get_hero_list vo = (recv_get_hero_list)obj;
        while (heroList.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(heroList.transform.GetChild(0).gameObject);
        }

        GameObject prefabItem = LoadRes.loadRes("ItemHeroWinHeroList");
        List<proto_hero_info> heroVos = vo.hero_list;
        _maxHeroNum = vo.max_num;
        heroNum.text = heroVos.Count + "/" + _maxHeroNum;
        int noRigInt = 0;
        // With no heroes the count label still shows "0/max", and confirm text 496 offers the
        // recruit window; nothing is chosen.
        if (heroVos.Count == 0)
        {
            IncClass.confirmWin(IncClass.Inter(496), openEmployWin, null);
            return;
        }
        bool isChoose = false;
        ItemHeroWinHeroList newItem = null;
        for (int i = 0; i < heroVos.Count; i++)
        {
            proto_hero_info heroVo = heroVos[i];
            newItem = addUpdateHero(heroVo, prefabItem);
            // Heroes without a rig get a name with their rig type and a running number, for
            // example the second such hero of type 2 becomes "ItemHeroListFree2_2".
            if (newItem._userRigId == 0)
            {
                newItem.gameObject.name = "ItemHeroListFree" + newItem._rigTypeId + "_" + (++noRigInt);
            }
            this.heroItemVos.Add(newItem);
            // With Common.chooseHeroId set, that hero is moved to the front and chosen, and each
            // other hero is moved to index 1 right behind the front. For A, B, C with B chosen the
            // order ends B, C, A.
            if (Common.chooseHeroId > 0)
            {
                if (Common.chooseHeroId == newItem._id)
                {
                    newItem.transform.SetAsFirstSibling();
                    chooseHero(newItem);
                    isChoose = true;
                    if (newItem._userRigId == 0)
                    {
                        // A chosen hero without a rig gets a button hint on boardRigBt.
                        IncClass.buttonTip(boardRigBt);
                    }
                }
                else
                {
                    newItem.transform.SetSiblingIndex(1);
                }
            }
            else if (newItem._userRigId > 0)
            {
                // With no hero preset, heroes that have a rig are moved to the front one by one,
                // so they end up first in reverse arrival order and heroes without a rig follow.
                newItem.transform.SetAsFirstSibling();
            }


        }

        // When no preset hero was found, the first child after reordering is chosen.
        if (!isChoose)
        {

            chooseHero(heroList.transform.GetChild(0).GetComponent<ItemHeroWinHeroList>());
        }
        heroList.repositionNow = true;
        // The scroll view is reset right after the layout flag is set, bringing the list back to
        // its start.
        heroGridBox.ResetPosition();
        for (int i = 0; i < this.heroItemVos.Count; i++)
        {
            ItemHeroWinHeroList __heroItem = this.heroItemVos[i];
            proto_user_rig_type_num typeNum = vo.rig_type_list.Find(n =>
            {
                return n.rig_type_id == __heroItem.dataVo.rig_type_id;
            });
            __heroItem.dataVo.rig_type_num = (short)(typeNum == null ? 0 : typeNum.num);
            __heroItem.initData(__heroItem.dataVo);
        }
    }

    /// <summary>
    /// With a prefab a new child entry is created under heroList, and without one the existing
    /// entry with the same user_hero_id is looked up in heroItemVos; either way it is reinitialized
    /// with the new data and returned.
    /// </summary>
    private ItemHeroWinHeroList addUpdateHero(proto_hero_info __hVo, GameObject __prefab)
    {
        ItemHeroWinHeroList heroItem;
        if (__prefab == null)
        {
            heroItem = this.heroItemVos.Find(n =>
            {
                return n._id == __hVo.user_hero_id;
            });
        }
        else
        {
            heroItem = NGUITools.AddChild(heroList.gameObject, __prefab).AddComponent<ItemHeroWinHeroList>();
        }
        heroItem.initData(__hVo);
        return heroItem;
    }
    /// <summary>
    /// Draws the info tab from nowHeroItem, so a hero must be selected; each control is looked up
    /// by path on every call.
    /// </summary>
    private void showHeroInfo()
    {

        UILabel heroName = heroInfoBox.transform.Find("heroName").GetComponent<UILabel>();//名字
        UISprite heroBg = heroInfoBox.transform.Find("heroBg").GetComponent<UISprite>();//背景
        UISprite heroIcon = heroInfoBox.transform.Find("heroIcon").GetComponent<UISprite>();//头像
        UILabel heroLv = heroInfoBox.transform.Find("heroLv").GetComponent<UILabel>();//等级
        UILabel heroExp = heroInfoBox.transform.Find("heroExp").GetComponent<UILabel>();//经验
        UISprite heroExpPro = heroInfoBox.transform.Find("heroExpPro").GetComponent<UISprite>();//经验条
        UILabel heroQuality1 = heroInfoBox.transform.Find("heroQuality1").GetComponent<UILabel>();//统率
        UILabel heroQuality2 = heroInfoBox.transform.Find("heroQuality2").GetComponent<UILabel>();//操控
        UILabel heroQuality3 = heroInfoBox.transform.Find("heroQuality3").GetComponent<UILabel>();//知觉
        UILabel captainLab = heroQuality1.transform.Find("heroQualityEffect").GetComponent<UILabel>();
        UILabel controlLab = heroQuality2.transform.Find("heroQualityEffect").GetComponent<UILabel>();
        UILabel perceiveLab = heroQuality3.transform.Find("heroQualityEffect").GetComponent<UILabel>();
        UILabel heroRigSort = heroInfoBox.transform.Find("heroRigSort").GetComponent<UILabel>();//战船类型  
        UISprite warTip = heroInfoBox.transform.Find("warTip").GetComponent<UISprite>();//出战标签
        UISprite freeTip = heroInfoBox.transform.Find("freeTip").GetComponent<UISprite>();//休息中标签
        UISprite noRigTip = heroInfoBox.transform.Find("noRigTip").GetComponent<UISprite>();//没有装备飞船标签
        UILabel rigName = heroInfoBox.transform.Find("rigBox/rigName").GetComponent<UILabel>();//战船名字
        UITexture rigBigImg = heroInfoBox.transform.Find("rigBox/rigBigImg").GetComponent<UITexture>();//战船图片
        UISprite rigRank = heroInfoBox.transform.Find("rigBox/star").GetComponent<UISprite>();//战船等级


        UISprite rigHpPro = heroInfoBox.transform.Find("rigBox/rigHpPro").GetComponent<UISprite>();//战船血条1
        UILabel firePower = heroInfoBox.transform.Find("rigBox/battlePoint").GetComponent<UILabel>();//火力值
        UISprite rigLvSprite = heroInfoBox.transform.Find("rigBox/rigLv").GetComponent<UISprite>();//T1等级
        UILabel shipTypeLabel = heroInfoBox.transform.Find("rigBox/shipTypeLab").GetComponent<UILabel>();//战船职业
        #region 阵型信息
        UISprite formationIcon = formationBt.transform.Find("img").GetComponent<UISprite>();//阵型img
        UILabel formationName = formationBt.transform.Find("nameLab").GetComponent<UILabel>();//阵型名字
        UILabel formationLvLab = formationBt.transform.Find("lv").GetComponent<UILabel>();
        // The formation button shows only when formation_lv is above 0, but the formation config
        // is still read and applied to it either way.
        formationBt.gameObject.SetActive(nowHeroItem.dataVo.formation_lv > 0);
        formation_config formationVo = formation_config.GetObj(nowHeroItem.dataVo.formation_id);
        formationIcon.spriteName = formationVo.Pic;
        formationName.text = formationVo.Name;
        formationLvLab.text = "Lv." + nowHeroItem.dataVo.formation_lv;
        #endregion

        // Only the first passive skill is shown; for example skill id 12 on a rank 4 hero uses
        // "Skill_12" with "SkillRank4" behind it.
        skillPic.gameObject.SetActive(nowHeroItem.dataVo.passive_skill_list.Count > 0);
        //技能图标和底框更新
        if (nowHeroItem.dataVo.passive_skill_list.Count > 0)
        {
            int skillId = nowHeroItem.dataVo.passive_skill_list[0].skill_id;
            skillPic.GetComponent<ItemData>().id = 80000 + skillId; //修改点击对应的ID
            skillPic.spriteName = "Skill_" + skillId; //修改技能图标
            skillBg.spriteName = "SkillRank" + nowHeroItem._rank; //修改技能底框
        }


        firePower.text = nowHeroItem._firePower.ToString();
        heroName.text = nowHeroItem.dataVo.hero_name;
        heroBg.spriteName = "HeroBg" + nowHeroItem._rank;
        heroIcon.spriteName = nowHeroItem._heroPic;
        heroLv.text = "Lv." + nowHeroItem._lv.ToString();
        // NGUI color markup [2CFF72] … [-] colors the max value; the bar is the ratio, for example
        // 150 of 600 fills 0.25.
        heroExp.text = nowHeroItem._nowExp + "/" + "[2CFF72]" + nowHeroItem._maxExp + "[-]";
        heroExpPro.fillAmount = (float)nowHeroItem._nowExp / (float)nowHeroItem._maxExp;
        heroQuality1.text = nowHeroItem.dataVo.hero_catain + "(+" + nowHeroItem.dataVo.hero_catain_add + ")";
        heroQuality2.text = nowHeroItem.dataVo.hero_control + "(+" + nowHeroItem.dataVo.hero_control_add + ")";
        heroQuality3.text = nowHeroItem.dataVo.hero_perceive + "(+" + nowHeroItem.dataVo.hero_perceive_add + ")";
        // Effects are scaled to percent and truncated, for example 0.157 shows as 15%.
        captainLab.text = string.Format(IncClass.Inter(385), ((int)(nowHeroItem.dataVo.captain_eff * 100)) + "%");
        controlLab.text = string.Format(IncClass.Inter(386), ((int)(nowHeroItem.dataVo.control_eff * 100)) + "%");
        perceiveLab.text = string.Format(IncClass.Inter(387), ((int)(nowHeroItem.dataVo.perceive_eff * 100)) + "%");
        // The rig type text id is 387 plus the rig type id, so type 2 uses text 389.
        heroRigSort.text = IncClass.Inter(387 + nowHeroItem._rigTypeId);

        // Rig name, stars, big image, tier sprite and rig class only show when the hero has a rig.
        rigName.text = nowHeroItem.dataVo.user_rig_id > 0 ? nowHeroItem._rigName : string.Empty;
        rigRank.gameObject.SetActive(nowHeroItem.dataVo.user_rig_id > 0);
        rigBigImg.gameObject.SetActive(nowHeroItem._userRigId > 0);
        rigLvSprite.gameObject.SetActive(nowHeroItem._userRigId > 0);
        shipTypeLabel.gameObject.SetActive(nowHeroItem._userRigId > 0);
        // The big image is loaded from Resources only when a rig exists and its path is not empty;
        // otherwise the previous texture stays on the hidden object.
        if (nowHeroItem._userRigId > 0 && nowHeroItem._rigBigPic != string.Empty)
        {
            rigBigImg.mainTexture = (Texture2D)Resources.Load(nowHeroItem._rigBigPic);
            rigLvSprite.spriteName = "rigLv" + nowHeroItem._rigRank;
            shipTypeLabel.text = rig_type_config.GetObj(nowHeroItem._rigTypeId).Name;
        }


        // Five ranks fill the star sprite, so rank 3 gives 0.6.
        rigRank.fillAmount = nowHeroItem._rigRank / 5f;

        rigHpPro.fillAmount = (float)nowHeroItem._nowHp / (float)nowHeroItem._maxHp;


        // Both tags are hidden first; without a rig only noRigTip shows. With a rig, states 1, 4
        // and 5 show the battle tag (text 1594 for state 1, 1593 for the others) and state 0 shows
        // the rest tag.
        warTip.gameObject.SetActive(false);
        freeTip.gameObject.SetActive(false);
        noRigTip.gameObject.SetActive(nowHeroItem._userRigId == 0);
        if (nowHeroItem._userRigId > 0)
        {
            warTip.gameObject.SetActive(nowHeroItem._state == 1 || nowHeroItem._state == 4 || nowHeroItem._state == 5);
            UILabel warLabel = warTip.transform.Find("stateLab").GetComponent<UILabel>();
            warLabel.text = nowHeroItem._state == 1 ? IncClass.Inter(1594) : IncClass.Inter(1593);
            freeTip.gameObject.SetActive(nowHeroItem._state == 0);
        }

        // A hero with a rig can change or remove it; one without can only board one.
        if (nowHeroItem._userRigId > 0)
        {
            changeRigBt.gameObject.SetActive(true);
            boardRigBt.gameObject.SetActive(false);
            leaveRigBt.gameObject.SetActive(true);
        }
        else
        {
            changeRigBt.gameObject.SetActive(false);
            boardRigBt.gameObject.SetActive(true);
            leaveRigBt.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The selected hero entry; it is set only in chooseHero, and most handlers return early while
    /// it is null.
    /// </summary>
    public ItemHeroWinHeroList nowHeroItem;
    /// <summary>
    /// Clears the old entry's highlight, highlights the new one, sets the rig buttons and redraws
    /// whichever tab is showing.
    /// </summary>
    public void chooseHero(ItemHeroWinHeroList __item)
    {
        if (nowHeroItem)
        {
            nowHeroItem.cancelChoose();
        }
        nowHeroItem = __item;
        nowHeroItem.choose();
        if (__item._userRigId > 0)
        {
            changeRigBt.gameObject.SetActive(true);
            boardRigBt.gameObject.SetActive(false);
            leaveRigBt.gameObject.SetActive(true);
        }
        else
        {
            changeRigBt.gameObject.SetActive(false);
            boardRigBt.gameObject.SetActive(true);
            leaveRigBt.gameObject.SetActive(false);
        }
        // On the wash tab the rebirth data is requested again for the new hero through
        // showWashBox(null), which also sends low-rank heroes back to the info tab.
        if (heroWashBox.activeInHierarchy)
        {
            showWashBox(null);
        }
        else
        {
            showHeroInfo();
        }
    }
    #region public void addHeroExp()增加英雄经验
    /// <summary>
    /// Exp items used since the last 11007 request; sendAddExp sends and resets it.
    /// </summary>
    public short useExpItemNum;//需要发给服务器的使用道具数量
    /// <summary>
    /// 增加英雄经验
    /// </summary>
    /// <param name="__goodsId"></param>
    /// <param name="__exp"></param>
    public void addHeroExp(int __goodsId, int __exp)
    {
        // Exp is added locally and the bar and label redraw before the server confirms. When exp
        // reaches the max, for example 550 + 100 against 600, the level-up sound plays and the
        // count is sent; below the max, uses keep adding up until sendAddExp is called.
        if (nowHeroItem != null)
        {
            nowHeroItem._nowExp += __exp;
            UISprite heroExpPro = heroInfoBox.transform.Find("heroExpPro").GetComponent<UISprite>();//经验条
            heroExpPro.fillAmount = (float)nowHeroItem._nowExp / (float)nowHeroItem._maxExp;
            UILabel heroExp = heroInfoBox.transform.Find("heroExp").GetComponent<UILabel>();//经验
            heroExp.text = nowHeroItem._nowExp + "/" + "[2CFF72]" + nowHeroItem._maxExp + "[-]";
            useExpItemNum++;
            if (nowHeroItem._nowExp >= nowHeroItem._maxExp)
            {
                SoundAction.PlayUISound("heroUpSound");//英雄升级
                sendAddExp(__goodsId);
            }
        }
    }


    /// <summary>
    /// 发送增加英雄经验
    /// </summary>
    public void sendAddExp(int __goodsId)
    {
        // Sends only when at least one use is counted; the whole count goes with the single goods
        // id passed here, and isSendAddExp stays true until the reply.
        if (useExpItemNum > 0)
        {
            isSendAddExp = true;
            send_hero_use_exp_item send = new send_hero_use_exp_item();
            send.goods_id = __goodsId;
            send.num = useExpItemNum;
            send.user_hero_id = nowHeroItem._id;
            Net.send(11007, send);
            useExpItemNum = 0;
        }
    }

    #endregion

    /// <summary>
    /// Clearing Common.chooseHeroId makes the next open use the default ordering; when the war
    /// window is open, it is sent 10618 for battle type 7 and 10600 otherwise.
    /// </summary>
    public override void closeWin()
    {
        base.closeWin();
        Common.chooseHeroId = 0;
        if (WarWin.Instance)
        {
            if (Common.battleType == 7)
            {
                Net.send(10618);
            }
            else 
            {
                Net.send(10600);
            }
        }
    }

    /// <summary>
    /// Current rig type filter set by chooseShipSort; 0 shows all heroes.
    /// </summary>
    private int nowRigTypeId = 0;//0-全部

    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    public static HeroWin Instance;
    public override void OnDestroy()
    {
        // Clearing Instance and Common.NowWin after base cleanup drops these references to the
        // destroyed window.
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}
