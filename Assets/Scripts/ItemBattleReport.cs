/*
 * Fills one battle-report row from a proto_report_info. It shows the battle type name, a win/lose
 * sprite, the opponent, how long ago the battle was, lost resources, killed units and up to five
 * loot items. Report id, camps and opponent map position are kept in public fields for the
 * handlers. Playback and share buttons appear only when a video exists; playback picks
 * Common.battleType from camps and opens the Battle scene, and share hands this row to
 * BattleReportListWin. ItemBattleReportWinKillArmyList is a small entry showing a rig sprite and
 * an "x" kill count.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ItemBattleReportList : MonoBehaviour {

	public long _id;
	public long _mapId;
	public short _mapSortId;
	public int _mapX;
	public int _mapY;
	public string _tUserName;
	public long _tUserId;
	public bool _isWin;
	public long _camps;
	public bool _isVideo;
	private UIGrid killList;
	private UIButton playBackBt;
	private UIButton shareReportBt;
	private UILabel lostTitle;
	private UILabel killTitle;
	private UILabel myLostTitle;
	private UILabel myKillTitle;
	private UISprite battleStateImg;
	private UILabel battleState;
	private UIGrid goodsList;
	/// <summary>
	/// All four title labels start hidden; initData then turns on one pair depending on camps.
	/// </summary>
	void Awake(){
		killList = transform.Find ("killListBox/killGridBox/killList").GetComponent<UIGrid> ();
		goodsList = transform.Find ("goodsList").GetComponent<UIGrid> ();
		battleState = transform.Find ("battleState").GetComponent<UILabel> ();
		battleStateImg = transform.Find ("battleStateImg").GetComponent<UISprite> ();
		playBackBt = transform.Find ("playBackBt").GetComponent<UIButton> ();
		shareReportBt = transform.Find ("shareReportBt").GetComponent<UIButton> ();
		lostTitle = transform.Find ("lostTitle").GetComponent<UILabel> ();
		myLostTitle = transform.Find ("myLostTitle").GetComponent<UILabel> ();
		killTitle = transform.Find ("killTitle").GetComponent<UILabel> ();
		myKillTitle = transform.Find ("myKillTitle").GetComponent<UILabel> ();
		lostTitle.gameObject.SetActive (false);
		myLostTitle.gameObject.SetActive (false);
		killTitle.gameObject.SetActive (false);
		myKillTitle.gameObject.SetActive (false);
	}
	void Start(){
		UIEventListener.Get (playBackBt.gameObject).onClick = viewBattle;
		UIEventListener.Get (shareReportBt.gameObject).onClick = shareBattle;
	}
	public void initData(proto_report_info __rVo){
		// The kill-entry prefab is loaded on every initData call.
		GameObject itemXhd = LoadRes.loadRes ("ItemKillArmy");
		_id = __rVo.battle_id;
		_camps = __rVo.camps;
		_isWin = __rVo.is_win;
		_isVideo = __rVo.isvideo;
		battle_type_config __vo = battle_type_config.GetObj (__rVo.battle_type);
		battleState.text = __vo.Name;
		//因为是需要已经存在回放的 所以如果回放不是1.则没有回放
		if (_isVideo) {
			// Playback and share are always shown or hidden together.
			playBackBt.gameObject.SetActive (true);
			shareReportBt.gameObject.SetActive (true);
		} else {
			playBackBt.gameObject.SetActive (false);
			shareReportBt.gameObject.SetActive (false);
		}
		// Camps 1 shows loot and the kill/lost titles; any other value hides loot and shows the
		// "my" titles instead.
		if (_camps == 1) {
			goodsList.gameObject.SetActive (true);
			killTitle.gameObject.SetActive (true);
			lostTitle.gameObject.SetActive (true);
		} else {
			goodsList.gameObject.SetActive (false);
			myKillTitle.gameObject.SetActive (true);
			myLostTitle.gameObject.SetActive (true);
		}
				
		_tUserId = __rVo.tuser_id;
		battleStateImg.spriteName = __rVo.is_win ? "WIN":"LOSE";
		_tUserName = __rVo.tuser_name;
		UILabel enemyName = transform.Find ("enemyName").GetComponent<UILabel> ();
		enemyName.text = _tUserName;
		//时间转换
		string showTime = IncClass.convertLongToDateTimeStr(__rVo.time);
		UILabel reportTime = transform.Find("reportTime").GetComponent<UILabel>();
		// The report time goes to a string, is parsed back to a DateTime, and is subtracted from
		// Common.systemTime, e.g. a battle 90 seconds ago yields a 90-second span for the
		// formatter.
		TimeSpan ts = Common.systemTime - Convert.ToDateTime (showTime);
		string showTimeSpan = IncClass.secondToTimeInof (ts);
		reportTime.text = showTimeSpan;
		//坐标处理
		_mapId = 0;
		_mapSortId = 0;
		_mapX = 0;
		_mapY = 0;
		if (_tUserId > 0) {
			_mapId = __rVo.mapid;
			_mapSortId = __rVo.map_sort;
			_mapX = __rVo.mapx;
			_mapY = __rVo.mapy;
		}
		//我方或己方的数据
		int metal = __rVo.metal;
		int particle = __rVo.particle;
		int gameMoney = __rVo.game_money;
		UILabel lostParticleNum = transform.Find ("lostParticleNum").GetComponent<UILabel> ();
		UILabel lostMetalNum = transform.Find ("lostMetalNum").GetComponent<UILabel> ();
		UILabel lostGameMoneyNum = transform.Find ("lostGameMoneyNum").GetComponent<UILabel> ();
		lostMetalNum.text = metal.ToString ();
		lostParticleNum.text = particle.ToString ();
		lostGameMoneyNum.text = gameMoney.ToString ();
		//击杀兵力数据
		List<proto_report_rig_info> hitList = __rVo.hit_list;
		for (int i = 0; i < hitList.Count; i++) {
			proto_report_rig_info __info = hitList [i];
			string __rigPic = __info.rig_pic;
			int __hitNum = __info.hit_num;

			// AddComponent runs the new component's Awake at once, but its Start comes later, so
			// setting the fields right after adding it still reaches Start.
			GameObject __itemArmy = NGUITools.AddChild (killList.gameObject, itemXhd);
			ItemKillArmy kiArYc = __itemArmy.AddComponent<ItemKillArmy> ();
			kiArYc._rigPic = __rigPic;
			kiArYc._hitNum = __hitNum;
		}
		// repositionNow makes the grid lay its children out again on its next update.
		killList.repositionNow = true;
		//获取战利品数据
		while (goodsList.transform.childCount > 0) {
			DestroyImmediate (goodsList.transform.GetChild (0).gameObject);
		}
		List<proto_goods_info> __goodsList = __rVo.goods_list;
		// Loot is capped at five, so a report with eight goods shows only the first five.
		for (int i = 0; i < __goodsList.Count && i < 5; i++) {
			proto_goods_info __goodsVo = __goodsList [i];
			GameObject __itemGoods = NGUITools.AddChild (goodsList.gameObject, Data.itemGoodsPrefab);
			ItemGoods itemGo = __itemGoods.AddComponent<ItemGoods> ();
			itemGo.initData (__goodsVo);
			itemGo.transform.localScale = new Vector2 (0.5f, 0.5f);
		}
		goodsList.repositionNow = true;
	}
	private void viewBattle(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		// Camps 1 gives battle type 15 and camps 0 gives 16; any other value leaves the previous
		// battleType unchanged.
		if (_camps == 1) { //我为进攻方
			Common.battleType = 15;
		} else if(_camps == 0) {
			Common.battleType = 16;
		}
		Common.battleId = _id;
		Common.openBattleType = 2;
		Main.Instance.openScene ("Battle");
	}
	private void openWarWin(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		Common.battleMapId = _mapId;
		Common.battleMapSortId = _mapSortId;
		// Integer division by 200, e.g. a stored x of 1050 becomes 5.
		Common.battleMapX = _mapX/200;
		Common.battleMapY = _mapY/200;
		Common.battleTUserName = _tUserName;
		Common.battleTUserId = _tUserId;
		Common.battleAreaId = Common.mapAreaId;
		Main.Instance.OpenWindow ("WarWin");
		// The report list window is destroyed only after WarWin has been asked to open.
		if (BattleReportListWin.Instance) {
			Destroy (BattleReportListWin.Instance.gameObject);
		}
	}
	private void shareBattle(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		// BattleReportListWin.Instance must exist; the row records itself as the item to share
		// before the channel picker opens.
		BattleReportListWin.Instance._nowItem = this;
		BattleReportListWin.Instance.chooseChannelBox.gameObject.SetActive (true);
	}
}

public class ItemBattleReportWinKillArmyList: MonoBehaviour {	
	private UILabel killArmyNum;
	private UISprite rigImg;
	void Awake(){
		killArmyNum = transform.Find ("killArmyNum").GetComponent<UILabel> ();
		rigImg = transform.Find ("rigImg").GetComponent<UISprite> ();
	}
	public void initData(proto_report_rig_info __dataVo){
		// A hit count of 12 displays as "x12".
		killArmyNum.text = "x" + __dataVo.hit_num;
		rigImg.spriteName = __dataVo.rig_pic;
	}
}
