/*
 * Manages the player's own rigs. Start requests 15903, and getMyInfo uses the reply to drive the
 * recall cooldown, the repair panels and two grids that split rigs into own and hired. Recall
 * (15910), repair (15906), quick repair (15907) and hiring (15904 for the list, 15901 to buy) all
 * answer through requestData. Several of those replies, and the end of the repair countdown,
 * request 15903 again so the whole view is rebuilt. Two InvokeRepeating timers, outTimer and
 * repairTimer, count down fields set by getMyInfo, which cancels both before restarting them.
 */
using UnityEngine;
using System.Collections.Generic;


public class AcrossRigWin : MonoBehaviour {
	
	GameObject myRigInfoBox;

	GameObject repairBox;
	GameObject repairingBox;

	GameObject hireBox;

	UIButton hireBt;

	UIGrid myRigList;//我的机甲
	UIGrid hireRigList;//雇佣机甲

	UILabel backColdTime;//出征冷却
	UIButton backBt;//按钮

	
	UILabel needRepairTime;//需要维修的时间
	UILabel repairTime;//维修中
	UILabel repairMetal;//维修金属
	UILabel itemNum;//道具数量
	UIButton repairBt;//维修按钮
	UISprite hpPro;//hp条



	/// <summary>
	/// Both counts come from need_num and now_item_num in the 15903 reply; sendQuickRepair compares
	/// them.
	/// </summary>
	int _needItemNum;//需要道具的数量
	int _haveItemNum;//已有的道具数量

	public static AcrossRigWin Instance = null;

	/// <summary>
	/// All three values are seconds from the server; outTimer and repairTimer decrement the first
	/// two once per tick.
	/// </summary>
	int  _lastOutTime;//下次出征冷却时间
	int  _lastRepairTime;//下次可修理时间
	int  _needRepairTime;//机甲需要维修的时间

	void Awake(){
		Instance = this;
		myRigInfoBox = transform.Find("myRigInfoBox").gameObject;
		backColdTime = myRigInfoBox.transform.Find("backColdTime").GetComponent<UILabel>();
		backBt = myRigInfoBox.transform.Find("backBt").GetComponent<UIButton>();
		
		
		
		
		repairBox = myRigInfoBox.transform.Find("repairBox").gameObject;
		repairingBox = myRigInfoBox.transform.Find("repairingBox").gameObject;
		hireBox = transform.Find("hireBox").gameObject;
		
		myRigList = transform.Find("myRigList").GetComponent<UIGrid>();
		hireRigList = transform.Find("hireRigList").GetComponent<UIGrid>();
		
		repairMetal = repairBox.transform.Find("repairMetal").GetComponent<UILabel>();
		needRepairTime = repairBox.transform.Find("repairTime").GetComponent<UILabel>();
		repairBt = repairBox.transform.Find("repairBt").GetComponent<UIButton>();
		
		
		
		repairTime = repairingBox.transform.Find("repairTime").GetComponent<UILabel>();
        hpPro = repairingBox.transform.Find("hpPro").GetComponent<UISprite>();
		itemNum = repairingBox.transform.Find("itemNum").GetComponent<UILabel>();
		hireBt = transform.Find("hireBt").GetComponent<UIButton>();
		
		



		// The three hire buttons carry an ItemData that getHireList fills and sendHire reads.
		for (int i = 0; i < 3; i++) {
			hireBox.transform.Find("hireBox" + (i + 1) + "/hireBt").gameObject.AddComponent<ItemData>();
		}
		
	}



	// Use this for initialization
	void Start () {
		
		UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(hireBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

		UIEventListener.Get(hireBt.gameObject).onClick = showHireBox;
		
		for (int i = 0; i < 3; i++) {
			UIEventListener.Get(hireBox.transform.Find("hireBox" + (i + 1) + "/hireBt").gameObject).onClick = sendHire;
		}

		UIEventListener.Get(backBt.gameObject).onClick = sendCallBack;
		UIEventListener.Get(repairBt.gameObject).onClick = sendRepair;

		UIEventListener.Get(repairingBox.transform.Find("quickBt").gameObject).onClick = sendQuickRepair;


		
		// Recall stays disabled and the hire button hidden until getMyInfo sets them from server
		// data.
		backBt.isEnabled = false;
		repairBox.gameObject.SetActive(false);
		
		hireBt.gameObject.SetActive(false);
		hireBox.gameObject.SetActive(false);
		Net.send (15903);
	}

	void sendCallBack(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		// doCallBack is passed to the dialog as its confirm callback, and it sends the recall
		// request.
		IncClass.confirmWin(IncClass.Inter(954), doCallBack);
	}

	void doCallBack(object obj){

		Net.send (15910);


	}
	void showHireBox(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		Net.send (15904);
	}
	void sendHire(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		ItemData itemData = go.GetComponent<ItemData>();

		// A non-empty hired grid means a hired rig is already listed, so the player must confirm
		// before hiring another; otherwise the hire goes straight through.
		if(hireRigList.transform.childCount > 0){
			IncClass.confirmWin(IncClass.Inter(1009), confirmHire, itemData);
			return;
		}


		confirmHire(itemData);

	}

	void confirmHire(object obj){
		ItemData itemData = (ItemData)obj;
		// Checks money on the client and, if short, passes only the difference: a price of 500
		// with 320 on hand asks for 180.
		if (Common.userVo.money < itemData.needMoney) {
			IncClass.tipBuyRmbWin(itemData.needMoney - Common.userVo.money );
			return ;
		}
		
		send_index_fort_lib_buy_user_team vo = new send_index_fort_lib_buy_user_team ();
		vo.team_id = itemData.id;
		Net.send (15901,vo);
	}


	void sendRepair(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		Net.send (15906);
	}






	void sendQuickRepair(GameObject go){
		SoundAction.PlayUISound("buttonAll");

		// Short of items, the server first quotes a money price for the player to confirm; otherwise the items are used.
		if(_needItemNum > _haveItemNum){
			send_index_fort_lib_over_repair_rig vo = new send_index_fort_lib_over_repair_rig ();
			vo.is_money = false;
			Net.send (15907,vo);
		}else{
			send_index_fort_lib_over_repair_rig vo = new send_index_fort_lib_over_repair_rig ();
			vo.is_money = false;
			Net.send (15907,vo);
		}

	}

	
	/// <summary>
	/// Routes each reply type to its handler; unknown types go to IncClass.getResult. Handler
	/// exceptions are logged and reported rather than rethrown.
	/// </summary>
	public void requestData (ServerData e)
	{
		
		
		ushort type = e.HeadData;
		object obj = Net.recv(type, e._data);
		
		try
		{
			switch(type)				
			{				
			case 15903:
				getMyInfo(obj);
				break;
			case 15904:
				getHireList(obj);
				break;
			case 15906:
				repairBack();
				break;
			case 15907:
				repairNowBack(obj);
				break;
			case 15910:
				callBackReturn();
				break;
			case 15901:
				hireBack();
				break;
			default:
				IncClass.getResult(obj);
				break;				
				
				
			}
			
			
			
		}
		catch(System.Exception error)
		{
			Debug.Log(error.Message);

			BuglyAgent.ReportException(error,this.name);
		}
		
		
		
		
		
		
	}





	void hireBack(){
		Net.send (15903);

	}


	/// <summary>
	/// After a recall, closes the main map window if it is open, and then this one.
	/// </summary>
	void callBackReturn(){


		if(AcrossWin.Instance){
			AcrossWin.Instance.closeWin();
		}

		closeWin();




	}



	void repairBack(){
		Net.send (15903);
	}



	/// <summary>
	/// A result of 0 with a positive need_money is a price quote. The formatted dialog asks the
	/// player, and on confirm sendFinishRepair resends 15907 with is_money true. A zero or negative
	/// price refreshes the view instead. A nonzero result does nothing here.
	/// </summary>
	void repairNowBack(object obj){
		recv_index_fort_lib_over_repair_rig vo = (recv_index_fort_lib_over_repair_rig)obj;
		if(vo.result == 0){
			int needMoney = vo.need_money;
			if(needMoney > 0){
				IncClass.confirmWin(string.Format(IncClass.Inter(394),needMoney), sendFinishRepair);
				return ;
			}else{
				Net.send (15903);
			}
		}








	}


	void sendFinishRepair(object obj){
		send_index_fort_lib_over_repair_rig vo = new send_index_fort_lib_over_repair_rig ();
		vo.is_money = true;
		Net.send (15907,vo);
	}



	void getHireList(object obj){
		recv_index_fort_lib_get_buy_user_team_list vo = (recv_index_fort_lib_get_buy_user_team_list)obj;
		hireBox.gameObject.SetActive(true);
		for (int i = 0; i < vo.team_list.Count; i++) {
			proto_index_fort_team_info info = vo.team_list[i];
			int battlePointNum = info.fire_power;
			int cardId = info.team_id;
			int needMoney = info.need_money;
			
			
			
			GameObject box = hireBox.transform.Find("hireBox" + (i + 1)).gameObject;
			UILabel battlePoint = box.transform.Find("battlePoint").GetComponent<UILabel>();
			UILabel moneyNum = box.transform.Find("moneyNum").GetComponent<UILabel>();
			UIButton hireBt = box.transform.Find("hireBt").GetComponent<UIButton>();
			
			
			battlePoint.text = battlePointNum.ToString();
			moneyNum.text = needMoney.ToString();
			ItemData itemData = hireBt.GetComponent<ItemData>();
			
			itemData.id = cardId;
			itemData.needMoney = needMoney;
			
			
		}
		
		
		
	}



	
	void getMyInfo(object obj){
		recv_index_fort_lib_get_my_index_info vo = (recv_index_fort_lib_get_my_index_info)obj;
		_lastOutTime = vo.last_out_time;
		this.CancelInvoke ("outTimer");
		// A positive cooldown keeps recall disabled and starts outTimer, which enables the button
		// again at zero.
		if(_lastOutTime > 0){
			backBt.isEnabled = false;
			this.InvokeRepeating ("outTimer", 0, 1);
		}else{
			backBt.isEnabled = true;
		}
		
		
		_lastRepairTime = vo.last_repair_time;
		_needRepairTime = vo.rig_need_time;
		repairMetal.text = vo.need_metal.ToString();
		

		_needItemNum = vo.need_num;
		_haveItemNum = vo.now_item_num;




		this.CancelInvoke ("repairTimer");
		// A positive last_repair_time means a repair is under way, so the progress panel shows
		// with need/have item counts. Otherwise the start-repair panel shows, and its button
		// appears only when the rig needs repair time.
		if(_lastRepairTime > 0){
			this.InvokeRepeating ("repairTimer", 0, 1);

			repairingBox.gameObject.SetActive(true);
			repairBox.gameObject.SetActive(false);

			
			itemNum.text = _needItemNum + "/" + _haveItemNum;

		}else{
			
			repairBox.gameObject.SetActive(true);
			repairingBox.gameObject.SetActive(false);

			if(_needRepairTime <= 0){
				repairBt.gameObject.SetActive(false);
			}else{
				repairBt.gameObject.SetActive(true);
			}

			needRepairTime.text = IncClass.secondToTime(_needRepairTime);


		}






		




		// Both grids are emptied with DestroyImmediate so the while loops see childCount drop;
		// Destroy would only remove children at frame end.
		while (myRigList.transform.childCount > 0) 
		{
			DestroyImmediate(myRigList.transform.GetChild(0).gameObject);
		}
		while (hireRigList.transform.childCount > 0) 
		{
			DestroyImmediate(hireRigList.transform.GetChild(0).gameObject);
		}
		List<proto_hero_info> rig_list = vo.rig_list;
		for (int i = 0; i < rig_list.Count; i++) {
			proto_hero_info info = rig_list[i];
			ItemRigHero itemRigHero = null;
			// A positive user_hero_id marks the player's own rig; any other rig goes to the hired
			// grid.
			if(info.user_hero_id > 0){
				itemRigHero = NGUITools.AddChild(myRigList.gameObject, Data.rigHeroPerfab).AddComponent<ItemRigHero>();
			}else{
				itemRigHero = NGUITools.AddChild(hireRigList.gameObject, Data.rigHeroPerfab).AddComponent<ItemRigHero>();
			}
			itemRigHero.initDataByHeroVo(info);

			
		
			itemRigHero.refreshData();

		}
		myRigList.repositionNow = true;
		hireRigList.repositionNow = true;

		// The hire button is offered only when no hired rig was listed.
		if(hireRigList.transform.childCount == 0){
			hireBt.gameObject.SetActive(true);
		}

	}
	
	
	void outTimer(){
		if(_lastOutTime > 0){
			// Shows the remaining seconds and then decrements. The tick after the value reaches 0
			// enables recall.
			backColdTime.text = IncClass.secondToTime(_lastOutTime--);
		}else{
			backBt.isEnabled = true;
			this.CancelInvoke("outTimer");
		}
	}
	
	void repairTimer(){
		if(_lastRepairTime > 0){
			repairTime.text = IncClass.secondToTime(_lastRepairTime--);


			// Fill is the share of repair time elapsed. With _needRepairTime 100 and
			// _lastRepairTime 75, the label shows 75, the field drops to 74 and the bar fills to
			// 0.26.
			hpPro.fillAmount = (float)(_needRepairTime - _lastRepairTime) / _needRepairTime;
		}else{
			// When the countdown ends, the view is requested again before the timer stops, so
			// getMyInfo redraws from fresh data.
			Net.send (15903);
			this.CancelInvoke("repairTimer");
		}
	}
	

	void clickCloseWin(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		closeWin();
	}
	public void closeWin(){
		Destroy(this.gameObject);
	}

	void OnDestroy(){
		
		Instance = null;
		Common.NowWin = null;
	}
	
}
