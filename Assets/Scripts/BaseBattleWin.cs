/*
 * Runs the base battle screen. Awake caches the NGUI widgets under the nine anchors. Start wires
 * the click handlers, turns each positionBox child into a fort slot and requests the fort list and
 * power. Server replies come through requestData, which dispatches by command id: getBaseInfo
 * stores the full list in infoVo and sets the open state and countdowns, while refreshBaseInfo
 * patches one fort or refetches everything. Both end in setPositionIsEnable, which colours the
 * link lines and unlocks forts next to the player's league. Power is polled by a self-rescheduling
 * powerTimer/fireCool loop that closeWin cancels.
 */
using UnityEngine;

using System;

using System.Linq;


using System.Collections.Generic;



public class BaseBattleWin : MonoBehaviour {

	 

	private UIAnchor AnchorTopLeft;

	private UIAnchor AnchorTop;

	private UIAnchor AnchorTopRight;

	private UIAnchor AnchorRight;

	private UIAnchor AnchorBottomRight;

	private UIAnchor AnchorBottom;

	private UIAnchor AnchorBottomLeft;

	private UIAnchor AnchorLeft;

	private UIAnchor AnchorCenter;

	public UILabel chatTxt;

	private UISprite lineBox;

	private UISprite positionBox;

	private UIPanel enemyBox;

	private UIButton userRankBt;

	private UIButton leagueRankBt;

	private UIPanel leagueHonorListBox;

	private UIScrollView leagueHonorBox;

	private UIGrid leagueHonorList;

	private UILabel startTime;

	private UILabel endTime;

	private UILabel leagueMoney;

	private UILabel shipNum;

	private UILabel powerNum;

	private GameObject tipBox;


	public static BaseBattleWin Instance;


	/// <summary>
	/// Seconds left until the battle ends; timer lowers it by one each tick and stops at zero.
	/// </summary>
	private int _timeNum;

	/// <summary>
	/// Power still available, computed in fireCool as max_power minus use_power.
	/// </summary>
	public int _allowPower;

	private int _usedPower;

	/// <summary>
	/// Set only by getBaseInfo: true while server time lies between begin and end; openWarWin
	/// refuses to open the war window when false.
	/// </summary>
	public bool _isOpen; 

	/// <summary>
	/// Taken from the full list reply; refreshShipNum reuses it because its own reply carries only
	/// now_num.
	/// </summary>
	private int _maxShipNum;

	

	/// <summary>
	/// Holds Common.mapSize while Awake forces the scale to 1, so the old value can be put back.
	/// </summary>
	private float preMapSize = 1.0f;

	/// <summary>
	/// Connector sprites under lineBox, named "a_b" from the two fort ids they join.
	/// </summary>
	private List<UISprite> lineList = new List<UISprite>();

	private List<ItemBaseBattlePositionList> itemList = new List<ItemBaseBattlePositionList>();

	/// <summary>
	/// Fort chosen for an attack; openWarWin reads its _id, so it must be assigned before the war
	/// button is pressed.
	/// </summary>
	public ItemBaseBattlePositionList nowBaseItem;

	/// <summary>
	/// Latest full fort list reply; the rank buttons build their lists from it, and refreshBaseInfo
	/// replaces its rank lists when a refresh carries non-empty ones.
	/// </summary>
	private recv_get_battlefort_list infoVo = new recv_get_battlefort_list();

	

	void Awake() {

		// Instance is published first and cleared again in OnDestroy.
		Instance = this;

		// The map scale is set to 1 and applied while the widgets are looked up, then restored and
		// applied again below; both steps are skipped when no Map exists.
		if (Map.Instance != null) {

			preMapSize = Common.mapSize;

			Common.mapSize = 1.0f;

			Map.Instance.mapChange();

		}

		

		// Each path must match the prefab hierarchy: a missing child makes Find return null and
		// the GetComponent call throw.
		AnchorBottom = transform.Find("AnchorBottom").GetComponent<UIAnchor>();

		AnchorBottomLeft = transform.Find("AnchorBottomLeft").GetComponent<UIAnchor>();

		AnchorBottomRight = transform.Find("AnchorBottomRight").GetComponent<UIAnchor>();

		AnchorCenter = transform.Find("AnchorCenter").GetComponent<UIAnchor>();

		AnchorLeft = transform.Find("AnchorLeft").GetComponent<UIAnchor>();

		AnchorRight = transform.Find("AnchorRight").GetComponent<UIAnchor>();

		AnchorTop = transform.Find("AnchorTop").GetComponent<UIAnchor>();

		AnchorTopLeft = transform.Find("AnchorTopLeft").GetComponent<UIAnchor>();

		AnchorTopRight = transform.Find("AnchorTopRight").GetComponent<UIAnchor>();

		lineBox = AnchorCenter.transform.Find("lineBox").GetComponent<UISprite>();

		positionBox = AnchorCenter.transform.Find("positionBox").GetComponent<UISprite>();

		leagueHonorListBox = AnchorCenter.transform.Find("leagueHonorListBox").GetComponent<UIPanel>();

		leagueHonorBox = leagueHonorListBox.transform.Find("leagueHonorBox").GetComponent<UIScrollView>();

		leagueHonorList = leagueHonorBox.transform.Find("leagueHonorList").GetComponent<UIGrid>();

		enemyBox = AnchorCenter.transform.Find("enemyBox").GetComponent<UIPanel>();

		userRankBt = AnchorBottomRight.transform.Find("userRankBt").GetComponent<UIButton>();

		leagueRankBt	= AnchorBottomRight.transform.Find("leagueRankBt").GetComponent<UIButton>();

		powerNum = AnchorBottomRight.transform.Find("powerNum").GetComponent<UILabel>();

		chatTxt = AnchorBottomLeft.transform.Find("chatBt/chatTxt").GetComponent<UILabel>();

		startTime = AnchorTop.transform.Find("startTime").GetComponent<UILabel>();

		endTime = AnchorTop.transform.Find("endTime").GetComponent<UILabel>();

		leagueMoney = AnchorTopRight.transform.Find("leagueMoney").GetComponent<UILabel>();

		shipNum = AnchorTopRight.transform.Find("shipNum").GetComponent<UILabel>();

		tipBox = AnchorCenter.transform.Find("tipBox").gameObject;



		if (Map.Instance != null) {

			Common.mapSize = preMapSize;

			Map.Instance.mapChange();

		}

		

	}

	

	void Start() {

		
		// Click handlers are bound here rather than in Awake, so every widget field is already
		// filled.
		SoundAction.PlayMusic("battle");

		UIEventListener.Get(AnchorTopRight.transform.Find("closeBt").gameObject).onClick = clickCloseWin;

		UIEventListener.Get(AnchorBottomLeft.transform.Find("chatBt").gameObject).onClick = openChatWin;

		UIEventListener.Get(enemyBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

		UIEventListener.Get(leagueHonorListBox.transform.Find("clickBox").gameObject).onClick = closeRankBox;

		UIEventListener.Get(AnchorTopLeft.transform.Find("tipBt").gameObject).onClick = showTipBox;

		UIEventListener.Get(tipBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

		UIEventListener.Get(enemyBox.transform.Find("warBt").gameObject).onClick = openWarWin;

		UIEventListener.Get(userRankBt.gameObject).onClick = sendGetUserRank;

		UIEventListener.Get(leagueRankBt.gameObject).onClick = sendGetLeagueRank;



		// Every connector starts as line2; setPositionIsEnable later switches the linked ones to
		// line1.
		for (int i = 0; i < lineBox.transform.childCount; i++) {

			UISprite item = lineBox.transform.GetChild(i).GetComponent<UISprite>();

			lineList.Add(item);

			item.spriteName = "line2";

		}



		for (int i = 0; i < positionBox.transform.childCount; i++) {

			// The slot id comes from the child name, so "position7" gives _id 7; any other
			// characters left after removing "position" make Convert.ToInt32 throw
			// FormatException.
			ItemBaseBattlePositionList item = positionBox.transform.GetChild(i).gameObject.AddComponent<ItemBaseBattlePositionList>();

			item._id = Convert.ToInt32(item.name.Replace("position", string.Empty));

			item.clearData();

			itemList.Add(item);

		}

		// These panels and labels stay hidden until a server reply or a button press shows them.
		leagueHonorListBox.gameObject.SetActive(false);

		enemyBox.gameObject.SetActive(false);

		tipBox.gameObject.SetActive(false);

		startTime.gameObject.SetActive(false);

		endTime.gameObject.SetActive(false);

		leagueMoney.gameObject.SetActive(false);



		// isIndex is true only when baseBattleType is 1; every request from this window carries
		// it, and OnDestroy resets it to false.
		Common.isIndex = Common.baseBattleType == 1;



		send_get_battlefort_list pro = new send_get_battlefort_list();

		pro.is_index = Common.isIndex;

		Net.send(15200, pro);

		// The first power poll; later polls are scheduled by fireCool.
		powerTimer();

	}

	

	/// <summary>
	/// Requests the full fort list again; the reply is handled by getBaseInfo.
	/// </summary>
	public void refreshData() {

		send_get_battlefort_list pro = new send_get_battlefort_list();

		pro.is_index = Common.isIndex;

		Net.send(15200, pro);

	}

	

	public void openWarWin(GameObject go) {
		
		SoundAction.PlayUISound("buttonAll");

		// The enemy box is hidden before the open check, so it also closes when the battle is not
		// running.
		enemyBox.gameObject.SetActive(false);

		if (!_isOpen) {

			IncClass.tipTextWin(810);

			return;

		}

		

		// The chosen fort id and the battle type are handed to WarWin through Common.
		Common.battleBaseId = nowBaseItem._id;

		Common.battleType = 19;

		Main.Instance.OpenWindow("WarWin");

	}

	

	private void closeRankBox(GameObject go) {
		
		SoundAction.PlayUISound("buttonAll");

		leagueHonorListBox.gameObject.SetActive(false);

	}

	

	private void showTipBox(GameObject go) {
		
		SoundAction.PlayUISound("buttonAll");

		tipBox.gameObject.SetActive(true);

	}



	/// <summary>
	/// Fills the shared rank panel from the cached infoVo.user_rank_list without any network
	/// request, showing the user label and title and hiding the league ones.
	/// </summary>
	private void sendGetUserRank(GameObject go) {
		
		SoundAction.PlayUISound("buttonAll");

		leagueHonorListBox.gameObject.SetActive(true);

		leagueHonorListBox.transform.Find("userLabel").gameObject.SetActive(true);

		leagueHonorListBox.transform.Find("leagueLabel").gameObject.SetActive(false);

		leagueHonorListBox.transform.Find("userTitle").gameObject.SetActive(true);

		leagueHonorListBox.transform.Find("leagueTitle").gameObject.SetActive(false);



		// DestroyImmediate removes the child at once; Destroy is deferred to the end of the frame,
		// so childCount would never drop and this loop would not end.
		while (leagueHonorList.transform.childCount > 0) {

			DestroyImmediate(leagueHonorList.transform.GetChild(0).gameObject);

		}



		GameObject itemPrefab = LoadRes.loadRes("ItemLeagueHonorList");



		for (int i = 0; i < infoVo.user_rank_list.Count; i++) {

			proto_guild_rank_info vo = infoVo.user_rank_list[i];

			GameObject itemObject = NGUITools.AddChild(leagueHonorList.gameObject, itemPrefab);

			ItemBaseBattleRankList item = itemObject.AddComponent<ItemBaseBattleRankList>();

			item.initUserRank(vo);

			

		}

		// The scroll view is reset to its start and the grid is flagged so it lays out the new
		// rows on its next update.
		leagueHonorBox.ResetPosition();

		leagueHonorList.repositionNow = true;

	}



	/// <summary>
	/// Same as sendGetUserRank, but built from guild_rank_list with the league label and title
	/// shown.
	/// </summary>
	private void sendGetLeagueRank(GameObject go) {
		
		SoundAction.PlayUISound("buttonAll");

		leagueHonorListBox.gameObject.SetActive(true);

		leagueHonorListBox.transform.Find("userLabel").gameObject.SetActive(false);

		leagueHonorListBox.transform.Find("leagueLabel").gameObject.SetActive(true);

		leagueHonorListBox.transform.Find("userTitle").gameObject.SetActive(false);

		leagueHonorListBox.transform.Find("leagueTitle").gameObject.SetActive(true);



		while (leagueHonorList.transform.childCount > 0) {

			DestroyImmediate(leagueHonorList.transform.GetChild(0).gameObject);

		}



		GameObject itemPrefab = LoadRes.loadRes("ItemLeagueHonorList");



		for (int i = 0; i < infoVo.guild_rank_list.Count; i++) {

			proto_guild_rank_info vo = infoVo.guild_rank_list[i];

			GameObject itemObject = NGUITools.AddChild(leagueHonorList.gameObject, itemPrefab);

			ItemBaseBattleRankList item = itemObject.AddComponent<ItemBaseBattleRankList>();

			item.initLeagueRank(vo);

			

		}

		leagueHonorBox.ResetPosition();

		leagueHonorList.repositionNow = true;



	}

	private void openChatWin(GameObject go) {
		
		SoundAction.PlayUISound("buttonAll");

		Main.Instance.OpenWindow("ChatWin");

	}

	/**

	 * recv protocol string

	 */

	public void requestData(ServerData e) {

		// The payload is decoded by command id and routed to its handler, and unlisted ids go to
		// IncClass.getResult. Any exception, such as a failed cast in a handler, is logged and
		// reported instead of propagating.
		ushort commandId = e.HeadData;

		object msg = Net.recv(commandId, e._data);

		try {

			switch (commandId) {

			case 15200:

				getBaseInfo(msg);

				break;

			case 15205:

				refreshBaseInfo(msg);

				break;

			case 15202:

				getMemberList(msg);

				break;

			case 15207:

				refreshShipNum(msg);

				break;

			case 15208:

				fireCool(msg);

				break;

				

			default:

				IncClass.getResult(msg);

				break;

			}

		} catch(Exception ex) {

			Debug.Log(ex.StackTrace);

			BuglyAgent.ReportException (ex, this.name);

		}

		

	}





	/// <summary>
	/// Handles the power reply and restarts the loop. With max_power 100 and use_power 30, the
	/// label reads "70/100". The next poll is scheduled ref_time minus system_time seconds ahead,
	/// e.g. 1005 − 1000 = 5 s; a value already passed is raised to 1 s.
	/// </summary>
	private void fireCool (object obj) {

		recv_get_battle_fort_power pro = (recv_get_battle_fort_power)obj;

		_usedPower = pro.use_power;

		_allowPower = pro.max_power - _usedPower;

		powerNum.text = _allowPower + "/" + pro.max_power;

		// An open WarWin is told to refresh so it shows the same power.
		if (WarWin.Instance) WarWin.Instance.refreshBattlePoint();



		int tmpNum = pro.ref_time - Common.userVo.system_time;

		if (tmpNum < 1) tmpNum = 1;

		Invoke("powerTimer", tmpNum);

	}



	private void powerTimer() {

		send_get_battle_fort_power pro = new send_get_battle_fort_power();

		pro.is_index = Common.isIndex;

		Net.send(15208, pro);

	}



	/// <summary>
	/// Remaining ships equal the cached maximum minus now_num: 20 and 5 give "15/20".
	/// </summary>
	private void refreshShipNum(object obj) {

		recv_ref_team_num pro = (recv_ref_team_num)obj;

		shipNum.text = (_maxShipNum - pro.now_num) + "/" + _maxShipNum;

	}

		

	private void getMemberList (object obj) {

		recv_battle_fort_lib_get_user_list pro = (recv_battle_fort_lib_get_user_list)obj;

		IncClass.showMemberBoxWin(pro.guild_list);

	}

	

	/// <summary>
	/// Stores the full reply, updates the ship count, then picks one of three states from
	/// begin_time and end_time relative to Common.systemTime. Rank buttons appear only when the
	/// player or their league has an entry. Fort data is applied to the matching slots before the
	/// links are recomputed.
	/// </summary>
	private void getBaseInfo (object obj) {

		recv_get_battlefort_list pro = (recv_get_battlefort_list)obj;

		infoVo = pro;



		_maxShipNum = pro.max_num;

		shipNum.text = (_maxShipNum - pro.now_num) + "/" + _maxShipNum;



		DateTime beginTime = IncClass.LiunxTimeToDateTime(pro.begin_time);

		DateTime endTime = IncClass.LiunxTimeToDateTime(pro.end_time);

		TimeSpan startTimeSS = beginTime - Common.systemTime;

		TimeSpan endTimeSS = endTime - Common.systemTime;



		// Not started yet: the label shows the time window, and timerSend asks for the list again
		// after 8 s. Each reply received before the start schedules another request.
		if (startTimeSS.TotalSeconds > 0) {

			_isOpen = false;

			startTime.gameObject.SetActive(true);

			startTime.text = string.Format(IncClass.Inter(764), beginTime.ToString("HH:mm") + "-" + endTime.ToString("HH:mm"));

			this.endTime.gameObject.SetActive(false);

			leagueMoney.gameObject.SetActive(false);



			Invoke("timerSend", 8.0f);

		} else if (endTimeSS.TotalSeconds > 0) {

			_isOpen = true;

			startTime.gameObject.SetActive(false);

			this.endTime.gameObject.SetActive(true);

			leagueMoney.gameObject.SetActive(true);

			_timeNum = (int)endTimeSS.TotalSeconds;

			CancelInvoke("timer");

			InvokeRepeating("timer", 0.0f, 1.0f);

		} else {

			// Already ended: only the text-table message 763 is shown.
			_isOpen = false;

			startTime.gameObject.SetActive(true);

			startTime.text = IncClass.Inter(763);

		}



		// A league entry matches the player's league id with a serveer_id of 0 or the current
		// server id; when none is found, the button is hidden.
		proto_guild_rank_info leagueVo = infoVo.guild_rank_list.Find(

					n => (n.serveer_id == 0 || n.serveer_id == Common.serverId) && n.guild_id == Common.userVo.league_id);



		leagueRankBt.gameObject.SetActive(leagueVo != null);



		if (leagueVo != null) {

			leagueRankBt.transform.Find("numLab").GetComponent<UILabel>().text = leagueVo.rank.ToString();

		}



		proto_guild_rank_info userVo = infoVo.user_rank_list.Find(

					n => (n.serveer_id == 0 || n.serveer_id == Common.serverId) && n.user_id == Common.userId);



		userRankBt.gameObject.SetActive(userVo != null);



		if (userVo != null) {

			userRankBt.transform.Find("numLab").GetComponent<UILabel>().text = userVo.rank.ToString();

		}



		

		// Fort ids with no matching slot are ignored, and slots absent from the reply keep their
		// previous data.
		List<proto_battle_fort_info> infoList = pro.battle_fort_list;

		for (int i = 0; i < infoList.Count; i++) {

			proto_battle_fort_info vo = infoList[i];

			int index = vo.id;

			ItemBaseBattlePositionList item = itemList.Find(n => n._id == index);

			if (item) {

				item.initData(vo);

			}

		}

		

		setPositionIsEnable();

		

	}



	/// <summary>
	/// Applies a single-fort update. When both begin_time and end_time are positive, it refetches
	/// the whole list and ignores the rest. Rank lists are replaced only when non-empty, so an
	/// empty list leaves the cached ranks and button states unchanged.
	/// </summary>
	private void refreshBaseInfo(object obj) {

		recv_battle_fort_lib_ref_battlefort_info pro = (recv_battle_fort_lib_ref_battlefort_info)obj;



		if (pro.begin_time > 0 && pro.end_time > 0) {

			send_get_battlefort_list pro1 = new send_get_battlefort_list();

			pro1.is_index = Common.isIndex;

			Net.send(15200, pro1);

			return;

		}

		

		

		int index = pro.battle_fort_info.id;

		ItemBaseBattlePositionList item = itemList.Find(n => n._id == index);

		if (item) {

			item.initData(pro.battle_fort_info);

		}



		if (pro.guild_rank_list.Count > 0) {

			infoVo.guild_rank_list = pro.guild_rank_list;

			proto_guild_rank_info leagueVo = infoVo.guild_rank_list.Find(

				n => (n.serveer_id == 0 || n.serveer_id == Common.serverId) && n.guild_id == Common.userVo.league_id);

			leagueRankBt.gameObject.SetActive(leagueVo != null);

			

			if (leagueVo != null) {

				leagueRankBt.transform.Find("numLab").GetComponent<UILabel>().text = leagueVo.rank.ToString();

			}

		}



		if (pro.user_rank_list.Count > 0) {

			infoVo.user_rank_list = pro.user_rank_list;

			proto_guild_rank_info userVo = infoVo.user_rank_list.Find(

				n => (n.serveer_id == 0 || n.serveer_id == Common.serverId) && n.user_id == Common.userId);

			userRankBt.gameObject.SetActive(userVo != null);

			if (userVo != null) {

				userRankBt.transform.Find("numLab").GetComponent<UILabel>().text = userVo.rank.ToString();

			}

		}



		

		setPositionIsEnable();

	}

	

	public void showEnemyBox (ItemBaseBattlePositionList __item) {

		// Forts with a positive _battleId show tip 783 and do not open the box.
		if (__item._battleId > 0) {

			IncClass.tipTextWin(783);

			return;

		}



		enemyBox.gameObject.SetActive(true);



		UIGrid listGrid = enemyBox.transform.Find("enemyListBox/enemyGridBox/enemyList").GetComponent<UIGrid>();

		UILabel moneyLab = enemyBox.transform.Find("leagueMoneyNum").GetComponent<UILabel>();



		// The ItemGoods components are added once, on the first open, detected by itemGoods1 still
		// lacking one.
		if (enemyBox.transform.Find("itemGoods1").GetComponent<ItemGoods>()==null) {
		enemyBox.transform.Find("itemGoods1").gameObject.AddComponent<ItemGoods>();
		enemyBox.transform.Find("itemGoods2").gameObject.AddComponent<ItemGoods>();

		enemyBox.transform.Find("itemGoods3").gameObject.AddComponent<ItemGoods>();
		enemyBox.transform.Find("itemGoods4").gameObject.AddComponent<ItemGoods>();
		}
		ItemGoods itemGoods1 = enemyBox.transform.Find("itemGoods1").GetComponent<ItemGoods>();

		ItemGoods itemGoods2 = enemyBox.transform.Find("itemGoods2").GetComponent<ItemGoods>();

		ItemGoods itemGoods3 = enemyBox.transform.Find("itemGoods3").GetComponent<ItemGoods>();

		ItemGoods itemGoods4 = enemyBox.transform.Find("itemGoods4").GetComponent<ItemGoods>();

		itemGoods1.gameObject.SetActive(false);

		itemGoods2.gameObject.SetActive(false);

		itemGoods3.gameObject.SetActive(false);

		itemGoods4.gameObject.SetActive(false);



		moneyLab.text = __item._leagueGameMoney.ToString();



		// DestroyImmediate for the same reason as in the rank lists: a deferred Destroy would
		// leave childCount unchanged.
		while (listGrid.transform.childCount > 0) {

			DestroyImmediate(listGrid.transform.GetChild(0).gameObject);

		}



		GameObject itemPrefab = LoadRes.loadRes("ItemEnemyList");



		for (int i = 0; i < __item._rigList.Count; i++) {

			proto_rig_num_info vo = __item._rigList[i];

			GameObject itemObject = NGUITools.AddChild(listGrid.gameObject, itemPrefab);

			ItemEnemyList item = itemObject.AddComponent<ItemEnemyList>();

			item.initData(vo, true);

			

		}

		listGrid.repositionNow = true;



		// Goods entries fill the four fixed slots in order, index 0 going to itemGoods1; slots
		// without an entry stay hidden.
		for (int i = 0; i < __item._goodsList.Count; i++) {

			ItemGoods item = null;

			if (i == 0) {

				item = itemGoods1;

			}

			if (i == 1) {

				item = itemGoods2;

			}

			if (i == 2) {

				item = itemGoods3;

			}

			if (i == 3) {

				item = itemGoods4;

			}

			

			item.gameObject.SetActive(true);

			item.initData(__item._goodsList[i]);

			item.hideNum();

		}

			

	}



	/// <summary>
	/// Scheduled from getBaseInfo before the start time, so the open state is polled every 8 s.
	/// </summary>
	private void timerSend() {

		send_get_battlefort_list pro1 = new send_get_battlefort_list();

		pro1.is_index = Common.isIndex;

		Net.send(15200, pro1);

	}

	

	/// <summary>
	/// Ticks once per second. At zero it cancels itself and shows the same ended text as
	/// getBaseInfo.
	/// </summary>
	private void timer() {

		if (_timeNum > 0) {

			_timeNum -= 1;

			endTime.text = string.Format(IncClass.Inter(812), IncClass.secondToTime(_timeNum));

		} else {

			CancelInvoke("timer");

			startTime.gameObject.SetActive(true);

			startTime.text = IncClass.Inter(763);

			endTime.gameObject.SetActive(false);

		}

	}

	

	/// <summary>
	/// Runs in three passes. First, every line is reset and only forts with an empty _needIdArr are
	/// enabled. Next, a fort is enabled when any required id is held by the player's league, and
	/// the line named "3_2" or "2_3" turns to line1. For example, fort 3 requiring [1,2] while the
	/// league holds fort 2. Last, the league money label is updated.
	/// </summary>
	private void setPositionIsEnable() {

		for (int i = 0; i < lineList.Count; i++) {

			UISprite line = lineList[i];

			line.spriteName = "line2";

		}



		for (int i = 0; i < itemList.Count; i++) {

			ItemBaseBattlePositionList item = itemList[i];

			if (item) {

					if (item._needIdArr.Count == 0) {

						item.isEnabled = true;

						item.isShowState(true);

					} else {

						item.isEnabled = false;

						item.isShowState(false);

					}

			}

		}



		// Forts whose _leagueId equals the player's league.
		List<ItemBaseBattlePositionList> teamList = itemList.FindAll(n => n._leagueId == Common.userVo.league_id);



		for (int i = 0; i < itemList.Count; i++) {

			ItemBaseBattlePositionList item = itemList[i];

			List<int> needIdArr = item._needIdArr;

			for (int j = 0; j < needIdArr.Count; j++) {

				int index = needIdArr[j];

				ItemBaseBattlePositionList item1 = teamList.Find(n => n._id == index);

				if (item1) {

					item.isEnabled = true;

					item.isShowState(true);

					for (int k = 0; k < lineList.Count; k++) {

						UISprite line = lineList[k];

						if (line.name == item._id + "_" + index || line.name == index + "_" + item._id) {

							line.spriteName = "line1";

						}

					}

				}

			}

		}

		

		// The league money shown is the sum of _leagueGameMoney over those forts, 0 when the
		// league holds none.
		int moneyNum = teamList.Sum(n => n._leagueGameMoney);

		leagueMoney.text = moneyNum.ToString();

	}

	

	private void clickCloseWin(GameObject go) {
		
		SoundAction.PlayUISound("buttonAll");

		closeWin();

	}

	

	/// <summary>
	/// Sends the logout message, destroys the window, restores the music of whichever of CityWin or
	/// Map is active, and cancels any pending power poll. Destroy is deferred, so the lines after
	/// it still run.
	/// </summary>
	public void closeWin() {

		send_battle_fort_lib_log_out pro = new send_battle_fort_lib_log_out();

		pro.is_index = Common.isIndex;

		Net.send(15206, pro);

		Destroy(this.gameObject);

		if (CityWin.Instance != null && CityWin.Instance.isActiveAndEnabled) {

			SoundAction.PlayMusic("city");

		} else if (Map.Instance != null && Map.Instance.isActiveAndEnabled) {

			SoundAction.PlayMusic("bigmap");

		}

		CancelInvoke("powerTimer");

	}

	

	/// <summary>
	/// Resets the shared Common state so later windows do not inherit isIndex or this window as
	/// NowWin.
	/// </summary>
	void OnDestroy() {

		Common.isIndex = false;

		Instance = null;

		Common.NowWin = null;

	}

	

}
