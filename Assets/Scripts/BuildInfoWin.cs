/*
 * Shows the details of the building held in Common.nowBuild: its name, level, description, icon
 * and up to two effect bars. When the upgrade box is shown, it also shows the upgrade cost in
 * three resources and a list of prerequisite buildings. initData fills everything from
 * Common.nowBuild, Common.userVo and the config tables, and refreshData repeats it with the last
 * mode flag. The upgrade button checks resources, then sends request 10303 and closes the window.
 * Clicking an unmet prerequisite row jumps to that building. Instance is set in Awake and cleared
 * in OnDestroy together with Common.NowWin.
 */
using UnityEngine;
using System;

/// <summary>
///	建筑信息界面
/// </summary>
public class BuildInfoWin : BaseUI {
	
	private UIButton buildLvUpBt;//建筑物升级按钮
	private GameObject lvUpBox;//升级盒
	
	/// <summary>
	/// Stored by initData so refreshData can redraw in the same mode.
	/// </summary>
	public bool _isShowUp;//是否显示升级
	
	public static BuildInfoWin Instance;

	public override void Awake ()
	{
		base.Awake ();
		Instance=this;
		// Children are looked up by name, so renaming them in the prefab makes these lookups fail.
		lvUpBox=transform.Find("lvUpBox").gameObject;
		buildLvUpBt=lvUpBox.transform.Find("buildLvUpBt").GetComponent<UIButton>();
		
		// Bound once here; initData never rebinds this handler.
		UIEventListener.Get(buildLvUpBt.gameObject).onClick=sendBuildLvUp;//升级按钮调用的函数
	}
	public override void Start ()
	{
		base.Start ();
	
	}
	
	/// <summary>
	/// 刷新数据
	/// </summary>
	public void refreshData ()
	{
		initData (_isShowUp);
	}
	
	/// <summary>
	/// 初始化数据
	/// </summary>
	public void initData (bool __isShowUp)
	{
		_isShowUp=__isShowUp;//是否显示升级
		lvUpBox.gameObject.SetActive(__isShowUp);//升级盒
		
		// Re-enabled on every call. The prerequisite loop below disables it again if any
		// prerequisite is unmet, so its state reflects only the current data.
		buildLvUpBt.isEnabled=true;
		
		UILabel lvUpGameMoneyLab=buildLvUpBt.transform.Find("lvUpGameMoney").GetComponent<UILabel>();
		// Each cost label is hidden when that cost is zero or less. It turns red when the player
		// holds less, e.g. need 500 with 300 held shows "500" in red.
		lvUpGameMoneyLab.gameObject.SetActive(Common.nowBuild.dataVo.need_game_money>0);
		lvUpGameMoneyLab.text=Common.nowBuild.dataVo.need_game_money.ToString();
		lvUpGameMoneyLab.color=Common.userVo.game_money<Common.nowBuild.dataVo.need_game_money?ColorType.RedColor:ColorType.NoColor;
		
		UILabel lvUpParticleLab=buildLvUpBt.transform.Find("lvUpParticle").GetComponent<UILabel>();
		lvUpParticleLab.gameObject.SetActive(Common.nowBuild.dataVo.need_par>0);
		lvUpParticleLab.text=Common.nowBuild.dataVo.need_par.ToString();
		lvUpParticleLab.color=Common.userVo.particle<Common.nowBuild.dataVo.need_par?ColorType.RedColor:ColorType.NoColor;
		
		UILabel lvUpMetalLab=buildLvUpBt.transform.Find("lvUpMetal").GetComponent<UILabel>();
		lvUpMetalLab.gameObject.SetActive(Common.nowBuild.dataVo.need_met>0);
		lvUpMetalLab.text=Common.nowBuild.dataVo.need_met.ToString();
		lvUpMetalLab.color=Common.userVo.metal<Common.nowBuild.dataVo.need_met?ColorType.RedColor:ColorType.NoColor;
		
		UILabel buildCountTimeLab = transform.Find("buildCountTime").GetComponent<UILabel>();//还需多长时间解锁
		buildCountTimeLab.text = IncClass.secondToTime(Common.nowBuild._nextNeedTime);
		
		UILabel buildTitleLab = transform.Find("buildTitle").GetComponent<UILabel>();//建造名称
		buildTitleLab.text = Common.nowBuild.buildSortConfigVo.Name;
		
		UILabel buildLvLab=transform.Find("buildLv").GetComponent<UILabel>();
		buildLvLab.text="Lv."+Common.nowBuild._lv;
		
		UILabel nextBuildLvLab=transform.Find("nextBuildLv").GetComponent<UILabel>();
		nextBuildLvLab.text="Lv."+(Common.nowBuild._lv+1);
		// Shown only when build_up_config has a row for this sort id at level+1. At the top level
		// no row matches, Find returns null and the label is hidden.
		nextBuildLvLab.gameObject.SetActive(build_up_config.GetList(false).Find(delegate(build_up_config n) {
			return n.Build_Sort_Id==Common.nowBuild._buildSortId && n.Lv==Common.nowBuild._lv+1;
		})!=null);
		
		UILabel buildInfoTxtLab = transform.Find("buildInfoTxt").GetComponent<UILabel>();//建造信息text
		buildInfoTxtLab.text = Common.nowBuild.buildSortConfigVo.Info;
		// The description shows only in the non-upgrade mode, the opposite of lvUpBox.
		buildInfoTxtLab.gameObject.SetActive(!__isShowUp);
		
		UISprite buildInfoImg = transform.Find("buildInfoImg").GetComponent<UISprite>();//建造物图标限定在 260x220 尺寸 内
		buildInfoImg.spriteName=Common.nowBuild.buildBt.normalSprite;
		
		// Fits the icon inside 260x220 while keeping its aspect ratio by using the smaller axis
		// ratio. For example, 520x220 gives scale_x 0.5 and scale_y 1, so scale is 0.5 and the
		// size becomes 260x110. Smaller sprites keep scale 1 and are never enlarged.
		int width = buildInfoImg.GetAtlasSprite().width;
		int height = buildInfoImg.GetAtlasSprite().height;
		float scale_x = 1;
		float scale_y = 1;
		float scale = 1;
		if (width > 260) {
			scale_x = ((float)260) / ((float)width);
		}
		if (height > 220) {
			scale_y = ((float)220) / ((float)height);
		}
		scale = scale_x > scale_y ? (scale_y) : (scale_x);
		buildInfoImg.width = (int)(width * scale);
		buildInfoImg.height = (int)(height * scale);
		
		GameObject buildInfoPanel1=transform.Find("buildInfoPanel1").gameObject;//建造信息条1
		// A zero maximum hides the bar, which also keeps the divisions below from using a zero
		// divisor.
		if (Common.nowBuild._effMaxNum1==0) {
			buildInfoPanel1.gameObject.SetActive(false);
		}else {
			buildInfoPanel1.gameObject.SetActive(true);
			
			UISprite numImg= buildInfoPanel1.transform.Find("numImg").GetComponent<UISprite>();
			UISprite numNextImg = buildInfoPanel1.transform.Find("numNextImg").GetComponent<UISprite> ();
			UILabel numInfo = buildInfoPanel1.transform.Find("numInfo").GetComponent<UILabel> ();
			// Both bars use the same maximum, so numNextImg shows the next-level value on the
			// current value's scale.
			numImg.fillAmount = Common.nowBuild._effNum1 / Common.nowBuild._effMaxNum1;
			numNextImg.fillAmount = Common.nowBuild._effNextNum1 / Common.nowBuild._effMaxNum1;
			// In upgrade mode the label gets the current value plus a green increment in NGUI
			// color markup. For example, 10 and next 15 insert "10[2CFF72](+5)[-]" into the
			// _effName1 format. Both values are truncated to int before subtracting.
			if(__isShowUp){
				numNextImg.alpha=1;
				numInfo.text=string.Format(Common.nowBuild._effName1,((int)Common.nowBuild._effNum1)+"[2CFF72](+"+(((int)Common.nowBuild._effNextNum1)-((int)Common.nowBuild._effNum1))+")[-]");
			}else {
				numNextImg.alpha=0;
				numInfo.text=string.Format(Common.nowBuild._effName1,((int)Common.nowBuild._effNum1));
			}
		}
		
		GameObject buildInfoPanel2 = transform.Find ("buildInfoPanel2").gameObject;//建造信息条2
		if (Common.nowBuild._effMaxNum2==0) {
			buildInfoPanel2.gameObject.SetActive(false);
		}else {
			buildInfoPanel2.gameObject.SetActive(true);
			
			UISprite numImg = buildInfoPanel2.transform.Find ("numImg").GetComponent<UISprite> ();
			UISprite numNextImg = buildInfoPanel2.transform.Find ("numNextImg").GetComponent<UISprite> ();
			UILabel numInfo = buildInfoPanel2.transform.Find ("numInfo").GetComponent<UILabel> ();
			numImg.fillAmount = Common.nowBuild._effNum2 / Common.nowBuild._effMaxNum2;
			numNextImg.fillAmount = Common.nowBuild._effNextNum2 / Common.nowBuild._effMaxNum2;
			if(__isShowUp){
				numNextImg.alpha=1;
				numInfo.text=string.Format(Common.nowBuild._effName2,((int)Common.nowBuild._effNum2)+"[2CFF72](+"+(((int)Common.nowBuild._effNextNum2)-((int)Common.nowBuild._effNum2))+")[-]");
			}else {
				numNextImg.alpha=0;
				numInfo.text=string.Format(Common.nowBuild._effName2,((int)Common.nowBuild._effNum2));
			}
		}
		
		UIGrid buildList = lvUpBox.transform.Find("buildListBox/buildGridBox/buildList").GetComponent<UIGrid>();//建造列表
		// DestroyImmediate lowers childCount at once, which lets this loop end. A deferred Destroy
		// would leave the count unchanged within the frame.
		while (buildList.transform.childCount > 0) {
			DestroyImmediate(buildList.transform.GetChild(0).gameObject);
		}
		
		GameObject buildListItem = LoadRes.loadRes ("ItemBuildInfoLvUpBuildList");
		// With a null front_list no rows are built and the upgrade button stays enabled.
		if(Common.nowBuild.dataVo.front_list!=null){
			for (int i = 0; i < Common.nowBuild.dataVo.front_list.Count; i++) {
				proto_build_front_info frontInfo=Common.nowBuild.dataVo.front_list[i];
				
				short nowBuildSortId=frontInfo.build_sort_id;
				int nowNeedLv=frontInfo.need_lv;
				build_sort_config buildSortConfigVo=build_sort_config.GetObj (nowBuildSortId);
				// The level config at the required level supplies the row's picture.
				build_up_config upConfigVo = build_up_config.GetList (false).Find (delegate(build_up_config n) {
					return n.Build_Sort_Id == nowBuildSortId && n.Lv == nowNeedLv;
				});
				
				ItemData itemData = NGUITools.AddChild (buildList.gameObject, buildListItem).AddComponent<ItemData> ();
				
				UISprite buildImg = itemData.transform.Find("buildImg").GetComponent<UISprite>();//当前建造物建造id
				buildImg.spriteName=upConfigVo.Pic;
				
				width = buildImg.GetAtlasSprite().width;
				height = buildImg.GetAtlasSprite().height;
				scale_x = 1;
				scale_y = 1;
				scale = 1;
				if (width > 260) {
					scale_x = ((float)260) / ((float)width);
				}
				if (height > 220) {
					scale_y = ((float)220) / ((float)height);
				}
				scale = scale_x > scale_y ? (scale_y) : (scale_x);
				buildImg.width = (int)(width * scale);
				buildImg.height = (int)(height * scale);
				
				UILabel nameLab=itemData.transform.Find("nameLab").GetComponent<UILabel>();
				nameLab.text=buildSortConfigVo.Name;
				
				UILabel needLvLab = itemData.transform.Find ("buildLv").GetComponent<UILabel>();
				
				// Looks up the player's own building of this sort. A null result means it is not
				// built yet, and the label shows localized text 800 instead of a level.
				Build buildVo=Common.allBuildItemVos.Find (delegate(Build n) {
					return n._buildSortId==nowBuildSortId;
				});
				if(buildVo!=null){
					needLvLab.text="Lv."+nowNeedLv;
				}else {
					needLvLab.text=IncClass.Inter(800);
				}
				
				// Met only when the building exists at or above the required level. For example,
				// needing Lv.5 with the building at Lv.4 colors the row red, shows goBt and
				// disables the upgrade button.
				bool _isHaveReq=buildVo!=null&&buildVo._lv>=nowNeedLv;
				needLvLab.color=_isHaveReq?ColorType.GreenColor:ColorType.RedColor;
				nameLab.color=_isHaveReq?ColorType.GreenColor:ColorType.RedColor;
				
				itemData.transform.Find("goBt").gameObject.SetActive(!_isHaveReq);//前置建筑物不满足，显示按钮
				
				// gotoBuild reads this id back from the clicked row.
				itemData.id=nowBuildSortId;
				if(!_isHaveReq){
					buildLvUpBt.isEnabled=false;
				}
				
				if(!_isHaveReq){
					// The handler is on the whole row and is attached only to unmet rows.
					UIEventListener.Get(itemData.gameObject).onClick=gotoBuild;//跳转按钮调用的函数
				}
			}
		
			// Asks the grid to lay out the new rows again.
			buildList.repositionNow = true;
		}
	}
	
	/// <summary>
	///	前往建造
	/// </summary>
	private void gotoBuild (GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		int _buildId=go.GetComponent<ItemData>().id;
		// Passes task type 1 with the prerequisite's sort id, then closes this window.
		IncClass.gotoTask(1,_buildId);
		closeWin();
	}
	
	/// <summary>
	///	发送建筑物升级
	/// </summary>
	private void sendBuildLvUp (GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		if (Common.nowBuild == null) {
			return;
		}
		
		// Checks money, then metal, then particles; only the first shortage opens a confirm
		// window, each passing its own code to openBuyResWin.
		if(Common.nowBuild.dataVo.need_game_money>Common.userVo.game_money){
			IncClass.confirmWin(
				IncClass.Inter(785),
				IncClass.openBuyResWin,
				(sbyte)4
				);
			return;
		
		}else if(Common.nowBuild.dataVo.need_met>Common.userVo.metal){
			IncClass.confirmWin(
				IncClass.Inter(784),
				IncClass.openBuyResWin,
				(sbyte)8
				);//资源不足！
			return;
		
		}else if(Common.nowBuild.dataVo.need_par>Common.userVo.particle){
			IncClass.confirmWin(
				IncClass.Inter(944),
				IncClass.openBuyResWin,
				(sbyte)9
				);//资源不足！
			return;
		}
		
		// Reached only when all three costs are covered; the window closes without waiting for the
		// reply.
		send_build_up sendData = new send_build_up ();
		sendData.build_id = Common.nowBuild._buildId;
		Net.send (10303, sendData);
		closeWin();
	}
	
	/// <summary>
	/// Decodes the message by its header id and hands it to IncClass.getResult. Exceptions are
	/// logged and reported to Bugly instead of propagating.
	/// </summary>
	public void requestData(ServerData e){
		ushort protoType = e.HeadData;
		object _msg = Net.recv(protoType, e._data);
		try{
			IncClass.getResult(_msg);
		}catch(Exception _e){
			Debug.Log(_e.Message);
			BuglyAgent.ReportException (_e, name);
		}
	}
	
	public override  void OnDestroy ()
	{
		base.OnDestroy ();
		Instance=null;
		Common.NowWin=null;
	}
	
}
