/*
 * Shows one mission in a battle list from a proto_mission_info: initData picks the ship sprite,
 * builds the target and current-location labels, chooses which buttons appear from the state and
 * ownership, and starts a countdown that ticks once per second. When the countdown runs out, or at
 * once for state 6 with no time left, timerSend asks the server to refresh this mission. For state
 * 5 it also destroys the row. The button handlers either send recall, fast-return or buy-then-use
 * requests, or copy target data into Common before opening the Battle scene or the map. initData
 * relies on the child references that Awake caches.
 */
using UnityEngine;
using System;

public class ItemBattleListWinBattleList: MonoBehaviour {
	private UISprite bg;
	private UISprite shipImg;
	private UILabel battlePlace;
	private UILabel battleState;
	private UILabel battleTime;
	private UIButton enterBattleBt;
	private UIButton callBackBt;
	private UIButton lookBt;
	private UIButton callBackQuickBt;
	public proto_mission_info dataVo;
	private proto_rig_info rigVo;
	/// <summary>
	/// Every child is looked up by its exact name, so if one is renamed, Find returns null and the
	/// GetComponent call on it throws.
	/// </summary>
	void Awake(){
		bg = this.GetComponent<UISprite>();
		shipImg = this.transform.Find("shipImg").GetComponent<UISprite>();
		enterBattleBt = this.transform.Find("enterBattleBt").GetComponent<UIButton>();
		battlePlace = this.transform.Find("battlePlace").GetComponent<UILabel>();
		battleTime = this.transform.Find("battleTime").GetComponent<UILabel>();
		battleState = this.transform.Find("battleState").GetComponent<UILabel>();
		callBackBt = this.transform.Find("callBackBt").GetComponent<UIButton>();
		lookBt = this.transform.Find("lookBt").GetComponent<UIButton>();
		callBackQuickBt = this.transform.Find("callBackQuickBt").GetComponent<UIButton>();
	}
	void Start () {
		// onPress fires with true when the press starts and false when it ends, so the rig list
		// stays visible only while the row is held down.
		UIEventListener.Get (this.gameObject).onPress = showRigList;
		UIEventListener.Get (enterBattleBt.gameObject).onClick = goBattle;
		UIEventListener.Get (callBackBt.gameObject).onClick = callBackArmy;
		UIEventListener.Get (lookBt.gameObject).onClick = lookView;
		UIEventListener.Get (callBackQuickBt.gameObject).onClick = callBackQuick;
	}
	public void initData(proto_mission_info __dataVo){
		dataVo = __dataVo;
		// State 13 always gets a fixed sprite, otherwise the first rig's picture is used (goods
		// category 11); with no rigs the sprite keeps whatever it had before.
		if (dataVo.state == 13) {
			shipImg.spriteName = "TradeShip";
		} else if (dataVo.rig_list.Count > 0) {
			rigVo = dataVo.rig_list [0];
			Goods __vo = IncClass.getGoodsVo (11, rigVo.rig_id);
			shipImg.spriteName = __vo._rigPic;
		}
		map_area_config __mapvo = map_area_config.GetObj (dataVo.tmap_area_id);
		//目标地名称
		if (dataVo.state == 4 || string.IsNullOrEmpty (dataVo.target_name)) {
			battlePlace.text = __mapvo.Name + "[FFFF00](" + IncClass.showMapLocationX (dataVo.tx) + "," + IncClass.showMapLocationY (dataVo.ty) + ")[-]";
		} else if (dataVo.state == 15) {
			battlePlace.text = dataVo.target_name + " - [FFFF00]" + __mapvo.Name + "[-]";
		} else {
			battlePlace.text = dataVo.target_name + " - [FFFF00]" + __mapvo.Name + "(" + IncClass.showMapLocationX (dataVo.tx) + "," + IncClass.showMapLocationY (dataVo.ty) + ")[-]";
		}
		enterBattleBt.enabled = false;
		// For state 12 the remaining time is rewritten on the shared dataVo as start time minus
		// server time, e.g. start 1000 and server 940 gives 60 seconds.
		if(dataVo.state == 12){
			dataVo.need_time = dataVo.start_time - Common.userVo.system_time;
		}
		// Cancelling first stops a reused row from running two countdowns that would both
		// decrement need_time.
		CancelInvoke("countDown");
		if (dataVo.need_time > 0) {
			// Zero delay makes the first tick fill the label immediately.
			InvokeRepeating ("countDown", 0f, 1f);
		} else {
			battleTime.text = "--:--:--";
			if (dataVo.state == 6) {
				// The guard keeps at most one refresh pending.
				if (!IsInvoking ("timerSend")) {
					Invoke ("timerSend", 1f);
				}
			}
		}
		map_area_config __mapvo1 = map_area_config.GetObj(dataVo.map_area_id);
		// Text 344 is a '|'-separated list indexed directly by state, so a state past its last
		// entry makes the index throw.
		battleState.text = IncClass.Inter (344).Split ('|') [dataVo.state] + " - " + __mapvo1.Name+"[FFFF00]("+dataVo.x/200+","+dataVo.y/200+")[-]";
		// Recall appears only in these states and only on the player's own missions.
		if (dataVo.state == 4 || dataVo.state == 7 ||
			dataVo.state == 8 || dataVo.state == 6 || dataVo.state == 15) {
			callBackBt.gameObject.SetActive(dataVo.user_id == Common.userId);
		} else {
			callBackBt.gameObject.SetActive(false);
		}

		enterBattleBt.gameObject.SetActive (dataVo.battle_id > 0);
		//背景条颜色
		if(dataVo.user_id == Common.userId){
			bg.spriteName = "RightMyBg";
		}else{
			if(dataVo.is_friend){
				bg.spriteName = "RightMyBg";
			}else{
				bg.spriteName = "RightOtherBg";
			}
		}

		//查看
		lookBt.gameObject.SetActive(dataVo.battle_id == 0);
		enterBattleBt.gameObject.SetActive (dataVo.battle_id > 0);
		// Fast return is offered only in state 5.
		callBackQuickBt.gameObject.SetActive (dataVo.state == 5);
	}
	private void callBackArmy(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		// A stored value of 1 under this per-user key skips the confirm dialog; otherwise
		// confirmWin gets the same key and doCallBack as its callback.
		if (PlayerPrefs.GetInt ("IsNoTipCallBackArmy_" + Common.userId) == 1) {
			doCallBack (null);
		} else {
			IncClass.confirmWin (IncClass.Inter (681), doCallBack, "IsNoTipCallBackArmy_" + Common.userId, null);
		}
	}
	private void doCallBack(object obj){
		// State 6 uses message 13201, and every other state uses 20019; both carry only the
		// mission id.
		if (dataVo.state == 6) {
			send_map_res_data_return_team __info = new send_map_res_data_return_team ();
			__info.mission_id = dataVo.id;
			Net.send (13201, __info);
		} else {
			send_re_call __info = new send_re_call ();
			__info.mission_id = dataVo.id;
			Net.send (20019, __info);
		}
		// The button is hidden right after sending, without waiting for a reply, so this row
		// cannot send the recall twice.
		callBackBt.gameObject.SetActive (false);
	}
	//立刻返回按钮
	private void callBackQuick(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		// The player's count of item 206 in category 2 decides the path: if any are owned, the
		// fast return is sent directly; if none are, checkBuyItem is offered buyItemAndUse as the
		// purchase callback.
		Goods __vo = IncClass.getGoodsVo ((sbyte)2, 206);
		if (__vo._nowNum > 0) {
			send_come_back_fast __info = new send_come_back_fast ();
			__info.mission_id = dataVo.id;
			Net.send (13207, __info);
			callBackQuickBt.gameObject.SetActive (false);
		} else {
			IncClass.checkBuyItem (__vo, buyItemAndUse,"IsNoTipQuickBackUseMoney_" + Common.userId);
		}
	}
	private void buyItemAndUse(object obj){
		try{
			// The callback argument must be a shop_config; if the player's money is below the buy
			// price, only the top-up prompt is shown and nothing is sent.
			shop_config __goodVo = (shop_config)obj;
			Goods __vo = IncClass.getGoodsVo (__goodVo.GoodsSortId, __goodVo.GoodsId);
			if (Common.userVo.money < __vo._buyPrice) {
				IncClass.tipBuyRmbWin (__vo._buyPrice);
				return;
			}
			send_buy_shop __info = new send_buy_shop();
			__info.id = __goodVo.Id;
			__info.num = 1;
			// The purchase of one item goes out first, and the use request follows straight after
			// it in the same call without waiting for the purchase reply.
			Net.send(11901, __info); //发送数据请求
			//用完之后就使用
			send_come_back_fast __infoUse = new send_come_back_fast ();
			__infoUse.mission_id = dataVo.id;
			Net.send (13207, __infoUse);
			callBackQuickBt.gameObject.SetActive (false);
		}catch{
			
		}
	}
	//参战按钮
	private void goBattle(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		// Battle selection is handed over through Common, so openBattleType and battleId must be
		// set before openScene.
		BattleListWin.Instance.closeWin (this.gameObject);
		Common.openBattleType = 1;
		Common.battleId = dataVo.battle_id;
		Main.Instance.openScene ("Battle");
	}
	//按钮查看
	private void lookView(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		// The map target is stored in Common; for states 15, 6 and 12 the id and sort id are
		// cleared so the map moves to the coordinates instead.
		Common.moveTargetId = dataVo.id;
		Common.moveTargetSortId = dataVo.sort_id;
		Common.moveMapX = dataVo.x;
		Common.moveMapY = dataVo.y;

		if (dataVo.state == 15 || dataVo.state == 6 || dataVo.state == 12) {
			Common.moveTargetId = 0;
			Common.moveTargetSortId = 0;
		}
		// There are three cases: a different area jumps there, a closed or inactive map is opened,
		// and an open map moves now, to the target if both ids are set and otherwise to x,y.
		if (Common.mapAreaId != dataVo.map_area_id) {
			IncClass.jumpMapAreaById (dataVo.map_area_id);
		} else if (Map.Instance == null || !Map.Instance.isActiveAndEnabled) { //如果地图未开启 则开启地图
			SysWin.Instance.goMap (null);
		} else if (Map.Instance) {
			if (Common.moveTargetSortId > 0 && Common.moveTargetId > 0) {
				Map.Instance.moveToTarget (Common.moveTargetId, Common.moveTargetSortId, true);
			} else {
				Map.Instance.moveToXY (dataVo.x, dataVo.y);
			}
		}
		BattleListWin.Instance.closeWin (null);
	}


	/// <summary>
	/// The post-decrement shows the current value and then lowers it, so need_time 2 shows 2, 1, 0,
	/// and the tick at -1 stops the timer, enables the enter button and schedules one refresh.
	/// </summary>
	private void countDown(){
		if (dataVo.need_time >= 0) {
			battleTime.text = IncClass.secondToTime(dataVo.need_time --);
		} else {
			battleTime.text = "--:--:--";
			CancelInvoke ("countDown");
			enterBattleBt.isEnabled = true;
			if(!IsInvoking("timerSend")){
				Invoke ("timerSend", 1f);
			}
		}
	}
	private void timerSend(){
		// Destroy takes effect at the end of the frame, so the refresh below still goes out with
		// this mission's id.
		if(dataVo.state == 5){
			GameObject.Destroy(this.gameObject);
		}
		send_ref_mission_list __info = new send_ref_mission_list ();
		__info.mission_id = dataVo.id;
		Net.send (11201, __info);
	}
	/// <summary>
	/// Nothing happens when the list window no longer exists.
	/// </summary>
	private void showRigList(GameObject go,bool s){
		if (BattleListWin.Instance == null) {
			return;
		}

		if (s) {
			SoundAction.PlayUISound ("buttonAll");
			BattleListWin.Instance.showRigList (this);
		} else {
			BattleListWin.Instance.hideRigList ();
		}
	}
}
