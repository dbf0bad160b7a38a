/*
 * Builds and drives the home-city screen, which shows a draggable panel of buildings, a pop-up row
 * of action buttons for the selected building, and wreckage markers. Awake looks up the scene
 * objects and adds FunctionButton components. Start adds Build components, wires click handlers
 * and sends the first server requests. Server replies arrive through requestData, which hands them
 * to loaders that copy building and wreckage data onto the matching scene objects. The selected
 * building is kept both in nowBuild and in Common.nowBuild; hiding the button row clears only the
 * first, so the windows opened from the row read the second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CityWin : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no city screen exists.
    /// </summary>
    public static CityWin Instance;		// 实例
    public UIPanel effectPanel;		// 特效容器
    public UISprite clickBox;		// 面板拖动点击区域
    private UITexture cityBg;		// 城市背景贴图
    private UIPanel buildButtonList;		// 功能按钮面板
    private GameObject buildButtonGrid;		// 功能按钮面板
    private FunctionButton operationBt;		// 建筑操作按钮
    private FunctionButton overviewBt;		// 详细按钮
    public FunctionButton lvUpBt;		// 升级按钮
    private FunctionButton quickBuildBt;		// 快速建造按钮
    private FunctionButton cancelBuildBt;		// 取消建造按钮
    public FunctionButton scienceBt;		// 科技所按钮
    public FunctionButton battleScienceBt;		// 战术研究按钮
    public FunctionButton strengthenBt;		// 强化室按钮
    public FunctionButton makeShipBt;		// 飞船工厂按钮
    private FunctionButton employBt;		// 聘请英雄按钮
    private FunctionButton challengeBt;		// 挑战英雄按钮
    public FunctionButton tradingBt;		// 交易所按钮
    public FunctionButton interiorBt;		// 内政厅按钮
    public FunctionButton buyResBt;		// 兑换资源按钮
    public FunctionButton formationBt;		// 编队按钮
    private FunctionButton enterSpecialShopBt;		// 进入特惠商店按钮
    public FunctionButton autoShopBt;		// 自动购买列表按钮
    private FunctionButton storyBt;		// 剧情按钮
    private FunctionButton armyBt;		// 防御军按钮
    /// <summary>
    /// The order of the Add calls in Awake sets the left-to-right order of the visible buttons,
    /// because the layout numbers active buttons by their index in this list.
    /// </summary>
    private List<FunctionButton> buildButtonVos = new List<FunctionButton>();		// 建筑面板按钮集合
    public Build coreBox;		// 核心舱
    public Build exploreBox;		// 远征港
    public Build scienceBox;		// 科技所
    public Build shipBox;		// 飞船工厂
    private Build employBox;		// 英雄酒馆
    public Build warBox;		// 战争指挥部
    private Build specialWarehouseBox;		// 特殊物资库
    private Build metalBox;		// 金属矿场
    private Build particleBox;		// 晶矿矿场
    private Build metalWarehouseBox;		// 金属仓库
    private Build particleWarehouseBox;		// 晶矿仓库
    public Build tradingBox;		// 交易所
    private Build defensiveFieldBox;		// 防御空间站
    public UIPanel buildPanel;		// 建筑面板
    public UIPanel movePanel;		// 可拖动面板
    /// <summary>
    /// Cleared whenever the button row is hidden. openBuildButtonGroup compares against it, so that
    /// a second click on the same building closes the row instead of reopening it.
    /// </summary>
    public Build nowBuild;		// 当前建筑
    public UIButton specialShopBt;		// 特惠商店按钮
    public UIButton marchBt;		// 出征按钮
    public UIButton raidBt;		// 扫荡按钮
    public UIButton arenaBt;		// 竞技场按钮
    /// <summary>
    /// Nothing in the code shown here reads this field.
    /// </summary>
    private Vector2 __buildScale = new Vector2();	// 建筑物的缩放大小
    /// <summary>
    /// Only the first building list that arrives closes the loading window; later lists leave it
    /// alone.
    /// </summary>
    private bool isFirstLoad = true;
    
    /// <summary>
    /// Awake only caches lookups and adds components. Click wiring and network traffic wait until
    /// Start, so other objects that read Instance during their own Awake find the fields already
    /// filled.
    /// </summary>
    void Awake()
    {
        // Instance is assigned before any lookup. If a Find below returns null and throws,
        // Instance is still set.
        Instance = this;
        this.effectPanel = this.transform.Find("effectPanel").GetComponent<UIPanel>();
        this.clickBox = this.transform.Find("clickBox").GetComponent<UISprite>();
        this.buildPanel = this.transform.Find("buildPanel").GetComponent<UIPanel>();
        this.movePanel = this.buildPanel.transform.Find("movePanel").GetComponent<UIPanel>();
        this.cityBg = this.transform.Find("cityBg").GetComponent<UITexture>();
        this.buildButtonList = this.movePanel.transform.Find("buildButtonList").GetComponent<UIPanel>();
        this.buildButtonGrid = this.buildButtonList.transform.Find("buildButtonGrid").gameObject;
        // FunctionButton is added at run time, not read with GetComponent, so the scene objects
        // need not carry it beforehand.
        this.operationBt = this.buildButtonGrid.transform.Find("operationBt").gameObject.AddComponent<FunctionButton>();
        this.overviewBt = this.buildButtonGrid.transform.Find("overviewBt").gameObject.AddComponent<FunctionButton>();
        this.makeShipBt = this.buildButtonGrid.transform.Find("makeShipBt").gameObject.AddComponent<FunctionButton>();
        this.strengthenBt = this.buildButtonGrid.transform.Find("strengthenBt").gameObject.AddComponent<FunctionButton>();
        this.scienceBt = this.buildButtonGrid.transform.Find("scienceBt").gameObject.AddComponent<FunctionButton>();
        this.battleScienceBt = this.buildButtonGrid.transform.Find("battleScienceBt").gameObject.AddComponent<FunctionButton>();
        this.employBt = this.buildButtonGrid.transform.Find("employBt").gameObject.AddComponent<FunctionButton>();
        this.challengeBt = this.buildButtonGrid.transform.Find("challengeBt").gameObject.AddComponent<FunctionButton>();
        this.tradingBt = this.buildButtonGrid.transform.Find("tradingBt").gameObject.AddComponent<FunctionButton>();
        this.interiorBt = this.buildButtonGrid.transform.Find("interiorBt").gameObject.AddComponent<FunctionButton>();
        this.buyResBt = this.buildButtonGrid.transform.Find("buyResBt").gameObject.AddComponent<FunctionButton>();
        this.formationBt = this.buildButtonGrid.transform.Find("formationBt").gameObject.AddComponent<FunctionButton>();
        // The function button is named "specialShopBt" in the hierarchy, which is the name openWin
        // and openBuildButtonGroup2 test for. The movePanel button found later in Awake has the
        // same name.
        this.enterSpecialShopBt = this.buildButtonGrid.transform.Find("specialShopBt").gameObject.AddComponent<FunctionButton>();
        this.autoShopBt = this.buildButtonGrid.transform.Find("autoShopBt").gameObject.AddComponent<FunctionButton>();
        this.storyBt = this.buildButtonGrid.transform.Find("storyBt").gameObject.AddComponent<FunctionButton>();
        this.armyBt = this.buildButtonGrid.transform.Find("armyBt").gameObject.AddComponent<FunctionButton>();
        this.lvUpBt = this.buildButtonGrid.transform.Find("lvUpBt").gameObject.AddComponent<FunctionButton>();
        this.quickBuildBt = this.buildButtonGrid.transform.Find("quickBuildBt").gameObject.AddComponent<FunctionButton>();
        this.cancelBuildBt = this.buildButtonGrid.transform.Find("cancelBuildBt").gameObject.AddComponent<FunctionButton>();
        // Every FunctionButton added above goes into buildButtonVos, so the layout loops see each
        // of them.
        this.buildButtonVos.Add(this.operationBt);
        this.buildButtonVos.Add(this.overviewBt);
        this.buildButtonVos.Add(this.makeShipBt);
        this.buildButtonVos.Add(this.strengthenBt);
        this.buildButtonVos.Add(this.scienceBt);
        this.buildButtonVos.Add(this.battleScienceBt);
        this.buildButtonVos.Add(this.employBt);
        this.buildButtonVos.Add(this.challengeBt);
        this.buildButtonVos.Add(this.tradingBt);
        this.buildButtonVos.Add(this.interiorBt);
        this.buildButtonVos.Add(this.buyResBt);
        this.buildButtonVos.Add(this.formationBt);
        this.buildButtonVos.Add(this.enterSpecialShopBt);
        this.buildButtonVos.Add(this.autoShopBt);
        this.buildButtonVos.Add(this.storyBt);
        this.buildButtonVos.Add(this.armyBt);
        this.buildButtonVos.Add(this.lvUpBt);
        this.buildButtonVos.Add(this.quickBuildBt);
        this.buildButtonVos.Add(this.cancelBuildBt);
        // These four buttons live on movePanel, not in the button grid, so they stay out of
        // buildButtonVos and the row layout.
        this.specialShopBt = this.movePanel.transform.Find("specialShopBt").GetComponent<UIButton>();
        this.marchBt = this.movePanel.transform.Find("marchBt").GetComponent<UIButton>();
        this.raidBt = this.movePanel.transform.Find("raidBt").GetComponent<UIButton>();
        this.arenaBt = this.movePanel.transform.Find("arenaBt").GetComponent<UIButton>();
    }

    /// <summary>
    /// Runs once, after Awake. Later re-entries to the city go through initData, which replays only
    /// the music, the function list, the battleType 7 check and the city info request.
    /// </summary>
    void Start()
    {
        SoundAction.PlayMusic("city");
        // Any exception thrown while starting the background coroutine is swallowed, so the rest
        // of Start still runs.
        try
        {
            StartCoroutine(loadBg());
        }
        catch
        {
        }
        // A click on the empty drag area closes the building button row.
        UIEventListener.Get(this.clickBox.gameObject).onClick = this.hideBuildButtonList;
        this.coreBox = this.movePanel.transform.Find("coreBox").gameObject.AddComponent<Build>();
        // Each named building uses its type constant as both its sort id and its build id.
        // loadBuildList later finds the object by the build id that the server sends.
        this.coreBox._buildSortId = this.coreBox._buildId = (short)IncConst.EBuildType.COREBOX;
        this.exploreBox = this.movePanel.transform.Find("exploreBox").gameObject.AddComponent<Build>();
        this.exploreBox._buildSortId = this.exploreBox._buildId = (short)IncConst.EBuildType.EXPLOREBOX;
        this.scienceBox = this.movePanel.transform.Find("scienceBox").gameObject.AddComponent<Build>();
        this.scienceBox._buildSortId = this.scienceBox._buildId = (short)IncConst.EBuildType.SCIENCEBOX;
        this.shipBox = this.movePanel.transform.Find("shipBox").gameObject.AddComponent<Build>();
        this.shipBox._buildSortId = this.shipBox._buildId = (short)IncConst.EBuildType.SHIPBOX;
        this.employBox = this.movePanel.transform.Find("employBox").gameObject.AddComponent<Build>();
        this.employBox._buildSortId = this.employBox._buildId = (short)IncConst.EBuildType.EMPLOYBOX;
        this.warBox = this.movePanel.transform.Find("warBox").gameObject.AddComponent<Build>();
        this.warBox._buildSortId = this.warBox._buildId = (short)IncConst.EBuildType.WARBOX;
        this.specialWarehouseBox = this.movePanel.transform.Find("specialWarehouseBox").gameObject.AddComponent<Build>();
        this.specialWarehouseBox._buildSortId = this.specialWarehouseBox._buildId = (short)IncConst.EBuildType.SPECIALWAREHOUSE;
        this.metalBox = this.movePanel.transform.Find("metalBox").gameObject.AddComponent<Build>();
        this.metalBox._buildSortId = this.metalBox._buildId = (short)IncConst.EBuildType.METALBOX;
        this.particleBox = this.movePanel.transform.Find("particleBox").gameObject.AddComponent<Build>();
        this.particleBox._buildSortId = this.particleBox._buildId = (short)IncConst.EBuildType.PARTICLEBOX;
        this.metalWarehouseBox = this.movePanel.transform.Find("metalWarehouseBox").gameObject.AddComponent<Build>();
        this.metalWarehouseBox._buildSortId = this.metalWarehouseBox._buildId = (short)IncConst.EBuildType.METALWAREHOUSE;
        this.particleWarehouseBox = this.movePanel.transform.Find("particleWarehouseBox").gameObject.AddComponent<Build>();
        this.particleWarehouseBox._buildSortId = this.particleWarehouseBox._buildId = (short)IncConst.EBuildType.PARTICLEWAREHOUSE;
        this.tradingBox = this.movePanel.transform.Find("tradingBox").gameObject.AddComponent<Build>();
        this.tradingBox._buildSortId = this.tradingBox._buildId = (short)IncConst.EBuildType.TRADINGBOX;
        this.defensiveFieldBox = this.movePanel.transform.Find("defensiveFieldBox").gameObject.AddComponent<Build>();
        this.defensiveFieldBox._buildSortId = this.defensiveFieldBox._buildId = (short)IncConst.EBuildType.DEFENSIVEFIELD;
        
        // The shared list is cleared first, so a fresh Start does not keep Build references from
        // an earlier city screen.
        Common.allBuildItemVos.Clear();
        // The loop runs before the fortress components are added below. The fortress Builds added
        // there are not collected here and do not get the building-row handler.
        for (int i = 0; i < this.movePanel.transform.childCount; i++)
        {
            Build BuildTmp = this.movePanel.transform.GetChild(i).GetComponent<Build>();
            if (BuildTmp == null)
            {
                continue;
            }
            Common.allBuildItemVos.Add(BuildTmp);
            UIEventListener.Get(BuildTmp.buildBt.gameObject).onClick = this.openBuildButtonGroup;
        }
        
        // Twelve fortress slots named fortress1 to fortress12 share the FORTRESS sort id. Their
        // build ids count up from FORTRESS; for example, fortress3 gets FORTRESS + 2. A click
        // opens the fortress window, not the button row.
        for (int j = 0; j < 12; j++)
        {
            Build fortress = this.movePanel.transform.Find("fortress" + (j + 1)).gameObject.AddComponent<Build>();
            fortress._buildSortId = (short)IncConst.EBuildType.FORTRESS;
            fortress._buildId = (short)((int)IncConst.EBuildType.FORTRESS + j);
            UIEventListener.Get(fortress.buildBt.gameObject).onClick = this.openFortressWin;
        }
        
        // Ten wreckage slots named wreckage1 to wreckage10 start hidden. loadWreckageList shows
        // the ones that the server lists.
        for (int n = 0; n < 10; n++)
        {
            ItemWreckage iWreckage = this.movePanel.transform.Find("wreckage" + (n + 1)).gameObject.AddComponent<ItemWreckage>();
            iWreckage.gameObject.SetActive(false);
        }
        
        // All these buttons share one handler, and openWin decides what to open from the clicked
        // object's name.
        UIEventListener.Get(this.operationBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.overviewBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.lvUpBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.makeShipBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.strengthenBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.scienceBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.battleScienceBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.employBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.challengeBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.tradingBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.interiorBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.buyResBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.formationBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.enterSpecialShopBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.autoShopBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.storyBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.armyBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.quickBuildBt.gameObject).onClick = this.sendGetQuickBuildMoney;
        UIEventListener.Get(this.cancelBuildBt.gameObject).onClick = this.cancelBuild;
        // The row starts hidden and only appears once a building or the special-shop button is
        // clicked.
        this.buildButtonList.gameObject.SetActive(false);
        (this.shipBox.transform.Find("redPoint")).gameObject.SetActive(false);
        (this.exploreBox.transform.Find("redPoint")).gameObject.SetActive(false);
        UIEventListener.Get(this.specialShopBt.gameObject).onClick = this.openBuildButtonGroup2;
        UIEventListener.Get(this.marchBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.raidBt.gameObject).onClick = this.openWin;
        UIEventListener.Get(this.arenaBt.gameObject).onClick = this.openWin;
        // The reply to this request is handled by getCityInfo through requestData, which fills in
        // the buildings and wreckage.
        Net.send((ushort)ECommand.CITY_INFO_GET);
        Net.send((ushort)ECommand.USER_ATTACT_USER_INFO_S2CGET);
        // The seven-day check is sent only when its feature is unlocked and new_step is 0. The VIP
        // check below uses the same pattern.
        if (IncClass.tipUnlockFun((uint)IncConst.EUnlockFunType.ENTERPRISE) && Common.userVo.new_step == 0)
        {
            Net.send((ushort)ECommand.USER_SEVEN_DAYS_S2C);
        }
        
        if (IncClass.tipUnlockFun((uint)IncConst.EUnlockFunType.ENTERSPECIALSTORE) && Common.userVo.new_step == 0)
        {
            Net.send((ushort)ECommand.USER_SHOW_DAY_VIP_EXP);
        }
        
        IncClass.refreshRedPoint();
        // The march, raid and arena buttons are wired above but hidden here, so they only respond
        // once other code shows them again.
        this.raidBt.gameObject.SetActive(false);
        this.marchBt.gameObject.SetActive(false);
        this.arenaBt.gameObject.SetActive(false);
        IncClass.getFunList();
        Common.areaName = map_area_config.GetObj(Common.userVo.my_area_id).Name;
        // When Common.battleType is 7, the march window opens straight away on entering the city.
        if (Common.battleType == 7)
        {
            Main.Instance.OpenWindow("MarchWin");
        }
        
        // Asks for the city list of the current map area, taken from Common.mapAreaId.
        send_map_ui_get_city_list sendTmp = new send_map_ui_get_city_list();
        sendTmp.map_area_id = Common.mapAreaId;
        Net.send((ushort)ECommand.Map_City_List_Get, sendTmp);
        IncClass.setSkyBoxColor();
    }

	/// <summary>
	/// 刷新界面
	/// </summary>
    public void refreshData()
    {
    }

	/// <summary>
	/// 加载背景图
	/// </summary>
    IEnumerator loadBg()
    {
        // Reads the background image through WWW from the path Data.getFilePath gives. The
        // coroutine pauses at the yield until the load finishes.
        string filepath = Data.getFilePath("cityBg.jpg");
        WWW getData = new WWW(filepath);
        yield return getData;
        
        // The UITexture widget is resized to the loaded image's pixel size, so the background is
        // shown at 1:1 instead of being stretched to the old widget size.
        Texture2D tmpTexture = getData.texture;
        this.cityBg.mainTexture = tmpTexture;
        this.cityBg.width = tmpTexture.width;
        this.cityBg.height = tmpTexture.height;
    }

	/// <summary>
	/// 重新初始化界面
	/// </summary>
    public void initData()
    {
        // Does nothing if the screen is already active or no user id is set yet (0). A second call
        // while visible therefore does not send a duplicate city request.
        if ((this.isActiveAndEnabled) || (Common.userId == 0))
        {
            return;
        }
        
        SoundAction.PlayMusic("city");
        // The object is activated before the requests go out, because requestData drops every
        // reply that arrives while the screen is inactive.
        this.gameObject.SetActive(true);
        IncClass.getFunList();
        if (Common.battleType == 7)
        {
            Main.Instance.OpenWindow("MarchWin");
        }
        
        Net.send((ushort)ECommand.CITY_INFO_GET);
    }

	/// <summary>
	/// 取消建造
	/// </summary>
    private void cancelBuild(GameObject go)
    {
        // A confirmation box is shown first. The mission id of the selected building is handed to
        // the box and comes back as the argument to sendCancelBuild only if the player confirms.
        if (this.nowBuild)
        {
            IncClass.confirmWin(IncClass.Inter(339), this.sendCancelBuild, this.nowBuild._missionId);
        }
    }

	/// <summary>
	/// 发送取消建造
	/// </summary>
    private void sendCancelBuild(object __missionId)
    {
        // The argument arrives as an object and is unboxed with a cast to long. It must hold a
        // boxed long, as _missionId does, or the cast throws.
        send_build_cancel_up sendTmp = new send_build_cancel_up();
        sendTmp.mission_id = (long)__missionId;
        Net.send((ushort)ECommand.CITY_CANCEL_BUILD, sendTmp);
        // The buttons switch back to the idle state right away, without waiting for a server
        // reply.
        this.quickBuildBt.gameObject.SetActive(false);
        this.cancelBuildBt.gameObject.SetActive(false);
        this.lvUpBt.gameObject.SetActive(true);
    }

	/// <summary>
	/// 快速建造
	/// </summary>
    public void sendGetQuickBuildMoney(GameObject go)
    {
        // The branch choice works like this: with free_build_time 300 and 120 seconds left, the
        // request goes out at once with is_ask false; with 600 seconds left, the speed-up window
        // opens.
        SoundAction.PlayUISound("buttonAll");
        if ((bool)Common.nowBuild)
        {
            if (this.nowBuild._nowTime < Common.userVo.free_build_time)
            {
                send_fast_build_up sendTmp = new send_fast_build_up();
                sendTmp.mission_id = Common.nowBuild._missionId;
                sendTmp.is_ask = false;
                Net.send((ushort)ECommand.CITY_FAST_BUILD, sendTmp);
            }
            else
            {
                Main.Instance.OpenWindow("BuildingSpeedUpWin");
            }
        }
        
        // The row is hidden in both cases, even when no building is selected.
        this.buildButtonList.gameObject.SetActive(false);
    }

	/// <summary>
	/// 进入战场
	/// </summary>
    private void goBattle(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
    }

	/// <summary>
	/// 移动背景
	/// </summary>
    void FixedUpdate()
    {
        // Parallax: the background follows the panel at 5% of its world position, so dragging the
        // city moves the backdrop much less than the buildings.
        this.cityBg.transform.position = this.movePanel.transform.position * 0.05f;
        if ((bool)SysWin.Instance)
        {
            // The location label is rebuilt every fixed step from the area name and the user's map
            // coordinates, wrapped in colour markup.
            SysWin.Instance.locationNumLab.text = string.Concat("[FFFF00]", Common.areaName, "[-] (", IncClass.showMapLocationX(Common.userVo.my_x), ",", IncClass.showMapLocationY(Common.userVo.my_y), ")");
        }
        
        // The sky box camera tilts with the drag. Each 80 units of panel offset give one degree,
        // so a panel at (400, -160) gives a rotation of (-2, -5, 0).
        Main.Instance.SkyBoxCamera.transform.rotation = Quaternion.Euler(this.buildPanel.transform.localPosition.y / 80f, (-this.buildPanel.transform.localPosition.x / 80f), 0f);
    }

	/// <summary>
	/// 回调接收
	/// </summary>
    public void requestData(ServerData e)
    {
        // Replies are ignored while the screen is inactive. The city state is requested again on
        // re-entry, in initData.
        if (!this.isActiveAndEnabled)
        {
            return;
        }
        
        ushort head = e.HeadData;
        // The raw payload is decoded from the command header first. Each handler below then casts
        // the result to the reply type it expects.
        object result = Net.recv(head, e._data);
        try
        {
            switch ((ECommand)head)
            {
                case ECommand.CITY_INFO_GET:
                    this.getCityInfo(result);
                    break;
                
                case ECommand.CITY_REF_BUILD:
                    this.refreshCityInfo(result);
                    break;
                
                case ECommand.CITY_BUILD_TIME:
                    this.buildLvUpTime(result);
                    break;
                
                case ECommand.USER_ATTACT_USER_INFO_S2CGET:
                    this.tipBattle(result);
                    break;
                
                case ECommand.USER_SEVEN_DAYS_S2C:
                    this.openWeekGiftWin(result);
                    break;
                
                case ECommand.USER_SHOW_DAY_VIP_EXP:
                    this.checkShowVipWin(result);
                    break;
                
                case ECommand.USER_GET_DAY_VIP_EXP_S2CGET:
                    this.loginGetVipExp(result);
                    break;
                
                case ECommand.WRECKAGE_LIST_REF_GET:
                    this.refreshWreckage(result);
                    break;
                
                // Commands this screen does not handle go to the shared result handler.
                default:
                    IncClass.getResult(result);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, base.name);
        }
    }

	/// <summary>
	/// 检查是否弹出vip窗口
	/// </summary>
    private void checkShowVipWin(object obj)
    {
        recv_show_day_vip_exp recvTmp = (recv_show_day_vip_exp)obj;
        // Two-step flow: this reply only says whether to show the daily VIP reward. The reward
        // itself is asked for here and arrives as USER_GET_DAY_VIP_EXP_S2CGET, which is handled by
        // loginGetVipExp.
        if (recvTmp.is_show)
        {
            Net.send((ushort)ECommand.USER_GET_DAY_VIP_EXP_S2CGET);
        }
    }

	/// <summary>
	/// 登陆获取vip奖励
	/// </summary>
    private void loginGetVipExp(object obj)
    {
        recv_get_day_vip recvTmp = (recv_get_day_vip)obj;
        // The window is opened before initData is called on its Instance, so opening it has to set
        // VipExpWin.Instance at once. UnderAttackWin below follows the same order.
        Main.Instance.OpenWindow("VipExpWin");
        VipExpWin.Instance.initData(recvTmp);
    }

	/// <summary>
	/// 打开周礼包窗口
	/// </summary>
    private void openWeekGiftWin(object obj)
    {
        recv_show_seven_days recvTmp = (recv_show_seven_days)obj;
        // The Instance check keeps a second reply from opening a second week-gift window.
        if ((recvTmp.is_show) && (WeekGiftWin.Instance == null))
        {
            Main.Instance.OpenWindow("WeekGiftWin");
        }
    }

	/// <summary>
	/// 提醒
	/// </summary>
    private void tipBattle(object obj)
    {
        recv_get_user_atk_info recvTmp = (recv_get_user_atk_info)obj;
        Main.Instance.OpenWindow("UnderAttackWin");
        UnderAttackWin.Instance.initData(recvTmp);
    }

    /// <summary>
	/// 建筑升级时间
	/// </summary>
    private void buildLvUpTime(object obj)
    {
        recv_build_up recvTmp = (recv_build_up)obj;
        // Nothing changes unless the shared result check passes. A negative time also stops the
        // method here, before any building or button is touched.
        if (IncClass.getBackResult(recvTmp.result))
        {
            long id = recvTmp.user_build_id;
            int time = recvTmp.time;
            if (time < 0)
            {
                return;
            }
            
            long missionId = recvTmp.mission_id;
            // The building is found by its server instance id (_id), not by its type. Setting both
            // the needed and remaining time to the reply's time restarts the countdown at its full
            // length.
            Build build = this.findBuild(id);
            if ((bool)build)
            {
                build._missionId = missionId;
                build._needTime = time;
                build._nowTime = time;
                build.buildLvUp();
            }
            
            // The row buttons are only switched if the upgraded building is the one currently
            // selected with its row open.
            if ((bool)this.nowBuild && (this.nowBuild._id == id))
            {
                this.cancelBuildBt.gameObject.SetActive(true);
                this.lvUpBt.gameObject.SetActive(false);
                this.quickBuildBt.gameObject.SetActive(true);
                (this.quickBuildBt.transform.Find("quickLabel")).gameObject.SetActive(this.nowBuild._nowTime >= Common.userVo.free_build_time);
                (this.quickBuildBt.transform.Find("freeLabel")).gameObject.SetActive(this.nowBuild._nowTime < Common.userVo.free_build_time);
                if (this.nowBuild._nowTime < Common.userVo.free_build_time)
                {
                    this.quickBuildBt.normalSprite = "BuildBt1_1";
                    (this.quickBuildBt.transform.Find("btImg")).GetComponent<UISprite>().spriteName = "functionIcon9";
                }
                else
                {
                    this.quickBuildBt.normalSprite = "BuildBt1_3";
                    (this.quickBuildBt.transform.Find("btImg")).GetComponent<UISprite>().spriteName = "functionIcon4";
                }
            }
        }
    }

    /// <summary>
	/// 刷新建筑
	/// </summary>
    private void refreshCityInfo(object obj)
    {
        recv_build_ref recvTmp = (recv_build_ref)obj;
        List<proto_build_info> bVos = recvTmp.build_list;
        // A refresh carries only buildings, so the wreckage markers stay as they were.
        this.loadBuildList(bVos);
    }
    
    /// <summary>
	/// 获取全部建筑
	/// </summary>
    private void getCityInfo(object obj)
    {
        recv_get_build_list recvTmp = (recv_get_build_list)obj;
        List<proto_build_info> bVos = recvTmp.build_list;
        this.loadBuildList(bVos);
        List<proto_wreckage_info> wVos = recvTmp.wreckage_list;
        // A full city reply also carries wreckage, which is loaded after the buildings.
        this.loadWreckageList(wVos);
    }

	/// <summary>
	/// 刷新残骸
	/// </summary>
    private void refreshWreckage(object obj)
    {
        recv_ref_wreckage_list recvTmp = (recv_ref_wreckage_list)obj;
        List<proto_wreckage_info> wVos = recvTmp.wreckage_list;
        this.loadWreckageList(wVos);
    }
    
    /// <summary>
	/// 加载残骸列表
	/// </summary>
    private void loadWreckageList(List<proto_wreckage_info> __wVos)
    {
        // Entries are only turned on here, never off. A marker missing from a later list keeps its
        // earlier state, and a position with no matching wreckage object is skipped.
        for (int i = 0; i < __wVos.Count; i++)
        {
            proto_wreckage_info wTmp = __wVos[i];
            Transform wreckageTmp = this.movePanel.transform.Find("wreckage" + wTmp.position);
            if (wreckageTmp != null)
            {
                ItemWreckage wBox = wreckageTmp.GetComponent<ItemWreckage>();
                wBox.gameObject.SetActive(true);
                wBox.initData(wTmp);
            }
        }
    }
    
    /// <summary>
	/// 加载建筑列表
	/// </summary>
    private void loadBuildList(List<proto_build_info> __bVos)
    {
        // For each server entry, the children are searched for a Build whose _buildId equals the
        // entry's build_id. Entries with no match are ignored, and the search stops at the first
        // match.
        int childCount = this.movePanel.transform.childCount;
        for (int i = 0; i < __bVos.Count; i++)
        {
            proto_build_info bTmp = __bVos[i];
            long id = bTmp.id;
            int lv = bTmp.lv;
            int limitLv = bTmp.limit_lv;
            short buildId = bTmp.build_id;
            int buildSortId = bTmp.build_sort_id;
            int cost1 = bTmp.need_game_money;
            int nowResNum = bTmp.now_res_num;
            string refreshTime = IncClass.convertLongToDateTimeStr(bTmp.ref_time);
            float effNum1 = bTmp.eff_num1;
            float effNum2 = bTmp.eff_num2;
            float maxEffNum1 = bTmp.eff_num_max1;
            float maxEffNum2 = bTmp.eff_num_max2;
            float effNextNum1 = bTmp.eff_next_num1;
            float effNextNum2 = bTmp.eff_next_num2;
            int storeNum = bTmp.store_num;
            // The max HP is always written as 0 by this loader.
            int maxHp = 0;
            int nextTime = bTmp.next_need_time;
            
            // The remaining time and mission id come from the server only while is_up is set;
            // otherwise both are 0. A later open of the row uses a nonzero _nowTime to show the
            // quick-build and cancel buttons.
            int nowTime = 0;
            long missionId = 0;
            if (bTmp.is_up)
            {
                nowTime = bTmp.need_time;
                missionId = bTmp.mission_id;
            }
            
            for (int j = 0; j < childCount; j++)
            {
                Build BuildTmp = this.movePanel.transform.GetChild(j).GetComponent<Build>();
                if (BuildTmp == null)
                {
                    continue;
                }
                if (BuildTmp._buildId == buildId)
                {
                    // The level-up effect plays only when the level rises from a level above zero.
                    // A building first set from 0 to 3 plays nothing, while a rise from 2 to 3
                    // plays it.
                    if ((lv > BuildTmp._lv) && (BuildTmp._lv > 0))
                    {
                        IncClass.loadParticleMovie("BuildLvUpEffect", "buildLvUp", 1f, 2f);
                        // If a building is selected, the buttons return to the idle layout,
                        // whichever building went up a level.
                        if (this.nowBuild != null)
                        {
                            this.quickBuildBt.gameObject.SetActive(false);
                            this.cancelBuildBt.gameObject.SetActive(false);
                            this.lvUpBt.gameObject.SetActive(true);
                        }
                    }
                    
                    BuildTmp._id = id;
                    BuildTmp._buildSortId = buildSortId;
                    BuildTmp._missionId = missionId;
                    BuildTmp._lv = lv;
                    BuildTmp._limitLv = limitLv;
                    BuildTmp._buildId = buildId;
                    BuildTmp._maxHp = maxHp;
                    BuildTmp._nowResNum = nowResNum;
                    BuildTmp._effNum1 = effNum1;
                    BuildTmp._effNum2 = effNum2;
                    BuildTmp._effMaxNum1 = maxEffNum1;
                    BuildTmp._effMaxNum2 = maxEffNum2;
                    BuildTmp._effNextNum1 = effNextNum1;
                    BuildTmp._effNextNum2 = effNextNum2;
                    BuildTmp._storeNum = storeNum;
                    BuildTmp._nextNeedTime = nextTime;
                    // _needTime takes next_need_time, the time for the next upgrade, not the
                    // remaining time. openBuildButtonGroup checks it together with the money cost
                    // to decide whether the upgrade button shows.
                    BuildTmp._needTime = nextTime;
                    BuildTmp._nowTime = nowTime;
                    BuildTmp._needGameMoney = cost1;
                    BuildTmp._refreshTime = refreshTime;
                    // The scalar fields are set before initData gets the raw entry, so
                    // Build.initData can already read them.
                    BuildTmp.initData(bTmp);
                    break;
                }
            }
        }
        
        // Only the first building list closes the loading window, and only if that window is
        // present and active.
        if (this.isFirstLoad)
        {
            this.isFirstLoad = false;
            if (LoadingWin.Instance && LoadingWin.Instance.isActiveAndEnabled)
            {
                LoadingWin.Instance.readyCloseWin();
            }
        }
        
        // Runs after every building load, first or later.
        IncClass.autoOpenWin();
    }

	/// <summary>
	/// 打开要塞窗口
	/// </summary>
    private void openFortressWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // The row is hidden first, which clears nowBuild. Common.nowBuild is then set to the
        // fortress, and the fortress window works from that.
        this.hideBuildButtonList(null);
        Build build = go.GetComponentInParent<Build>();
        Common.nowBuild = build;
        Main.Instance.OpenWindow("FortressWin");
    }

	/// <summary>
	/// 打开功能按钮窗口
	/// </summary>
    private void openWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Hiding the row clears nowBuild but leaves Common.nowBuild set. That is why the cases
        // below test Common.nowBuild.
        this.hideBuildButtonList(go);
        // The branch is chosen by the clicked object's name, so renaming a button in the scene
        // stops its case from matching and the click does nothing.
        switch (go.name)
        {
            case "operationBt":
            {
                if ((bool)Common.nowBuild)
                {
                    Main.Instance.OpenWindow("BuildInfoWin");
                    BuildInfoWin.Instance.initData(false);
                }
                
                break;
            }
            
            case "overviewBt":
            {
                if (Common.mapDataVo != null)
                {
                    // Finds the player's own city among the loaded map entries: the CITY sort id
                    // together with the current user id. Nothing opens if map data is missing or
                    // no entry matches.
                    proto_map_info mapTmp = Common.mapDataVo.map_list.Find((proto_map_info n) => n.sort_id == (int)IncConst.EMapSortId.CITY && n.user_id == Common.userId);
                    if (mapTmp != null)
                    {
                        Main.Instance.OpenWindow("UserInfoWin");
                        UserInfoWin.Instance.dataVo = mapTmp;
                    }
                }
                
                break;
            }

            case "arenaBt":
            {
                // These three movePanel buttons open their windows only if tipUnlockFun allows the
                // feature.
                if (IncClass.tipUnlockFun((uint)IncConst.EUnlockFunType.ARENA))
                {
                    Main.Instance.OpenWindow("ArenaWin");
                }
                
                break;
            }

            case "marchBt":
            {
                if (IncClass.tipUnlockFun((uint)IncConst.EUnlockFunType.INLAND))
                {
                    Main.Instance.OpenWindow("MarchWin");
                }
                
                break;
            }

            case "raidBt":
            {
                if (IncClass.tipUnlockFun((uint)IncConst.EUnlockFunType.RAID))
                {
                    Main.Instance.OpenWindow("RaidWin");
                }
                
                break;
            }

            case "strengthenBt":
            {
                Main.Instance.OpenWindow("StrengthenWin");
                break;
            }

            case "makeShipBt":
            {
                Main.Instance.OpenWindow("RigFactoryWin");
                break;
            }

            case "lvUpBt":
            {
                // Fortress slots are excluded, so the upgrade window never opens for a fortress
                // from here.
                if ((bool)Common.nowBuild && (Common.nowBuild._buildSortId != (int)IncConst.EBuildType.FORTRESS))
                {
                    Main.Instance.OpenWindow("BuildInfoWin");			// 升级
                    BuildInfoWin.Instance.initData(true);
                }
                
                break;
            }
            
            case "storyBt":
            {
                Main.Instance.OpenWindow("StoryWin");
                break;
            }
            
            case "armyBt":
            {
                Main.Instance.OpenWindow("DefensSettingWin");
                break;
            }
            
            case "scienceBt":
            {
                Main.Instance.OpenWindow("ScienceWin");
                break;
            }
            
            case "battleScienceBt":
            {
                Main.Instance.OpenWindow("BattleScienceWin");
                break;
            }
            
            case "employBt":
            {
                Main.Instance.OpenWindow("EmployHeroWin");
                break;
            }
            
            case "challengeBt":
            {
                Main.Instance.OpenWindow("ChallengeWin");
                break;
            }
            
            case "tradingBt":
            {
                Main.Instance.OpenWindow("TradingWin");
                break;
            }
            
            case "interiorBt":
            {
                Main.Instance.OpenWindow("InteriorWin");
                break;
            }
            
            case "buyResBt":
            {
                Main.Instance.OpenWindow("BuyResWin");
                break;
            }
            
            case "formationBt":
            {
                Main.Instance.OpenWindow("FormationWin");
                break;
            }
            
            // This name belongs to the function-row button found in Awake. The movePanel button
            // with the same name is wired to openBuildButtonGroup2 instead and never reaches this
            // method.
            case "specialShopBt":
            {
                Main.Instance.OpenWindow("SpecialShopWin");
                break;
            }
            
            case "autoShopBt":
            {
                Main.Instance.OpenWindow("AutoShopWin");
                break;
            }
        }
    }

	/// <summary>
	/// 打开特廉商店按钮组
	/// </summary>
    public void openBuildButtonGroup2(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Clears any pending auto-open request, and the selection, before the row is rebuilt for
        // the special-shop group.
        Common.autoOpenBuildId = 0;
        if ((bool)this.nowBuild)
        {
            this.nowBuild = null;
        }
        
        // Every row button is hidden first, and only the two shop buttons are turned back on. The
        // result does not depend on what a previous building left visible.
        this.lvUpBt.gameObject.SetActive(false);
        this.operationBt.gameObject.SetActive(false);
        this.overviewBt.gameObject.SetActive(false);
        this.quickBuildBt.gameObject.SetActive(false);
        this.cancelBuildBt.gameObject.SetActive(false);
        this.scienceBt.gameObject.SetActive(false);
        this.battleScienceBt.gameObject.SetActive(false);
        this.makeShipBt.gameObject.SetActive(false);
        this.strengthenBt.gameObject.SetActive(false);
        this.employBt.gameObject.SetActive(false);
        this.challengeBt.gameObject.SetActive(false);
        this.tradingBt.gameObject.SetActive(false);
        this.interiorBt.gameObject.SetActive(false);
        this.buyResBt.gameObject.SetActive(false);
        this.formationBt.gameObject.SetActive(false);
        this.enterSpecialShopBt.gameObject.SetActive(false);
        this.autoShopBt.gameObject.SetActive(false);
        this.storyBt.gameObject.SetActive(false);
        this.armyBt.gameObject.SetActive(false);
        if (go.name == "specialShopBt")
        {
            this.enterSpecialShopBt.gameObject.SetActive(true);
            this.autoShopBt.gameObject.SetActive(true);
        }
        
        IncClass.setFalseAllTip();
        // The row must be active before the buttons are counted: isActiveAndEnabled is false for
        // every child of an inactive object, so counting earlier would give zero.
        this.buildButtonList.gameObject.SetActive(true);
        // The row is placed at the clicked button's local position.
        this.buildButtonList.transform.localPosition = go.transform.localPosition;
        int showButtons = this.buildButtonVos.FindAll((FunctionButton n) =>
        {
            bool boolTmp = true;
            return n.isActiveAndEnabled == boolTmp;
        }).Count;
        int count = 0;
        // Each active button gets a compact slot index in list order, and inactive buttons get -1.
        // With two visible buttons the slots are 0 and 1.
        for (int i = 0; i < this.buildButtonVos.Count; i++)
        {
            FunctionButton fBt = this.buildButtonVos[i];
            fBt._position = -1;
            if (fBt.isActiveAndEnabled)
            {
                fBt._position = count++;
            }
        }
        
        int btWidth = 85;
        // Centres the row. 85 / 2 is integer division, 42, so with two buttons x is 1 * -85 + 42 =
        // -43 and the buttons sit at -43 and 42.
        float x = showButtons / 2f * -btWidth + btWidth / 2;
        for (int i = 0; i < this.buildButtonVos.Count; i++)
        {
            FunctionButton fBt = this.buildButtonVos[i];
            if (fBt.isActiveAndEnabled)
            {
                float nowX = x + fBt._position * btWidth;
                // The buttons rise from -200 by 0.6 times their distance from the centre, which
                // forms a shallow V. For x = -43 that gives -174.2, and for 42 it gives -174.8.
                float nowY = Mathf.Abs(nowX) * 0.6f - 200f;
                fBt.transform.localPosition = new Vector3(nowX, nowY);
            }
        }
    }

	/// <summary>
	/// 打开建筑按钮组
	/// </summary>
    public void openBuildButtonGroup(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // The Build is found on a parent of the clicked object, because the handler is wired to
        // the building's buildBt child.
        Build build = go.GetComponentInParent<Build>();
        Common.autoOpenBuildId = 0;
        // A building whose limit level is above the user's level only shows a message with the
        // required level and clears the selection. The row is not opened.
        if (build._limitLv > Common.userVo.user_lv)
        {
            IncClass.tipTextWin(string.Format(IncClass.Inter(630), build._limitLv));
            this.nowBuild = null;
            return;
        }
        
        // A click on the already selected building closes the row and ends the method.
        if (this.nowBuild == build)
        {
            this.hideBuildButtonList(go);
            return;
        }
        
        if ((bool)this.nowBuild)
        {
            this.nowBuild = null;
        }
        
        // Each type button is shown only for its building type, and some also need their feature
        // unlocked. For example, battleScienceBt needs both SCIENCEBOX and ARMSSCIENCE.
        this.nowBuild = build;
        this.operationBt.gameObject.SetActive(true);
        this.quickBuildBt.gameObject.SetActive(false);
        this.cancelBuildBt.gameObject.SetActive(false);
        this.scienceBt.gameObject.SetActive(build._buildSortId == (int)IncConst.EBuildType.SCIENCEBOX);
        this.battleScienceBt.gameObject.SetActive((build._buildSortId == (int)IncConst.EBuildType.SCIENCEBOX) && (IncClass.tipUnlockFun((uint)IncConst.EUnlockFunType.ARMSSCIENCE)));
        this.makeShipBt.gameObject.SetActive(build._buildSortId == (int)IncConst.EBuildType.SHIPBOX);
        this.strengthenBt.gameObject.SetActive(build._buildSortId == (int)IncConst.EBuildType.WARBOX);
        this.employBt.gameObject.SetActive(build._buildSortId == (int)IncConst.EBuildType.EMPLOYBOX);
        this.challengeBt.gameObject.SetActive((build._buildSortId == (int)IncConst.EBuildType.EMPLOYBOX) && (IncClass.tipUnlockFun((uint)IncConst.EUnlockFunType.HEROTRIAL)));
        this.tradingBt.gameObject.SetActive(build._buildSortId == (int)IncConst.EBuildType.TRADINGBOX);
        this.overviewBt.gameObject.SetActive(build._buildSortId == (int)IncConst.EBuildType.COREBOX);
        this.interiorBt.gameObject.SetActive((build._buildSortId == (int)IncConst.EBuildType.COREBOX) && (IncClass.tipUnlockFun((uint)IncConst.EUnlockFunType.INTERIORADMINISTRATION)));
        this.buyResBt.gameObject.SetActive((build._buildSortId == (int)IncConst.EBuildType.COREBOX) && (IncClass.tipUnlockFun((uint)IncConst.EUnlockFunType.RESEXCHANGE)));
        this.formationBt.gameObject.SetActive((build._buildSortId == (int)IncConst.EBuildType.WARBOX) && (IncClass.tipUnlockFun((uint)IncConst.EUnlockFunType.FLEET)));
        this.enterSpecialShopBt.gameObject.SetActive(false);
        this.autoShopBt.gameObject.SetActive(false);
        this.storyBt.gameObject.SetActive(build._buildSortId == (int)IncConst.EBuildType.EXPLOREBOX);
        this.armyBt.gameObject.SetActive(build._buildSortId == (int)IncConst.EBuildType.DEFENSIVEFIELD);
        // A remaining time above zero means an upgrade is running: quick build and cancel show,
        // and upgrade hides. The labels and sprites follow the free-time threshold, as in
        // buildLvUpTime.
        if (build._nowTime > 0)
        {
            this.quickBuildBt.gameObject.SetActive(true);
            (this.quickBuildBt.transform.Find("quickLabel")).gameObject.SetActive(this.nowBuild._nowTime >= Common.userVo.free_build_time);
            (this.quickBuildBt.transform.Find("freeLabel")).gameObject.SetActive(this.nowBuild._nowTime < Common.userVo.free_build_time);
            if (this.nowBuild._nowTime < Common.userVo.free_build_time)
            {
                this.quickBuildBt.normalSprite = "BuildBt1_1";
                (this.quickBuildBt.transform.Find("btImg")).GetComponent<UISprite>().spriteName = "functionIcon9";
            }
            else
            {
                this.quickBuildBt.normalSprite = "BuildBt1_3";
                (this.quickBuildBt.transform.Find("btImg")).GetComponent<UISprite>().spriteName = "functionIcon4";
            }
            
            this.cancelBuildBt.gameObject.SetActive(true);
            this.lvUpBt.gameObject.SetActive(false);
        }
        else
        {
            this.lvUpBt.gameObject.SetActive(true);
            // The hint marker on the upgrade button only appears when the shared flag asks for it.
            // The per-type hints below work the same way.
            if (Common.isTipBuildUpButton)
            {
                IncClass.buttonTip(this.lvUpBt);
            }
        }
        
        if (build._buildSortId == (int)IncConst.EBuildType.SCIENCEBOX)
        {
            if (Common.isTipScienceButton)
            {
                IncClass.buttonTip(this.scienceBt);
            }
        }
        else if (build._buildSortId == (int)IncConst.EBuildType.SHIPBOX)
        {
            if (Common.isTipRigFactoryButton)
            {
                IncClass.buttonTip(this.makeShipBt);
            }
        }
        else if (build._buildSortId == (int)IncConst.EBuildType.WARBOX)
        {
            if (Common.isTipStrengthenButton)
            {
                IncClass.buttonTip(this.strengthenBt);
            }
        }
        else if (build._buildSortId == (int)IncConst.EBuildType.EMPLOYBOX)
        {
            if (Common.isTipEmployButton)
            {
                IncClass.buttonTip(this.employBt);
            }
        }
        else if (build._buildSortId == (int)IncConst.EBuildType.TRADINGBOX)
        {
            if (Common.isTipTradeButton)
            {
                IncClass.buttonTip(this.tradingBt);
            }
        }

        // setFalseAllTip is called after the buttonTip calls above.
        IncClass.setFalseAllTip();
        this.buildButtonList.gameObject.SetActive(true);
        this.buildButtonList.transform.localPosition = build.transform.localPosition;
        this.nowBuild = build;
        Common.nowBuild = build;
        // Final rule for the upgrade button. When both the money cost and _needTime are 0, it is
        // hidden. When only _needTime is 0, it shows. While an upgrade runs, buildLvUpTime has set
        // _needTime nonzero, so neither branch applies and the button keeps its state from above.
        if ((this.nowBuild._needGameMoney == 0) && (this.nowBuild._needTime == 0))
        {
            this.lvUpBt.gameObject.SetActive(false);
        }
        else if (this.nowBuild._needTime == 0)
        {
            this.lvUpBt.gameObject.SetActive(true);
        }
        
        // The row was activated above, so the active-button count is correct here. The layout
        // matches openBuildButtonGroup2 except for the curve factor.
        int showButtons = this.buildButtonVos.FindAll((FunctionButton n) =>
        {
            bool boolTmp = true;
            return n.isActiveAndEnabled == boolTmp;
        }).Count;
        int count = 0;
        for (int i = 0; i < this.buildButtonVos.Count; i++)
        {
            FunctionButton fBt = this.buildButtonVos[i];
            fBt._position = -1;
            if (fBt.isActiveAndEnabled)
            {
                fBt._position = count++;
            }
        }
        
        int btWidth = 85;
        // With three buttons, x = 1.5 * -85 + 42 = -85.5, which puts them at -85.5, -0.5 and 84.5.
        float x = showButtons / 2f * -btWidth + btWidth / 2;
        for (int i = 0; i < this.buildButtonVos.Count; i++)
        {
            FunctionButton fBt = this.buildButtonVos[i];
            if (fBt.isActiveAndEnabled)
            {
                float nowX = x + fBt._position * btWidth;
                // A flatter curve than the special-shop row: 0.35 times the distance from centre.
                // At x = -85.5 this gives -170.075, and at -0.5 it gives -199.825.
                float nowY = Mathf.Abs(nowX) * 0.35f - 200f;
                fBt.transform.localPosition = new Vector3(nowX, nowY);
            }
        }
    }

	/// <summary>
	/// 通过建筑ID查找建筑
	/// </summary>
    private Build findBuild(long __id)
    {
        // A linear scan of the movePanel children, matching the server instance id that
        // loadBuildList writes into _id. Returns null when no child matches.
        int childCount = this.movePanel.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Build BuildTmp = this.movePanel.transform.GetChild(i).GetComponent<Build>();
            if ((BuildTmp != null) && (BuildTmp._id == __id))
            {
                return BuildTmp;
            }
        }
        
        return null;
    }
    
    /// <summary>
	/// 隐藏建筑按钮组
	/// </summary>
    public void hideBuildButtonList(GameObject go = null)
    {
        // Clears only the local selection. Common.nowBuild keeps the last building, so windows
        // opened from the row can still read it.
        this.nowBuild = null;
        this.buildButtonList.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // Clearing the static reference keeps other code from reaching a destroyed city screen
        // through Instance.
        Instance = null;
    }
}
