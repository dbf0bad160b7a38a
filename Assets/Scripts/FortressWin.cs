/*
 * Runs the fortress building window, which shows either a list of replacement equipment
 * (chooseBox) or the building's upgrade panel (buildInfoBox). Start picks the panel by whether the
 * building has equipment ids. If equipment data is already on Common.nowBuild, it fills the
 * upgrade panel at once; otherwise it asks the server for replacement options, which requestData
 * routes to getResetEquipInfo for listing. The upgrade panel shows resource costs, equipment
 * effects now and at the next level, and prerequisite buildings, and any unmet prerequisite
 * disables the upgrade button. The change-equipment button switches back to the choose panel and
 * requests the options again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FortressWin : BaseUI
{

    GameObject chooseBox;//选择备用皮肤界面
    GameObject noFortressBox;//什么都没有的时候的界面
    GameObject buildInfoBox;//建造装甲


    UIButton buildLvUpBt;//建筑升级按钮

    UIButton changeEquipBt;

    UIGrid resList;//建筑升级需要资源
    UIGrid chooseList;//确认替换宝具列表

    public static FortressWin Instance;

    proto_rig_info baseVo;

    bool isInherit;
    /// <summary>
    /// Read from the building data in getFortressInfo; a value of zero or below hides the
    /// change-equipment button.
    /// </summary>
    public int _inheritNeedMoney;
    public ItemFortressWinChooseList nowChooseItem;

    /// <summary>
    /// Widget lookups are skipped when there is no current building. Start checks the same
    /// condition and returns, so neither stage touches the uncached fields.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        Instance = this;

        if (Common.nowBuild == null)
        {
            return;
        }
        chooseBox = transform.Find("chooseBox").gameObject;
        chooseList = chooseBox.transform.Find("chooseListBox/chooseGridBox/chooseList").GetComponent<UIGrid>();

        buildInfoBox = transform.Find("buildInfoBox").gameObject;
        buildLvUpBt = buildInfoBox.transform.Find("buildLvUpBt").GetComponent<UIButton>();

        resList = buildLvUpBt.transform.Find("resList").GetComponent<UIGrid>();

        changeEquipBt = buildInfoBox.transform.Find("changeEquipBt").GetComponent<UIButton>();
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();
        if (Common.nowBuild == null)
        {
            return;
        }

        UIEventListener.Get(chooseBox.transform.Find("closePanel/closeBt").gameObject).onClick = clickCloseWin;
        UIEventListener.Get(buildInfoBox.transform.Find("closeBt").gameObject).onClick = clickCloseWin;

        UIEventListener.Get(buildLvUpBt.gameObject).onClick = sendBuildUp;

        UIEventListener.Get(changeEquipBt.gameObject).onClick = showReadyChangeEquip;

        // Exactly one panel is visible: zero equipment ids shows the choose panel, and one or more
        // shows the upgrade panel.
        chooseBox.gameObject.SetActive(Common.nowBuild.dataVo.equip_id_list.Count == 0);
        buildInfoBox.gameObject.SetActive(Common.nowBuild.dataVo.equip_id_list.Count > 0);

        // Hidden by default; getFortressInfo shows it only when the inherit cost is positive.
        changeEquipBt.gameObject.SetActive(false);

        // When equipment data is already present, the panel is filled locally. Otherwise
        // replacement options are requested from the server.
        if (Common.nowBuild != null && Common.nowBuild.equipGoodsVo != null)
        {
            getFortressInfo();
        }
        else
        {
            send_get_fort_replace_info __send = new send_get_fort_replace_info();
            __send.user_build_id = Common.nowBuild._id;

            Net.send(10403, __send);
        }

    }

    /// <summary>
    /// Checks money, then metal, then particle against the building's needs. The first shortfall
    /// opens a confirm dialog with its own purchase argument and stops, so one click raises at most
    /// one dialog; for example, enough money but too little metal shows only the metal dialog. The
    /// upgrade is sent only when all three suffice, and the window then closes.
    /// </summary>
    void sendBuildUp(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (Common.nowBuild.dataVo.need_game_money > Common.userVo.game_money)
        {
            IncClass.confirmWin(IncClass.Inter(785), IncClass.openBuyResWin, (sbyte)4);
            return;
        }
        if (Common.nowBuild.dataVo.need_met > Common.userVo.metal)
        {
            IncClass.confirmWin(IncClass.Inter(784), IncClass.openBuyResWin, (sbyte)8);
            return;
        }
        if (Common.nowBuild.dataVo.need_par > Common.userVo.particle)
        {
            IncClass.confirmWin(IncClass.Inter(944), IncClass.openBuyResWin, (sbyte)9);
            return;
        }

        send_build_up __send = new send_build_up();
        __send.build_id = Common.nowBuild._buildId;

        Net.send(10303, __send);

        //这里应该关闭界面
        closeWin();
    }

    /// <summary>
    /// Returns to the choose panel and asks the server again for replacement options, which
    /// getResetEquipInfo rebuilds into chooseList.
    /// </summary>
    void showReadyChangeEquip(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        chooseBox.gameObject.SetActive(true);
        buildInfoBox.gameObject.SetActive(false);

        send_get_fort_replace_info __send = new send_get_fort_replace_info();
        __send.user_build_id = Common.nowBuild._id;

        Net.send(10403, __send);
    }

    /// <summary>
    /// Decodes the reply by command number and routes the replacement-info reply to
    /// getResetEquipInfo. Any other reply goes to IncClass.getResult. Errors inside the switch are
    /// logged with their stack trace and reported.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort CMD = e.HeadData;
        object __obj = Net.recv(CMD, e._data);

        try
        {
            switch (CMD)
            {


                case 10403:
                    getResetEquipInfo(__obj);
                    break;
                default:
                    IncClass.getResult(__obj);
                    break;
            }

        }
        catch (Exception ex)
        {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, this.name);
        }
    }

    /// <summary>
    /// Fills the upgrade panel from Common.nowBuild. It returns without changes for a level-0
    /// building or one without equipment data.
    /// </summary>
    public void getFortressInfo()
    {
        if (Common.nowBuild._lv == 0 || Common.nowBuild.equipGoodsVo == null)
            return;
        _inheritNeedMoney = Common.nowBuild.dataVo.inherit_need_money;

        if (_inheritNeedMoney <= 0)
        {
            changeEquipBt.gameObject.SetActive(false);
        }
        else
        {
            changeEquipBt.gameObject.SetActive(true);
        }

        chooseBox.gameObject.SetActive(false);
        buildInfoBox.gameObject.SetActive(true);

        // Each cost label is shown only when its cost is above zero, and it turns red when the
        // player holds less. For example, a need of 500 metal with 300 held shows 500 in red.
        UILabel __lvUpGameMoney = resList.transform.Find("lvUpGameMoney").GetComponent<UILabel>();
        __lvUpGameMoney.gameObject.SetActive(Common.nowBuild.dataVo.need_game_money > 0);
        __lvUpGameMoney.text = Common.nowBuild.dataVo.need_game_money.ToString();
        __lvUpGameMoney.color = (Common.userVo.game_money < Common.nowBuild.dataVo.need_game_money) ? ColorType.RedColor : ColorType.NoColor;

        UILabel __lvUpParticle = resList.transform.Find("lvUpParticle").GetComponent<UILabel>();
        __lvUpParticle.gameObject.SetActive(Common.nowBuild.dataVo.need_par > 0);
        __lvUpParticle.text = Common.nowBuild.dataVo.need_par.ToString();
        __lvUpParticle.color = (Common.userVo.particle < Common.nowBuild.dataVo.need_par) ? ColorType.RedColor : ColorType.NoColor;

        UILabel __lvUpMetal = resList.transform.Find("lvUpMetal").GetComponent<UILabel>();
        __lvUpMetal.gameObject.SetActive(Common.nowBuild.dataVo.need_met > 0);
        __lvUpMetal.text = Common.nowBuild.dataVo.need_met.ToString();
        __lvUpMetal.color = (Common.userVo.metal < Common.nowBuild.dataVo.need_met) ? ColorType.RedColor : ColorType.NoColor;

        UILabel __buildCountTime = buildInfoBox.transform.Find("buildCountTime").GetComponent<UILabel>();
        // Remaining time until the next level, converted from seconds to display text.
        __buildCountTime.text = IncClass.secondToTime(Common.nowBuild._nextNeedTime);

        UILabel __buildTitle = buildInfoBox.transform.Find("buildTitle").GetComponent<UILabel>();
        __buildTitle.text = Common.nowBuild.buildSortConfigVo.Name;

        UILabel __equipNameLab = buildInfoBox.transform.Find("equipNameLab").GetComponent<UILabel>();
        __equipNameLab.text = Common.nowBuild.equipGoodsVo._name;

        UILabel __buildLvLab = buildInfoBox.transform.Find("buildLv").GetComponent<UILabel>();
        __buildLvLab.text = "Lv." + Common.nowBuild._lv;

        // The next-level label shows only if the upgrade config has a row for this building sort
        // at the current level plus one, so it hides at the top level.
        UILabel __nextBuildLv = buildInfoBox.transform.Find("nextBuildLv").GetComponent<UILabel>();
        __nextBuildLv.text = "Lv." + (Common.nowBuild._lv + 1);
        __nextBuildLv.gameObject.SetActive(
            build_up_config.GetList(false).Find(
            n => n.Build_Sort_Id == Common.nowBuild._buildSortId && n.Lv == Common.nowBuild._lv + 1) != null
            );

        // The sprite is sized to the atlas sprite's own width and height.
        UISprite __buildInfoImg = buildInfoBox.transform.Find("buildInfoImg").GetComponent<UISprite>();
        __buildInfoImg.spriteName = Common.nowBuild.equipGoodsVo._bigPic;
        __buildInfoImg.width = __buildInfoImg.GetAtlasSprite().width;
        __buildInfoImg.height = __buildInfoImg.GetAtlasSprite().height;

        // All three effect rows are hidden first; the loop below re-shows at most three of them,
        // one per effect.
        buildInfoBox.transform.Find("equipQuality1").gameObject.SetActive(false);
        buildInfoBox.transform.Find("equipQuality2").gameObject.SetActive(false);
        buildInfoBox.transform.Find("equipQuality3").gameObject.SetActive(false);


        Goods __goodsVo = Common.nowBuild.equipGoodsVo;

        // Shows each effect's current and next value. The arrow sprite carrying the next value is
        // visible only when the next number is higher. _nextEffList is read at the same index as
        // _effList, so the two lists line up by position.
        for (int i = 0; i < __goodsVo._effList.Count && i < 3; i++)
        {
            EquipEff __eff = __goodsVo._effList[i];
            EquipEff __nextEff = __goodsVo._nextEffList[i];

            UILabel __equipQuality = buildInfoBox.transform.Find("equipQuality" + (i + 1)).GetComponent<UILabel>();
            __equipQuality.gameObject.SetActive(true);
            __equipQuality.text = __eff.eff_name;

            UILabel __qualityNumBefore = __equipQuality.transform.Find("qualityNumBefore").GetComponent<UILabel>();
            __qualityNumBefore.text = __eff.eff_str;
            UISprite __qualityImg = __equipQuality.transform.Find("qualityImg").GetComponent<UISprite>();
            UILabel __qualityNumAfter = __qualityImg.transform.Find("qualityNumAfter").GetComponent<UILabel>();
            __qualityNumAfter.text = __nextEff.eff_str;
            __qualityImg.gameObject.SetActive(__eff.eff_num < __nextEff.eff_num);
        }

        UIGrid __buildList = buildInfoBox.transform.Find("buildListBox/buildGridBox/buildList").GetComponent<UIGrid>();



        // DestroyImmediate removes each child right away, so childCount drops on every pass and
        // the loop ends. A deferred Destroy would leave childCount unchanged within this loop.
        while (__buildList.transform.childCount > 0)
        {
            DestroyImmediate(__buildList.transform.GetChild(0).gameObject);
        }
        GameObject __item = LoadRes.loadRes("ItemBuildInfoLvUpBuildList");

        // Adds one row per prerequisite in front_list. With no list, no rows are added and the
        // upgrade button keeps its current enabled state.
        if (Common.nowBuild.dataVo.front_list != null)
        {
            for (int i = 0; i < Common.nowBuild.dataVo.front_list.Count; i++)
            {
                proto_build_front_info __buildConfigItem = Common.nowBuild.dataVo.front_list[i];
                short __buildSortId = __buildConfigItem.build_sort_id;
                int __buildLv = __buildConfigItem.need_lv;


                build_sort_config __buildSortConfigVo = build_sort_config.GetObj(__buildSortId);

                build_up_config __buildConfigVo = build_up_config.GetList(false).Find(n => n.Build_Sort_Id == __buildSortId && n.Lv == __buildLv);

                ItemData __itemData = NGUITools.AddChild(__buildList.gameObject, __item).AddComponent<ItemData>();

                UISprite __imgUi = __itemData.transform.Find("buildImg").GetComponent<UISprite>();
                __imgUi.spriteName = __buildConfigVo.Pic;
                int __imgWidth = __imgUi.GetAtlasSprite().width;
                int __imgHeight = __imgUi.GetAtlasSprite().height;

                // Fits the picture inside a 260 by 220 box while keeping its aspect ratio: each
                // axis gets its own shrink factor, and the smaller factor is used. For example,
                // 520x220 gives factors 0.5 and 1, so the rate is 0.5 and the size becomes
                // 260x110. Images already inside the box keep a rate of 1.
                float __xs = 1;
                float __ys = 1;
                float __rate = 1;

                if (__imgWidth > 260)
                {
                    __xs = 260f / __imgWidth;
                }
                if (__imgHeight > 220)
                {
                    __ys = 220f / __imgHeight;
                }
                __rate = __xs > __ys ? __ys : __xs;
                __imgUi.width = (int)(__imgWidth * __rate);
                __imgUi.height = (int)(__imgHeight * __rate);

                UILabel __nameLab = __itemData.transform.Find("nameLab").GetComponent<UILabel>();
                __nameLab.text = __buildSortConfigVo.Name;
                UILabel __itemBuildLv = __itemData.transform.Find("buildLv").GetComponent<UILabel>();
                // Looks up the player's building of this sort; if there is none, the level text
                // becomes a localized string instead. A row counts as met only when such a
                // building exists with a level of at least need_lv.
                Build __buildItemVo = Common.allBuildItemVos.Find(n => n._buildSortId == __buildSortId);
                if (__buildItemVo != null)
                {
                    __itemBuildLv.text = "Lv." + __buildLv;
                }
                else
                {
                    __itemBuildLv.text = IncClass.Inter(800);
                }
                bool __isBuildLvUp = true;
                if (__buildItemVo == null || __buildItemVo._lv < __buildLv)
                {
                    __isBuildLvUp = false;
                }
                __itemBuildLv.color = __isBuildLvUp ? ColorType.GreenColor : ColorType.RedColor;
                __nameLab.color = __isBuildLvUp ? ColorType.GreenColor : ColorType.RedColor;
                // The go button appears only on unmet rows. The stored id is the building sort
                // that gotoBuild reads on click.
                __itemData.transform.Find("goBt").gameObject.SetActive(!__isBuildLvUp);
                __itemData.id = __buildSortId;

                // One unmet row is enough to disable the upgrade button.
                if (!__isBuildLvUp)
                {
                    buildLvUpBt.isEnabled = false;
                }
                UIEventListener.Get(__itemData.gameObject).onClick = gotoBuild;


            }

            __buildList.repositionNow = true;
        }

    }

    /// <summary>
    /// Reads the sort id stored on the clicked row, passes it with 1 to IncClass.gotoTask, then
    /// closes the window.
    /// </summary>
    void gotoBuild(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        int sortId = go.GetComponent<ItemData>().id;

        IncClass.gotoTask(1, sortId);

        closeWin();
    }

    /// <summary>
    /// Rebuilds the choose list from the reply. Old entries are destroyed immediately, then one
    /// item per equipment entry is added from the prefab and named with a 1-based index; the first
    /// is ItemFortressWinChooseList1.
    /// </summary>
    void getResetEquipInfo(object obj)
    {
        recv_get_fort_replace_info __obj = (recv_get_fort_replace_info)obj;

        while (chooseList.transform.childCount > 0)
        {
            DestroyImmediate(chooseList.transform.GetChild(0).gameObject);
        }

        GameObject __itemChooseGo = LoadRes.loadRes("ItemFortressWinChooseList");

        List<proto_goods_info> __equipList = __obj.equip_list;

        for (int j = 0; j < __equipList.Count; j++)
        {
            proto_goods_info __equipItem = __equipList[j];
            ItemFortressWinChooseList __item = NGUITools.AddChild(chooseList.gameObject, __itemChooseGo).AddComponent<ItemFortressWinChooseList>();
            __item.name = "ItemFortressWinChooseList" + (j + 1);
            __item.initData(__equipItem);
        }
        chooseList.repositionNow = true;
    }

    /// <summary>
    /// Shows the upgrade panel without changing chooseBox.
    /// </summary>
    public void openBuildInfoWin()
    {
        SoundAction.PlayUISound("buttonAll");
        buildInfoBox.gameObject.SetActive(true);
    }

    /// <summary>
    /// Clears the static instance and the global current-window reference when the window is
    /// destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}
