/*
 * Speeds up the building upgrade in progress in Common.nowBuild. Start binds the buttons and calls
 * initData, which sends request 10307 with is_ask true to learn the coin cost. initData also
 * starts a one-second timer and fills three item slots from item_config sort 17. Each 10307 reply
 * reaches getQuickBuildMoney, which stores _quickNeedMoney, refreshes the slots and toggles the
 * coin and free boxes. The timer redraws progress, switches between free and paid options by
 * comparing remaining time with userVo.free_build_time, and closes the window at zero. Item use,
 * buy-and-use and coin speed-up all send 10307 with is_ask false.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 建造突破加速界面
/// </summary>
public class BuildingSpeedUpWin : BaseUI {
	
	private UISprite lvUpPro;//升级进度条
	private UILabel lvUpTime;//升级时间
	
	private UILabel buildInfoLab;//建造信息
	private UIGrid chooseList;//加速选择列表
	private GameObject chooseBox1;//选择框1
	private GameObject chooseBox2;//选择框2
	private GameObject chooseBox3;//选择框3
	
	private ItemGoods itemGoods1;//物品1
	private ItemGoods itemGoods2;//物品2
	private ItemGoods itemGoods3;//物品3
	
	private UIButton sendGiftBt1;//赠送礼物1
	private UIButton sendGiftBt2;//赠送礼物2
	private UIButton sendGiftBt3;//赠送礼物3
	
	private UIButton buyGiftBt1;//购买并使用1
	private UIButton buyGiftBt2;//购买并使用2
	private UIButton buyGiftBt3;//购买并使用3
	
	private UILabel goodsNameLab1;//物品名称1
	private UILabel goodsNameLab2;//物品名称2
	private UILabel goodsNameLab3;//物品名称3
	
	private GameObject quickBox;//加速箱子
	private UIButton quickBt;//加速按钮
	
	private GameObject freeBox;//钻石加速
	private UIButton freeBt;//钻石加速按钮

	public static BuildingSpeedUpWin Instance;
	
	/// <summary>
	/// Set in useItem and read later by the buyItemAndUse callback, so a purchase applies to the
	/// last clicked slot.
	/// </summary>
	private int _goodsId;//需要使用的物品ID
	/// <summary>
	/// Replaced by each 10307 reply; zero means no coins are needed.
	/// </summary>
	private int _quickNeedMoney;//需要多少金币才可以加速

	public override void Awake ()
	{
		base.Awake ();
		Instance=this;
		// Without a building Awake closes and returns early, leaving the fields null; Start tests
		// the same condition and skips its setup.
		if (Common.nowBuild == null) {
			closeWin();
			return;
		}
		
		lvUpPro=transform.Find("buildInfoBox/lvUpPro").GetComponent<UISprite>();
		lvUpTime=transform.Find("buildInfoBox/lvUpTime").GetComponent<UILabel>();
		buildInfoLab=transform.Find("buildInfoBox/buildInfoLab").GetComponent<UILabel>();
		
		chooseList=transform.Find("chooseBox/chooseListBox/chooseList").GetComponent<UIGrid>();
		quickBox=chooseList.transform.Find("quickBox").gameObject;
		freeBox=chooseList.transform.Find("freeBox").gameObject;
		
		chooseBox1=chooseList.transform.Find("chooseBox1").gameObject;
		chooseBox2=chooseList.transform.Find("chooseBox2").gameObject;
		chooseBox3=chooseList.transform.Find("chooseBox3").gameObject;
		
		// ItemGoods is added at runtime to each of the three slots.
		itemGoods1 = chooseBox1.transform.Find ("itemGoods").gameObject.AddComponent<ItemGoods>();
		itemGoods2 = chooseBox2.transform.Find ("itemGoods").gameObject.AddComponent<ItemGoods>();
		itemGoods3 = chooseBox3.transform.Find ("itemGoods").gameObject.AddComponent<ItemGoods>();
		
		sendGiftBt1=chooseBox1.transform.Find("sendGiftBt").GetComponent<UIButton>();
		sendGiftBt2=chooseBox2.transform.Find("sendGiftBt").GetComponent<UIButton>();
		sendGiftBt3=chooseBox3.transform.Find("sendGiftBt").GetComponent<UIButton>();
		
		buyGiftBt1=chooseBox1.transform.Find("buyGiftBt").GetComponent<UIButton>();
		buyGiftBt2=chooseBox2.transform.Find("buyGiftBt").GetComponent<UIButton>();
		buyGiftBt3=chooseBox3.transform.Find("buyGiftBt").GetComponent<UIButton> ();
		
		goodsNameLab1=chooseBox1.transform.Find("nameLab").GetComponent<UILabel>();
		goodsNameLab2=chooseBox2.transform.Find("nameLab").GetComponent<UILabel>();
		goodsNameLab3=chooseBox3.transform.Find("nameLab").GetComponent<UILabel>();
		
		quickBt=quickBox.transform.Find("quickBt").GetComponent<UIButton>();
		freeBt=freeBox.transform.Find("freeBt").GetComponent<UIButton> ();
	}
	public override void Start ()
	{
		base.Start ();
		
		if (Common.nowBuild == null) {
			return;
		}
		
		// Send and buy buttons share useItem, which finds the slot by comparing the clicked
		// button.
		UIEventListener.Get(sendGiftBt1.gameObject).onClick=useItem;
		UIEventListener.Get(sendGiftBt2.gameObject).onClick=useItem;
		UIEventListener.Get(sendGiftBt3.gameObject).onClick=useItem;
		
		UIEventListener.Get(buyGiftBt1.gameObject).onClick=useItem;
		UIEventListener.Get(buyGiftBt2.gameObject).onClick=useItem;
		UIEventListener.Get(buyGiftBt3.gameObject).onClick=useItem;
		
		UIEventListener.Get (quickBt.gameObject).onClick = quickBuild;
		// Both buttons share quickBuild, which tells them apart by object name.
		UIEventListener.Get(freeBt.gameObject).onClick=quickBuild;
		
		// Starts empty so the first tween animates up from zero.
		lvUpPro.fillAmount = 0;
		initData ();//初始化数据
	}
	
	private void refreshData(){
		//发送获取加速所需金币proto
		if(Common.nowBuild){
			send_fast_build_up sendData = new send_fast_build_up ();
			sendData.mission_id = Common.nowBuild._missionId;
			// is_ask true requests only the cost; the reply is handled in getQuickBuildMoney.
			sendData.is_ask = true;
			Net.send (10307, sendData);
		}
	}
	
	/// <summary>
	/// 初始化
	/// </summary>
	private void initData ()
	{
		refreshData ();//发送获取加速所需金币proto
		
		if (Common.nowBuild) {
			// The elapsed fraction is (need - remaining) / need, e.g. need 600 with 150 remaining
			// gives 0.75.
			float proTmp=(float)(Common.nowBuild._needTime-Common.nowBuild._nowTime)/(float) Common.nowBuild._needTime;
			TweenFill.Begin(lvUpPro.gameObject,0.2f,proTmp);
			lvUpTime.text=IncClass.secondToTime(Common.nowBuild._nowTime);
			buildInfoLab.text=Common.nowBuild.buildSortConfigVo.Name+" Lv."+(Common.nowBuild._lv+1);
			
			// Cancelling first keeps repeated initData calls from stacking timers.
			CancelInvoke ("timer");
			InvokeRepeating ("timer", 0, 1);
		}
		
		getItemList ();
	}
	private void timer(){
		if(Common.nowBuild==null){
			CancelInvoke ("timer");
			return;
		}
		
		if(Common.nowBuild._nowTime>0){
					
			// Free when remaining time is within free_build_time. For example, 200 left with 300
			// free hides the coin box, enables the free button, removes the lock and disables all
			// item buttons.
			bool _isFreeBuildSec=Common.nowBuild._nowTime<=Common.userVo.free_build_time;//是否免费加速
			quickBox.gameObject.SetActive(!_isFreeBuildSec);
			freeBt.isEnabled=_isFreeBuildSec;
			freeBox.transform.Find("lockImg").gameObject.SetActive(!_isFreeBuildSec);
			
			// Seconds still to go before the free option opens. For example, 500 left with 300
			// free gives 200, shown through localized text 1591.
			int freeSec=Common.nowBuild._nowTime-Common.userVo.free_build_time;
			if (freeSec>0) {
				freeBox.transform.Find("freeInfoLab").GetComponent<UILabel>().text=string.Format(IncClass.Inter(1591),IncClass.secondToTime2(freeSec));//相关建设完成后\n还剩余:{0}免费加速
			}else {
				freeBox.transform.Find("freeInfoLab").GetComponent<UILabel>().text=IncClass.Inter(1592);//免费加速时间已结束
			}
			
			sendGiftBt1.isEnabled=!_isFreeBuildSec;
			sendGiftBt2.isEnabled=!_isFreeBuildSec;
			sendGiftBt3.isEnabled=!_isFreeBuildSec;
			
			buyGiftBt1.isEnabled=!_isFreeBuildSec;
			buyGiftBt2.isEnabled=!_isFreeBuildSec;
			buyGiftBt3.isEnabled=!_isFreeBuildSec;
			
			float proTmp=(float)(Common.nowBuild._needTime-Common.nowBuild._nowTime)/(float) Common.nowBuild._needTime;
			TweenFill.Begin(lvUpPro.gameObject,0.2f,proTmp);
			lvUpTime.text=IncClass.secondToTime(Common.nowBuild._nowTime);
			
			// The cost is re-requested only on ticks where the remaining seconds are a multiple of
			// 10, not on every tick.
			if(Common.nowBuild._nowTime%10==0){
				refreshData();
			}
			
			chooseList.repositionNow=true;
		}else {
			
			// At zero remaining time the timer stops and the window closes.
			CancelInvoke("timer");
			closeWin();
		}
	}
	
	private void useItem (GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		ItemGoods itemTmp=null;
		UIButton tmpBt=go.GetComponent<UIButton>();
		if(tmpBt==sendGiftBt1 || tmpBt==buyGiftBt1){
			itemTmp=itemGoods1;
		}else if(tmpBt==sendGiftBt2 || tmpBt==buyGiftBt2){
			itemTmp=itemGoods2;
		}else if(tmpBt==sendGiftBt3 || tmpBt==buyGiftBt3){
			itemTmp=itemGoods3;
		}
		
		_goodsId=itemTmp.goodsVo._goodsId;
		
		// With none held, checkBuyItem runs the purchase path with buyItemAndUse as callback;
		// otherwise the held item is used directly by id.
		if(itemTmp.goodsVo._nowNum==0){
			IncClass.checkBuyItem(itemTmp.goodsVo,buyItemAndUse,string.Empty);//检查是否购买
		}else {
			send_fast_build_up sendData = new send_fast_build_up ();
			sendData.mission_id = Common.nowBuild._missionId;
			sendData.is_ask = false;
			sendData.item_id=_goodsId;
			Net.send (10307, sendData);
		}
	}
	
	/// <summary>
	/// 购买并使用
	/// </summary>
	private void buyItemAndUse (object obj)
	{
		shop_config shopConfigVo=(shop_config)obj;
		Goods nowGoodsVo=IncClass.getGoodsVo(shopConfigVo.GoodsSortId,shopConfigVo.GoodsId);
		// A short balance opens the top-up tip and stops. Otherwise the buy request (11901,
		// quantity 1) and the use request are sent back to back without waiting for the purchase
		// reply.
		if (Common.userVo.money < nowGoodsVo._buyPrice) {
			IncClass.tipBuyRmbWin (nowGoodsVo._buyPrice);
			return;
		}
		
		//缺少物资，自动购买
		send_buy_shop _propertyBuyShop = new send_buy_shop ();
		_propertyBuyShop.id = shopConfigVo.Id;
		_propertyBuyShop.num = 1;
		Net.send (11901, _propertyBuyShop);
		
		//使用该物资加速
		send_fast_build_up sendData = new send_fast_build_up ();
		sendData.mission_id = Common.nowBuild._missionId;
		sendData.is_ask = false;
		sendData.item_id=_goodsId;
		Net.send (10307, sendData);
	}
	
	private void quickBuild(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		
		// Confirmation is skipped for the free button, for zero cost, or when the PlayerPrefs key
		// is 1. The same key string is passed to confirmWin.
		if(go.name==freeBt.name || _quickNeedMoney==0 || PlayerPrefs.GetInt("IsNoTipQuickBuildUseMoney_"+Common.userId)==1){
			sendQuildBuild(null);
		}else {
			IncClass.confirmWin(
			string.Format(IncClass.Inter(340),_quickNeedMoney),//消耗{0}金币直接加速完成？
			sendQuildBuild,
			"IsNoTipQuickBuildUseMoney_"+Common.userId,
			null
			);
		}
	}
	
	/// <summary>
	/// Replies to 10307 update the cost; all others go to getResult. Exceptions are logged with
	/// their stack trace and reported.
	/// </summary>
	public void requestData(ServerData e){
		ushort protoType = e.HeadData;
		object _msg = Net.recv(protoType, e._data);
		try{
			switch (protoType) {
			case 10307://加速建造突破科技研发
				getQuickBuildMoney(_msg);
				break;
			default:
				IncClass.getResult(_msg);
				break;
			}
		}catch(Exception _e){
			Debug.Log(_e.StackTrace);
			BuglyAgent.ReportException (_e, name);
		}
	}
	
	//获取加速所需金币
	private void getQuickBuildMoney (object obj)
	{
		// Errors while refreshing the slots are swallowed, so the cost below is still applied.
		try {
			getItemList();
		}catch {
		}
		
		recv_fast_build_up _msg = (recv_fast_build_up)obj;
		long _missionId = _msg.mission_id;
		_quickNeedMoney = _msg.money;
		
		// quickBox stays null when Awake closed early, so a late reply stops here.
		if (quickBox == null) {
			return;
		}
		
		// The coin box shows only for a positive cost, and the free button is enabled only at
		// zero.
		quickBox.gameObject.SetActive (_quickNeedMoney>0);
		
		quickBox.transform.Find ("needNumLab").GetComponent<UILabel> ().text = _quickNeedMoney.ToString ();
		freeBt.isEnabled=_quickNeedMoney==0;//0金币时，才能免费加速

		freeBox.transform.Find("lockImg").gameObject.SetActive(_quickNeedMoney>0);
		
		chooseList.repositionNow = true;
	}
	
	//发送金币加速
	private void sendQuildBuild (object __obj)
	{
		// With too few coins only the top-up tip opens and no request is sent; the window closes
		// in both cases.
		if (_quickNeedMoney > Common.userVo.money) {
			IncClass.tipBuyRmbWin (_quickNeedMoney);
		} else if (Common.nowBuild) {
			send_fast_build_up sendData = new send_fast_build_up ();
			sendData.mission_id = Common.nowBuild._missionId;
			sendData.is_ask = false;
			Net.send (10307, sendData);
		}
		
		closeWin ();
	}
	
	/// <summary>
	/// 初始化物品
	/// </summary>
	private void getItemList ()
	{
		// Matching items fill slots by index: index 0 goes to slot 1 and index 1 to slot 2, and
		// every later index uses slot 3, with the last one winning. Slots without a match keep
		// their earlier contents.
		List<item_config> shopItemList = item_config.GetList(false).FindAll (delegate(item_config n) {
			return n.Item_Sort_Id==17;
		});
		for (int i = 0; i < shopItemList.Count; i++) {
			Goods nowGoodsVo=IncClass.getGoodsVo(GoodsSort.Item,shopItemList[i].Id);
			
			ItemGoods nowItemGoods=null;
			UILabel goodsNameLab=null;
			if(i==0){
				nowItemGoods=itemGoods1;
				goodsNameLab=goodsNameLab1;
				
				// The send button shows when the item is held; the buy button, with its price,
				// shows when none is held.
				sendGiftBt1.gameObject.SetActive(nowGoodsVo._nowNum>0);
				
				buyGiftBt1.gameObject.SetActive(nowGoodsVo._nowNum==0);
				buyGiftBt1.transform.Find("saleNumLab").GetComponent<UILabel>().text=nowGoodsVo._buyPrice.ToString();
				
				chooseBox1.transform.Find("infoLab").GetComponent<UILabel>().text=nowGoodsVo._info;
				
			}else if(i==1){
				nowItemGoods=itemGoods2;
				goodsNameLab=goodsNameLab2;
				
				sendGiftBt2.gameObject.SetActive(nowGoodsVo._nowNum>0);
				
				buyGiftBt2.gameObject.SetActive(nowGoodsVo._nowNum==0);
				buyGiftBt2.transform.Find("saleNumLab").GetComponent<UILabel>().text=nowGoodsVo._buyPrice.ToString();
				
				chooseBox2.transform.Find("infoLab").GetComponent<UILabel>().text=nowGoodsVo._info;
				
			}else {
				nowItemGoods=itemGoods3;
				goodsNameLab=goodsNameLab3;
				
				sendGiftBt3.gameObject.SetActive(nowGoodsVo._nowNum>0);
				
				buyGiftBt3.gameObject.SetActive(nowGoodsVo._nowNum==0);
				buyGiftBt3.transform.Find("saleNumLab").GetComponent<UILabel>().text=nowGoodsVo._buyPrice.ToString();
				
				chooseBox3.transform.Find("infoLab").GetComponent<UILabel>().text=nowGoodsVo._info;
			}
			
			nowItemGoods.initData(nowGoodsVo);
			// The name is colored according to the item's rank.
			goodsNameLab.text=IncClass.rankColor(nowItemGoods.goodsVo._name,nowItemGoods.goodsVo._rank);
		}
	}
	
	public override  void OnDestroy ()
	{
		base.OnDestroy ();
		Instance=null;
		Common.NowWin=null;
	}
	
}
