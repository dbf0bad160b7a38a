/*
 * Runs the arena window: the player's rank, attack counter, daily gift, opponent list, match
 * history, leaderboard and defensive lineup. Awake resolves child widgets by fixed hierarchy paths
 * and attaches ItemRigHero to the five lineup slots. Start wires the buttons, hides every
 * sub-panel and sends GETARENAINFO. Replies come back through requestData, which routes them by
 * header to the handler that fills the matching panel. getArenaInfo and buyBack keep the attack
 * counts, purchase price and gift state in fields that the click handlers later read to allow or
 * refuse fights, purchases and gift claims.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ArenaWin : BaseUI
{
	private UIScrollView arenaListGridBox;
	private UIGrid arenaList;

	private UILabel myRank;
	private UILabel battleNum;

	private UIButton giftBt;
	private UILabel pickTip;

	public UIButton historyBt;//跳转到历史记录窗口

	private UIButton rankBt;//跳转到rank窗口

	//rank list
	private UIPanel rankBox;
	private UIScrollView arenaRankListGridBox;
	private UIGrid arenaRankList;

	//History List
	private UIPanel historyBox;
	private UIScrollView historyListGridBox;
	private UIGrid historyList;

	//Rang change
	private UIPanel rankChangeBox;

	//阵型列表
	private UIPanel changeRigBox;
	private UIButton warBt; //进入修改阵型的按钮
	private UIButton warRigBt; //显示阵型的按钮
	private UIButton fightBt;
	private UIButton addBt;
	private UILabel myHonorNum;
	private ItemArenaRankList myArenaRankList;
	/// <summary>
	/// No code in this class makes this panel visible; Start, its close button and sendShareReport
	/// all hide it.
	/// </summary>
	public UIPanel chooseChannelBox;
	private UIButton worldChatBt;
	private UIButton leagueChatBt;

	//公共变量
	public static ArenaWin Instance;
	/// <summary>
	/// Attacks used and the daily maximum; the label shows max minus used, floored at 0, and
	/// openWarWin refuses a fight once used reaches max.
	/// </summary>
	public int _nowFightTime;
	public int _maxFightTime;
	/// <summary>
	/// Not assigned in this class; openWarWin copies it into Common.battleArenaRank.
	/// </summary>
	public int _nowChooseRank;
	/// <summary>
	/// Price of one extra attack from GETARENAINFO; 0 or less means no purchase is offered and tip
	/// 618 is shown instead.
	/// </summary>
	public int _needMoney;
	/// <summary>
	/// Gift state from GETARENAINFO: 0, 1 or 2, each with its own sprite; rewardGift sends a claim
	/// only when it is 1.
	/// </summary>
	private int _reciveState;
	/// <summary>
	/// Battle id sent by sendShareReport; it is not assigned in this class.
	/// </summary>
	public  long _readyShareBattleId;
	//--------竞技场战斗基本信息

	//英雄相关
	private List<proto_hero_info> myHeroList;	

	public override void Awake ()
	{
		base.Awake ();
		Instance = this;
		
		// Each path must match the prefab hierarchy; a missing node makes Find return null and the
		// chained GetComponent throw.
		arenaListGridBox = transform.Find ("arenaListBox/arenaListGridBox").GetComponent<UIScrollView>();
		arenaList = arenaListGridBox.transform.Find ("arenaList").GetComponent<UIGrid>();
		
		myRank = transform.Find ("myRank").GetComponent<UILabel>();
		battleNum = transform.Find ("battleNum").GetComponent<UILabel>();
		giftBt = transform.Find ("giftBt").GetComponent<UIButton>();
		pickTip = giftBt.transform.Find ("pickTip").GetComponent<UILabel>();
		historyBt = transform.Find ("historyBt").GetComponent<UIButton>(); 
		rankBt = transform.Find ("rankBt").GetComponent<UIButton>();
		//rank Ready
		rankBox = transform.Find ("rankBox").GetComponent<UIPanel>();
		// The component is added here rather than fetched, so getArenaRankList has an
		// ItemArenaRankList to fill with the player's own entry.
		myArenaRankList = rankBox.transform.Find ("arenaRankListBox/myArenaRankList").gameObject.AddComponent<ItemArenaRankList>();
		arenaRankListGridBox = rankBox.transform.Find ("arenaRankListBox/arenaRankListGridBox").GetComponent<UIScrollView>();
		arenaRankList = arenaRankListGridBox.transform.Find ("arenaRankList").GetComponent<UIGrid>();

		//rank history  Ready
		historyBox = transform.Find ("historyBox").GetComponent<UIPanel>();
		historyListGridBox = historyBox.transform.Find ("historyListBox/historyListGridBox").GetComponent<UIScrollView>();
		historyList = historyListGridBox.transform.Find ("historyList").GetComponent<UIGrid>();

		//阵型
		rankChangeBox = transform.Find ("rankChangeBox").GetComponent<UIPanel>();
		changeRigBox = transform.Find ("changeRigBox").GetComponent<UIPanel>();
		warBt = changeRigBox.transform.Find ("warBt").GetComponent<UIButton>();
		fightBt = changeRigBox.transform.Find ("fightBt").GetComponent<UIButton>();
		warRigBt = transform.Find ("warRigBt").gameObject.GetComponent<UIButton>();
		// Adds and clears ItemRigHero on itemArenaChangeRigList1 to 5; showDefRigList looks those
		// components up by the same names, so it must run after Awake.
		for (int i = 0; i < 5; i++) {
			changeRigBox.transform.Find ("itemArenaChangeRigList"+(i+1)).gameObject.AddComponent<ItemRigHero>().deleteAllState();
		}
		addBt = transform.Find("addBt").GetComponent<UIButton>();
		//公共
		myHonorNum = transform.Find ("myHonorNum").GetComponent<UILabel>();
		//chooseChannel
		chooseChannelBox = transform.Find ("chooseChannelBox").GetComponent<UIPanel>();
		worldChatBt = chooseChannelBox.transform.Find("worldChatBt").GetComponent<UIButton>();
		leagueChatBt = chooseChannelBox.transform.Find("leagueChatBt").GetComponent<UIButton>();
	}

	public override void Start ()
	{
		base.Start ();
		UIEventListener.Get(rankBox.transform.Find ("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(rankBt.gameObject).onClick = showRankBox;
		UIEventListener.Get(giftBt.gameObject).onClick = rewardGift;
		UIEventListener.Get(historyBt.gameObject).onClick = openHistoryBox;
		UIEventListener.Get(historyBox.transform.Find ("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(rankChangeBox.transform.Find ("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(warRigBt.gameObject).onClick = showChangeRigBox;
		UIEventListener.Get(warBt.gameObject).onClick = reConfigDef;
		UIEventListener.Get(fightBt.gameObject).onClick = openWarWin;
		UIEventListener.Get(changeRigBox.transform.Find ("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(addBt.gameObject).onClick = confirmBuyBattle;
		UIEventListener.Get(chooseChannelBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		// Both chat buttons share one handler, which tells them apart by GameObject name.
		UIEventListener.Get(worldChatBt.gameObject).onClick = sendShareReport;
		UIEventListener.Get(leagueChatBt.gameObject).onClick = sendShareReport;

		//隐藏全部子窗口
		chooseChannelBox.gameObject.SetActive(false);
		rankBox.gameObject.SetActive (false);
		historyBox.gameObject.SetActive (false);
		rankChangeBox.gameObject.SetActive (false);
		changeRigBox.gameObject.SetActive (false);
		//请求初始化窗口所需要的基本信息
		Net.send (NetConfig.GETARENAINFO);
		refreshData();
		//初始化数据
	}

	/// <summary>
	/// Reads the cached Common.userVo, not the server, so it shows whatever honor value was last
	/// stored there.
	/// </summary>
	public void refreshData(){       
		myHonorNum.text = Common.userVo.honor.ToString();       
	}

	/// <summary>
	/// The world button sends chat_sort 0 and the league button sends 1; any other caller name
	/// sends nothing, but the panel is still hidden.
	/// </summary>
	private void sendShareReport(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		if( go.name == "worldChatBt"){//Do 世界数据分享
			send_report_share_battle vo = new send_report_share_battle();
			vo.battle_id = _readyShareBattleId;
			vo.chat_sort = (short)0;
			Net.send (NetConfig.SENDREPORTSHAREBATTLE,vo);
		}else if( go.name == "leagueChatBt"){//Do 军团数据分享
			send_report_share_battle vo = new send_report_share_battle();
			vo.battle_id = _readyShareBattleId;
			vo.chat_sort = (short)1;
			Net.send (NetConfig.SENDREPORTSHAREBATTLE,vo);
		}
		chooseChannelBox.gameObject.SetActive(false);
	}

	private void openWarWin(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		// With 5 of 5 attacks used, the player is offered a purchase if _needMoney is above 0, and
		// otherwise sees tip 618; no fight starts either way. After buyBack raises the maximum to
		// 6, the same click opens the war window.
		if (_nowFightTime >= _maxFightTime) {
			if(Instance._needMoney>0){
				IncClass.confirmWin(string.Format(IncClass.Inter(994),Instance._needMoney), buyBattle, null);
			}else{
				IncClass.tipTextWin(618);
			}
			return;
		}
		// The rank and battle type are written to Common before OpenWindow, so they are set by the
		// time WarWin opens.
		Common.battleArenaRank = _nowChooseRank;
		Common.battleType = BattleType.Arena;
		Main.Instance.OpenWindow ("WarWin");
		changeRigBox.gameObject.SetActive(false);
	}

	//确认购买战斗
	private void confirmBuyBattle(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		if(Instance._needMoney>0){
			IncClass.confirmWin(string.Format(IncClass.Inter(994),Instance._needMoney), buyBattle, null);
		}else{
			IncClass.tipTextWin(618);
		}
	}
	//购买战斗
	private void buyBattle(object obj){
		Net.send (NetConfig.SENDARENABUYBATTLE);
	}

	private void reConfigDef(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		// Opens the same WarWin as openWarWin, but with BattleType.ArenaDef and no check on
		// remaining attacks.
		Common.battleType = BattleType.ArenaDef;
		Main.Instance.OpenWindow ("WarWin");
	}

	private void showChangeRigBox(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		// Passing true for both flags shows warBt, hides fightBt and opens changeRigBox.
		showDefRigList (myHeroList, true,true);
	}

	private void showHistoryBox(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		Net.send (NetConfig.GETARENAHISTORYLIST);
	}

	private void showRankBox(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		Net.send (NetConfig.GETARENARANKLIST);
	}

	/// <summary>
	/// Only shows the panel; its rows were built by the last getArenaInfo call.
	/// </summary>
	private void openHistoryBox(GameObject go){
		historyBox.gameObject.SetActive (true);
	}

	private void rewardGift(GameObject go){
		// States 0 and 2 both show tip 601; only state 1 reaches the server.
		if (_reciveState == 1) {
			Net.send (NetConfig.ARENARECEIVEGIFT);
		} else {
			IncClass.tipTextWin(601);
		}
	}


	/// <summary>
	/// Net.recv decodes the body for the header before the try, so only handler exceptions are
	/// caught, logged and reported. Headers not listed here go to IncClass.getResult.
	/// </summary>
	public void requestData (ServerData e)
	{
		ushort hd = e.HeadData;
		object vo = Net.recv (hd, e._data);
		try {
			switch (hd) {
			case NetConfig.GETARENAINFO:
				getArenaInfo (vo);
				break;
			case NetConfig.ARENARECEIVEGIFT:
				rewardBack(vo);
				break;
			case NetConfig.GETARENARANKLIST:
				getArenaRankList(vo);
				break;
			case NetConfig.SENDARENABUYBATTLE:
				buyBack(vo);
				break;
			default:
				IncClass.getResult (vo);
				break;
			}
		} catch (Exception ex) {
			Debug.Log(ex.StackTrace);
			BuglyAgent.ReportException(ex,this.name);
		}
	}
	/// <summary>
	/// Only the maximum comes from the reply; _nowFightTime is kept as it is. For example, with 5
	/// used and a new maximum of 6, the label reads 1/6.
	/// </summary>
	private void buyBack(object obj){
		recv_buy_arean_num vo = (recv_buy_arean_num)obj;
		if (IncClass.getBackResult (vo.result)) {
			_maxFightTime = vo.max_atk_num;
			// A negative remainder is floored: 7 used against a maximum of 6 shows 0/6.
			int tempNum =  _maxFightTime - _nowFightTime<0?0: _maxFightTime - _nowFightTime;
			battleNum.text = tempNum+"/"+_maxFightTime;
		}
	}

	//领取竞技场奖励返回
	private void rewardBack(object obj){
		recv_arean_lib_receive_goods vo = (recv_arean_lib_receive_goods)obj;
		// On success the button is shown as claimed, as in gift state 2 but without the sprite
		// change; _reciveState itself is not updated.
		if(IncClass.getBackResult(vo.result)){
			pickTip.gameObject.SetActive(true);
			giftBt.isEnabled = false;
		}
	}
	//获取竞技场排行榜
	private void getArenaRankList(object obj){
		recv_arean_lib_get_rank_list vo = (recv_arean_lib_get_rank_list)obj;
		rankBox.gameObject.SetActive (true);
		// DestroyImmediate removes the child at once, so childCount drops on each pass; with a
		// deferred Destroy the child would stay until the end of the frame and this loop would
		// never end.
		while (arenaRankList.transform.childCount > 0) {
			DestroyImmediate(arenaRankList.transform.GetChild(0).gameObject);
		}
		GameObject r = LoadRes.loadRes("ItemArenaRankList");
		for (int i = 0; i < vo.arean_list.Count; i++) {
			proto_arean_info cVo = vo.arean_list[i];
			ItemArenaRankList item = NGUITools.AddChild (arenaRankList.gameObject,r).AddComponent<ItemArenaRankList> ();
			item.initData(cVo);
			// The player's own entry is also copied into the pinned row; if the player is not in
			// the list, that row keeps its earlier contents.
			if(cVo.user_id == Common.userId){
				myArenaRankList.initData(cVo);
			}
		}
		// Asks the grid to lay out the new children, then scrolls the view back to its start.
		arenaRankList.repositionNow = true;
		arenaRankListGridBox.ResetPosition ();
	}

	//获取竞技场信息
	private void getArenaInfo (object obj)
	{
		recv_get_arean_info vo = (recv_get_arean_info)obj;		
		//获取正常信息
		_needMoney = vo.need_money;


		
		myHeroList = vo.hero_list;

		// Refreshes the lineup slots and total power without opening changeRigBox, because
		// isShowBox is false.
		showDefRigList(myHeroList, true,false);

		//获取历史比武数据列表
		while (historyList.transform.childCount > 0) {
			DestroyImmediate(historyList.transform.GetChild(0).gameObject);
		}
		
		GameObject hl = (GameObject)Resources.Load("ItemArenaHistoryList");
		List<proto_arean_log_info> lVo = vo.log_list;
		for (int i = 0; i < lVo.Count; i++) {
			ItemArenaHistoryList item = NGUITools.AddChild (historyList.gameObject,hl).AddComponent<ItemArenaHistoryList> ();
			proto_arean_log_info iVo = lVo[i];
			// Rows are named with 1-based indexes: ItemArenaHistoryList1, 2 and so on.
			item.name = "ItemArenaHistoryList"+(i+1);
			item._battleId = iVo.battle_id;
			item._time = IncClass.convertLongToDateTimeStr(iVo.time);
			item._name = iVo.name;
			item._lv = iVo.lv;
			item._pic = iVo.pic;
			item._rank = iVo.rank;
			item._lossRank = iVo.loss_rank;
			item._isWin = iVo.is_win;
			item._tName = iVo.tname;
			item._tLv = iVo.tlv;
			item._tPic = iVo.tpic;
			item._tRank = iVo.trank;
			item._tLossRank = iVo.tloss_rank;
			item._tIsWin = iVo.tis_win;

			item._isHaveVideo = iVo.is_video; //是否有录像

		}
		historyList.repositionNow = true;

		int _myRank = vo.my_rank;
		// The key is per user, and a missing key reads as 0, which the code below treats as "no
		// stored rank".
		int _preRank = PlayerPrefs.GetInt("PreArenaRank"+Common.userId,0);//获取上一次资料库的排行数据

		// Rank 0 means the player has no rank, so the lineup button is hidden.
		if(_myRank == 0){
			warRigBt.gameObject.SetActive(false);
		}else{
			warRigBt.gameObject.SetActive(true);
		}

		// The first time, the rank is only stored. Later, a rank that differs from the stored one
		// opens the popup and replaces the stored value, so each change is shown once. A smaller
		// number counts as a rise: from 120 to 95 the title uses text 637 and font JJCNumFont2,
		// and from 95 to 120 it uses text 638 and font JJCNumFont3.
		if(_preRank == 0){//排名不存在
			PlayerPrefs.SetInt("PreArenaRank"+Common.userId,_myRank);
		}else{
			if(_preRank != _myRank){
				rankChangeBox.gameObject.SetActive(true);
				UILabel rankBefore = rankChangeBox.transform.Find ("rankBefore").GetComponent<UILabel> ();
				UILabel rankAfter = rankChangeBox.transform.Find ("rankAfter").GetComponent<UILabel> ();
				UILabel rankChangeTitle = rankChangeBox.transform.Find ("rankChangeTitle").GetComponent<UILabel> ();
				if (_myRank < _preRank) {
					rankChangeTitle.text = IncClass.Inter (637);
					rankAfter.bitmapFont.atlas = LoadRes.loadAtlas ("JJCNumFont2");
				} else if(_myRank > _preRank){
					rankChangeTitle.text = IncClass.Inter (638);
					rankAfter.bitmapFont.atlas = LoadRes.loadAtlas ("JJCNumFont3");
				}
				
				rankBefore.text = _preRank.ToString ();
				rankAfter.text = _myRank.ToString ();
				PlayerPrefs.SetInt("PreArenaRank"+Common.userId,_myRank);
			}
		}

		if (_myRank == 0) {
			myRank.text = _myRank.ToString();
		} else {
			myRank.text = _myRank.ToString();
		}

		_nowFightTime = vo.now_atk_num;
		_maxFightTime = vo.max_atk_num;
		// For example, 3 used of 5 shows 2/5.
		int tempNum = _maxFightTime - _nowFightTime<0?0: _maxFightTime - _nowFightTime;
		battleNum.text = tempNum+"/"+_maxFightTime;
		_reciveState = vo.receive_state;
		// 2 shows the claimed tip on a disabled button with Box1; 0 and 1 enable the button with
		// Box2 and Box0; any other value leaves the button as it was.
		if (_reciveState == 2) {
			pickTip.gameObject.SetActive(true);
			giftBt.isEnabled = false;
	        giftBt.normalSprite = "Box1";
		} else if (_reciveState == 0) {
			pickTip.gameObject.SetActive(false);
			giftBt.isEnabled = true;
			giftBt.normalSprite = "Box2";
		} else if (_reciveState == 1) {
			pickTip.gameObject.SetActive(false);
			giftBt.isEnabled = true;
			giftBt.normalSprite = "Box0";
		}
		
		// DestroyImmediate again, so the childCount loop ends before new rows are added.
		while (arenaList.transform.childCount > 0) {
			DestroyImmediate(arenaList.transform.GetChild(0).gameObject);
		}
		
		//Do 数据列表
		GameObject r = LoadRes.loadRes("ItemArenaUserList");
		List<proto_arean_info> cVo = vo.user_list;
		for (int i = 0; i < cVo.Count; i++) {
			proto_arean_info uVo = cVo[i];
			ItemArenaUserList item = NGUITools.AddChild (arenaList.gameObject,r).AddComponent<ItemArenaUserList> ();
			item._rank = uVo.rank;
			item._winNum = uVo.win_num;
			item._lossNum = uVo.loss_num;
			item._name = uVo.name;
			item._lv = uVo.lv;
			item._pic = uVo.pic;
			item._heroList = uVo.hero_list;
		}
		arenaList.repositionNow = true;
		
		arenaListGridBox.ResetPosition ();
	}


	/// <summary>
	/// A null list returns before any UI change. isShowConfigBt picks warBt or fightBt, and
	/// isShowBox can open the panel but never closes it. All five slots are cleared, then hero i
	/// fills slot i+1; a list longer than five finds no slot and throws. The total power adds each
	/// hero's user_rig_info.power, counting 0 for a hero without rig info; for example, 1200, 800
	/// and a null give 2000.
	/// </summary>
	public void showDefRigList(List<proto_hero_info> __hVos, bool __isShowConfigBt, bool __isShowBox){
		if(__hVos == null){
			return;
		}

		if (__isShowConfigBt) {
			fightBt.gameObject.SetActive (false);
			warBt.gameObject.SetActive (true);
		} else {
			fightBt.gameObject.SetActive (true);
			warBt.gameObject.SetActive (false);
		}
		
		if(__isShowBox){
			changeRigBox.gameObject.SetActive (true);
		}
		
		for (int i = 0; i < 5; i++) {
			ItemRigHero item = changeRigBox.transform.Find ("itemArenaChangeRigList"+(i+1)).GetComponent<ItemRigHero> ();
			item.clearData();
		}

		int temp = 0;
		for (int i = 0; i < __hVos.Count; i++) {
			ItemRigHero item = changeRigBox.transform.Find ("itemArenaChangeRigList"+(i+1)).GetComponent<ItemRigHero> ();
			proto_hero_info vo = __hVos[i];
			item.initData(vo);
			// Slots always show full HP, whatever HP initData set.
			item._nowHp = item._maxHp;
			item.refreshData();
			int powerTemp = vo.user_rig_info == null? 0:vo.user_rig_info.power;
			temp += powerTemp;
		}
		
		UILabel allBattlePoint = changeRigBox.transform.Find ("allBattlePoint").GetComponent<UILabel> ();
		allBattlePoint.text = temp.ToString();
	}


	/// <summary>
	/// 关闭窗口
	/// </summary>
	private void clickCloseWin (GameObject go)
	{
		Common.battleType = BattleType.NONE;
		closeWin ();
	}
	
	public override void closeWin()
	{
		base.closeWin ();
	}
	
	/*************销毁相关***************/
	public override void OnDestroy ()
	{
		// Clears the static Instance and Common.NowWin so neither still points to this destroyed
		// window.
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}
}
