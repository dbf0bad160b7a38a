/*
 * A Unity window for a server-driven board event. It opens on a loading panel and requests message
 * 15800, then shows either an info and sign-up panel or the battle board, depending on the event
 * times and flags in the reply. Server replies come through requestData, which dispatches by
 * message id to handlers that rebuild NGUI grids, player markers and popups. Board state lives in
 * gridList, where each position's cell is added once, and userList, whose markers are rebuilt on
 * every board load. Two InvokeRepeating timers count down seconds, and the static Instance is set
 * in Awake and cleared in OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class RelicsWin : MonoBehaviour
{

	public GameObject relicsInfoWin;
	public GameObject relicsBattleWin;
	private GameObject loadingBox;
	public GameObject positionBox;

	private UILabel endTime;

	private GameObject userInfoBox;
	private GameObject eventBox;
	private ItemRelicsUserBox userBox1;
	private ItemRelicsUserBox userBox2;
	private ItemRelicsUserBox userBox3;
	private ItemRelicsUserBox userBox4;

	private UIButton eventBt;

	private GameObject reportBox;
	public static RelicsWin Instance;
	/// <summary>
	/// Seconds left until end_time, set in getRelicsInfo and lowered once per second by gameTimer.
	/// </summary>
	private int _endTimeNum;	/* 结束时间 */
	/// <summary>
	/// Seconds until end_time minus the reply's reserved time, set only when signed up; battleTimer
	/// counts it down and re-requests 15800 at zero.
	/// </summary>
	private int _battleTimeNum;	/* 关卡开始时间 */
	private int _actionTimeNum;	/* 动作时间 */

	/// <summary>
	/// True once the start has passed and either the player is signed up or the sign-up window has
	/// closed; combined with _isGameStart to choose the battle panel.
	/// </summary>
	private bool _isOpen = false;
	private bool _isSignUp = false;
	private bool _isGameStart = false;
	private int _endPosition = 0;
	/// <summary>
	/// Board cells gathered across loads, at most one per position, because loadGridList adds a
	/// cell only when no cell with that position is already listed.
	/// </summary>
	private List<ItemRelicsGridList> gridList = new List<ItemRelicsGridList>();
	/// <summary>
	/// Player markers from the latest load; loadGridList destroys and clears them before
	/// rebuilding.
	/// </summary>
	private List<ItemUserRelicsPosition> userList = new List<ItemUserRelicsPosition>();

	/// <summary>
	/// Cell last opened by showEventInfo; doEvent sends its position.
	/// </summary>
	private ItemRelicsGridList nowItemGrid;

	/// <summary>
	/// Marker of the local player, set in loadGridList when a user_id equals Common.userId;
	/// setPositionIsEnable and showEventInfo read it.
	/// </summary>
	public ItemUserRelicsPosition myItemBox;
	private float preMapSize = 1f;
	private void Awake()
	{
		Instance = this;
		// The map is switched to size 1 and refreshed before the child lookups below, and the
		// saved size is restored and refreshed again afterwards.
		if(Map.Instance)
		{
			preMapSize = Common.mapSize;
			Common.mapSize = 1f;
			Map.Instance.mapChange();
		}
		
		loadingBox = transform.Find("loadingBox").gameObject;
		relicsInfoWin = transform.Find("relicsInfoWin").gameObject;
		relicsBattleWin = transform.Find("relicsBattleWin").gameObject;
		positionBox = relicsBattleWin.transform.Find("positionCutBox/positionBox").gameObject;
		eventBox = relicsBattleWin.transform.Find("eventBox").gameObject;
		eventBt = eventBox.transform.Find("eventBt").GetComponent<UIButton>();
		userInfoBox = relicsBattleWin.transform.Find("userInfoBox").gameObject;
		endTime = relicsBattleWin.transform.Find("endTime").GetComponent<UILabel>();
		// The four ItemRelicsUserBox components are added once here; loadGridList later finds them
		// by name, userBox1 to userBox4, from each player's index in the list.
		userBox1 = relicsBattleWin.transform.Find("userBox1").gameObject.AddComponent<ItemRelicsUserBox>();
		userBox2 = relicsBattleWin.transform.Find("userBox2").gameObject.AddComponent<ItemRelicsUserBox>();
		userBox3 = relicsBattleWin.transform.Find("userBox3").gameObject.AddComponent<ItemRelicsUserBox>();
		userBox4 = relicsBattleWin.transform.Find("userBox4").gameObject.AddComponent<ItemRelicsUserBox>();
		reportBox = relicsBattleWin.transform.Find("reportBox").gameObject;

		if(Map.Instance)
		{
			Common.mapSize = preMapSize;
			Map.Instance.mapChange();
		}
	}
	// Use this for initialization
	void Start()
	{	
		SoundAction.PlayMusic("battle");
		UIEventListener.Get(loadingBox.transform.Find("closeBt").gameObject).onClick = clickCloseWin; 
		UIEventListener.Get(relicsInfoWin.transform.Find("warBt").gameObject).onClick = openWarWin;
		UIEventListener.Get(relicsInfoWin.transform.Find("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(relicsBattleWin.transform.Find("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(eventBt.gameObject).onClick = doEvent;
		UIEventListener.Get(eventBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin; 
		UIEventListener.Get(userInfoBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(userInfoBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(reportBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		// Only the loading panel is visible until the 15800 reply arrives; getRelicsInfo hides it
		// and picks the panel to show.
		loadingBox.gameObject.SetActive(true);
		relicsInfoWin.gameObject.SetActive(false);
		relicsBattleWin.gameObject.SetActive(false);
		userInfoBox.gameObject.SetActive(false);
		eventBox.gameObject.SetActive(false);
		reportBox.gameObject.SetActive(false);

		userBox1.gameObject.SetActive(false);
		userBox2.gameObject.SetActive(false);
		userBox3.gameObject.SetActive(false);
		userBox4.gameObject.SetActive(false);

		Net.send(15800);
	}

	/// <summary>
	/// Sends 15808 with the position of nowItemGrid, so showEventInfo must have run first; the
	/// reply is handled in eventBack.
	/// </summary>
	private void doEvent(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		send_mystery_lib_go_on_walk proto = new send_mystery_lib_go_on_walk();
		proto.position = nowItemGrid._position;
		Net.send(15808,proto);
		eventBox.gameObject.SetActive(false);
	}

	/// <summary>
	/// Re-requests 15800, which reruns getRelicsInfo and the whole panel selection.
	/// </summary>
	public void initData()
	{
		Net.send(15800);
	}
		
	private void openWarWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		// The battle type is set before WarWin opens so that window can read it.
		Common.battleType = 23;
		Main.Instance.OpenWindow("WarWin");
	}

	/// <summary>
	/// Net.recv decodes the payload by message id before the switch. Only the handler calls run
	/// inside the try, so a failing handler, such as a cast to the wrong reply type, is logged and
	/// reported rather than thrown.
	/// </summary>
	public void requestData(ServerData e)
	{
		ushort stateIndex = e.HeadData;
		
		object result = Net.recv(stateIndex,e._data);
		try
		{
			switch(stateIndex)
			{
				case 15800:
					getRelicsInfo(result);
					break;
				case 15804:
					getGridList(result);
					break;
				case 15807:
					refreshGridList(result);
					break;
				case 15808:
					eventBack(result);
					break;
				case 15809:
					getUserInfo(result);
					break;
				case 15810:
					overReport(result);
					break;
				default:
					// Ids without a handler here go to IncClass.getResult.
					IncClass.getResult(result);
					break;
			}
		}
		catch (Exception ex)
		{
			Debug.Log(ex.Message);
			BuglyAgent.ReportException(ex,name);
		}

	}

	private void overReport(object obj)
	{
		recv_mystery_lib_get_mystery_over_info proto = (recv_mystery_lib_get_mystery_over_info) obj;
		reportBox.gameObject.SetActive(true);
		UIGrid grid = reportBox.transform.Find("relicsReportList").GetComponent<UIGrid>();
		// DestroyImmediate is needed in this loop because childCount must drop at once; Destroy is
		// deferred to the end of the frame, so the loop would never end.
		while(grid.transform.childCount > 0)
		{
			DestroyImmediate(grid.transform.GetChild(0).gameObject);
		}

		GameObject tpyeItem = (GameObject)Resources.Load("ItemRelicsReportList");
		
		// Report rows are numbered from 1 in list order.
		for(int i=0;i<proto.user_list.Count;i++)
		{
			recv_mystery_lib_get_user_info user = proto.user_list[i];
			ItemRelicsReportList _item = NGUITools.AddChild(grid.gameObject,tpyeItem).AddComponent<ItemRelicsReportList>();
			_item._index = i+1;
			_item.initData(user);
		}
		grid.repositionNow = true;
	}

	/// <summary>
	/// Shows the outcome popup only if the result passes getBackResult and the cell's rule id is
	/// neither 0 nor 1. The event button is hidden, so the popup only informs.
	/// </summary>
	private void eventBack(object obj)
	{
		recv_mystery_lib_go_on_walk data = (recv_mystery_lib_go_on_walk) obj;
		if(IncClass.getBackResult(data.result))
		{
			int position = data.position;
			ItemRelicsGridList item = gridList.Find(n => n._position == position);
			if(item._ruleId == 0 || item._ruleId == 1)
			{
				return;
			}
			eventBox.gameObject.SetActive(true);
			UILabel eventName = eventBox.transform.Find("eventName").GetComponent<UILabel>();
			UILabel eventInfo = eventBox.transform.Find("eventInfo").GetComponent<UILabel>();
			UISprite eventBg = eventName.transform.Find("eventBg").GetComponent<UISprite>();

			eventName.text = item._ruleName;
			eventInfo.text = item._info;
			eventBg.spriteName = item._bgPic;
			eventBt.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Fills the player detail popup: heroes go into one grid, and goods are split between three
	/// counters and a goods grid.
	/// </summary>
	private void getUserInfo(object obj)
	{
		recv_mystery_lib_get_user_info recv = (recv_mystery_lib_get_user_info) obj;
		userInfoBox.gameObject.SetActive(true);
		UIGrid rigGrid = userInfoBox.transform.Find("rigListBox/rigListGridBox/rigList").GetComponent<UIGrid>();
		UIGrid goodsGrid = userInfoBox.transform.Find("userGoodsListBox/userGoodsListGridBox/userGoodsList").GetComponent<UIGrid>();

		UILabel gameMoney = userInfoBox.transform.Find("gameMoneyNum").GetComponent<UILabel>();
		UILabel metalNum = userInfoBox.transform.Find("metalNum").GetComponent<UILabel>();
		UILabel particleNum = userInfoBox.transform.Find("particleNum").GetComponent<UILabel>();
		// Counters are reset to "0" first, so goods missing from the reply show zero instead of
		// the previous player's values.
		gameMoney.text = "0";
		metalNum.text = "0";
		particleNum.text = "0";

		while(rigGrid.transform.childCount > 0)
		{
			DestroyImmediate(rigGrid.transform.GetChild(0).gameObject);
		}
		GameObject itemRigList = (GameObject)Resources.Load("ItemRelicsRigList");
		List<proto_hero_info> rigList = recv.rig_list;
		for(int i=0;i<rigList.Count;i++)
		{
			proto_hero_info item = rigList[i];
			ItemRelicsRigList _item = NGUITools.AddChild(rigGrid.gameObject,itemRigList).AddComponent<ItemRelicsRigList>();
			_item.initData(item);
		}
		rigGrid.repositionNow = true;

		while(goodsGrid.transform.childCount > 0)
		{
			DestroyImmediate(goodsGrid.transform.GetChild(0).gameObject);
		}
		List<proto_goods_info> goodsList = recv.goods_list;
		for(int j=0;j<goodsList.Count;j++)
		{
			proto_goods_info item = goodsList[j];
			int goodsSortId = item.goods_sort_id;
			int num = item.num;
			// Goods with sort id 4, 8 or 9 fill the three counter labels and get no grid item;
			// every other sort is added to the goods grid.
			if(goodsSortId == 4)
			{
				gameMoney.text = num.ToString();
			}
			else if(goodsSortId == 8)
			{
				metalNum.text = num.ToString();
			}
			else if(goodsSortId == 9)
			{
				particleNum.text = num.ToString();
			}
			else
			{
				ItemGoods _item = NGUITools.AddChild(goodsGrid.gameObject,Data.itemGoodsPrefab).AddComponent<ItemGoods>();
				_item.initData(item);
				_item.transform.localScale = new Vector3(0.9f,0.9f,0);
			}
		}
		goodsGrid.repositionNow = true;
	}

	private void getGridList(object obj)
	{
		recv_mystery_lib_get_go_on_mystery_info recv = (recv_mystery_lib_get_go_on_mystery_info) obj;
		loadGridList(recv.posi_list,recv.user_list);
	}

	private void refreshGridList(object obj)
	{
		recv_mystery_lib_ref_user_list recv = (recv_mystery_lib_ref_user_list) obj;
		loadGridList(recv.posi_list,recv.user_list);
	}

	/// <summary>
	/// Both board replies land here. The first pass updates each cell through the child named
	/// "position"+position (position 3 is "position3") and reuses any existing component. The
	/// second pass rebuilds every marker, and marker k uses userBox k+1, so the first player gets
	/// userBox1.
	/// </summary>
	private void loadGridList(List<proto_mystery_info> __gridList,List<proto_mystery_user_info> __userList)
	{
		for(int i=0;i<__gridList.Count;i++)
		{
			proto_mystery_info item = __gridList[i];
			int position = item.position;
			GameObject gridItem = positionBox.transform.Find("position"+position).gameObject;
			ItemRelicsGridList _item = gridItem.GetComponent<ItemRelicsGridList>();
			if(_item == null)
			{
				_item = gridItem.AddComponent<ItemRelicsGridList>();
			}
			_item.initData(item);
			// The cell component is reused across loads, so this check keeps gridList free of
			// duplicates on refresh.
			ItemRelicsGridList __item = gridList.Find(n => n._position == position);
			if(__item == null)
			{
				gridList.Add(_item);
			}
		}
		GameObject positionItem = LoadRes.loadRes("ItemUserRelicsPosition");
		// Old markers are removed first because new ones are created for every player in every
		// load.
		for(int j=0;j<userList.Count;j++)
		{
			Destroy(userList[j].gameObject);
		}
		userList.Clear();
		for(int k=0;k<__userList.Count;k++)
		{
			proto_mystery_user_info item = __userList[k];
			long userId = item.user_id;
			int position = item.position;
			int lastTime = item.last_time;
			long battleId = item.battle_id;
			ItemRelicsGridList mapItem = positionBox.transform.Find("position"+position).GetComponent<ItemRelicsGridList>();
			ItemUserRelicsPosition _item = NGUITools.AddChild(mapItem.gameObject,positionItem).AddComponent<ItemUserRelicsPosition>();
			userList.Add(_item);

			ItemRelicsUserBox _userBox = relicsBattleWin.transform.Find("userBox"+(k+1)).GetComponent<ItemRelicsUserBox>();
			_userBox.gameObject.SetActive(true);
			_item._battleId = battleId;
			_item.userItem = _userBox;
			_item._index = k+1;
			_item._position = position;
			_item.initData(item);
			// Only the local player's marker becomes myItemBox, and a battle_id above zero starts
			// its battleAction.
			if(userId == Common.userId)
			{
				myItemBox = _item;
				if(battleId > 0)
				{
					_item.battleAction();
				}
			}
		}
		// Recomputes which cells can be clicked, now that myItemBox and the cells are current.
		setPositionIsEnable();
	}

	private void getRelicsInfo(object obj)
	{
		recv_mystery_lib_get_mystery_info recv =(recv_mystery_lib_get_mystery_info) obj;
		_isSignUp = recv.sign_up;
		UIGrid gridTable = relicsInfoWin.transform.Find("goodsListBox/goodsListGridBox/goodsList").GetComponent<UIGrid>();
		while(gridTable.transform.childCount > 0)
		{
			DestroyImmediate(gridTable.transform.GetChild(0).gameObject);
		}
		List<proto_goods_info> goodsList = recv.goodslist;
		for(int i=0;i<goodsList.Count;i++)
		{
			ItemGoods _item = NGUITools.AddChild(gridTable.gameObject,Data.itemGoodsPrefab).AddComponent<ItemGoods>();
			_item.initData(goodsList[i]);
			_item.hideNum();
			_item.transform.localScale = new Vector3(0.95f,0.95f,0);
		}
		gridTable.repositionNow = true;

		// time is treated as seconds reserved before end_time; the sign-up window and the shown
		// range run to end_time minus time.
		int time = recv.time;
		DateTime beginTime = IncClass.LiunxTimeToDateTime(recv.begin_time);
		DateTime endTime = IncClass.LiunxTimeToDateTime(recv.end_time);
		TimeSpan beginSpan = beginTime - Common.systemTime;
		TimeSpan endSpan = endTime - Common.systemTime;
		UILabel battleTime = relicsInfoWin.transform.Find("battleTime").GetComponent<UILabel>();
		GameObject warBt = relicsInfoWin.transform.Find("warBt").gameObject;
		GameObject standbyText = relicsInfoWin.transform.Find("standbyTips").gameObject;
		GameObject closeTips = relicsInfoWin.transform.Find("closeTips").gameObject;
		standbyText.gameObject.SetActive(false);
		warBt.gameObject.SetActive(false);
		closeTips.gameObject.SetActive(false);
		battleTime.gameObject.SetActive(false);
		// Example: begin 10:00, end 12:00, time 1800, now 11:00. beginSpan is negative and endSpan
		// is 3600, and 3600-1800 > 0, so the label reads "10:00-11:30" and the war button shows.
		// If signed up, the standby text shows instead and battleTimer starts from 1800.
		if(beginSpan.TotalSeconds < 0)
		{
			_endTimeNum = (int)endSpan.TotalSeconds;
			CancelInvoke("gameTimer");
			InvokeRepeating("gameTimer",0,1);
			if(endSpan.TotalSeconds-time > 0)
			{
				_isOpen = false;
				battleTime.gameObject.SetActive(true);
				battleTime.text =beginTime.ToString("HH:mm")+"-"+endTime.AddSeconds(-time).ToString("HH:mm");
				warBt.gameObject.SetActive(true);
				if(_isSignUp)
				{
					_isOpen = true;
					standbyText.gameObject.SetActive(true);
					warBt.gameObject.SetActive(false);
					CancelInvoke("battleTimer");
					InvokeRepeating("battleTimer",0,1);
					_battleTimeNum = (int)endSpan.TotalSeconds - time;
				}
			}
			else
			{
				_isOpen = true;
				closeTips.gameObject.SetActive(true);
				battleTime.gameObject.SetActive(false);
			}
		}
		else
		{
			// Before the start the range label shows and _isOpen stays false, so only the info
			// panel can open.
			_isOpen = false;
			battleTime.gameObject.SetActive(true);
			battleTime.text =beginTime.ToString("HH:mm")+"-"+endTime.AddSeconds(-time).ToString("HH:mm");
		}

		// The battle panel opens only when the event is open and db_mystery_id is above zero; the
		// board is then requested with 15804.
		_isGameStart = recv.db_mystery_id > 0 ? true : false;
		if(_isOpen && _isGameStart)
		{
			relicsInfoWin.gameObject.SetActive(false);
			relicsBattleWin.gameObject.SetActive(true);
			Net.send(15804);
		}
		else
		{
			relicsBattleWin.gameObject.SetActive(false);
			relicsInfoWin.gameObject.SetActive(true);
		}
		// The loading panel is hidden in every branch.
		loadingBox.gameObject.SetActive(false);
	}

	/// <summary>
	/// Disables every cell and dims it to alpha 0.5, except the player's own cell at alpha 1. Cells
	/// listed in the current cell's _needIdArr are then enabled at full alpha when their _enterTime
	/// is zero or less. Example: standing on 2 with _needIdArr {3,5} and cell 5 at _enterTime 10,
	/// only cell 3 becomes clickable.
	/// </summary>
	public void setPositionIsEnable()
	{
		for(int i=0;i<gridList.Count;i++)
		{
			ItemRelicsGridList item = gridList[i];
			if(item)
			{
				item.isEnabled = false;
				if(item && myItemBox && item._position == myItemBox._position)
				{
					item.GetComponent<UISprite>().alpha = 1f;
				}
				else
				{
					item.GetComponent<UISprite>().alpha = 0.5f;
				}
			}
		}

		// Requires myItemBox and a cell at its position to be present.
		ItemRelicsGridList nowPositionItem = gridList.Find(n => n._position == myItemBox._position);
		
		List<int> arr = nowPositionItem._needIdArr;
		for(int i=0;i<arr.Count;i++)
		{
			int position = arr[i];
			ItemRelicsGridList gridItem = gridList.Find(n => n._position == position);
			if(gridItem && gridItem._enterTime <=0)
			{
				gridItem.isEnabled = true;
				gridItem.GetComponent<UISprite>().alpha = 1f;
			}
		}
	}
	/// <summary>
	/// Pre-decrement: from 3 the label shows 2, 1, 0, and the next tick cancels the timer.
	/// </summary>
	private void gameTimer()
	{
		if(_endTimeNum > 0)
		{
			endTime.text = IncClass.secondToTime2(--_endTimeNum);
		}
		else
		{
			CancelInvoke("gameTimer");
		}
	}	

	/// <summary>
	/// Post-decrement: from 2 the label shows 2 then 1. At zero the label is hidden and 15800 is
	/// re-sent, so getRelicsInfo can switch to the battle panel.
	/// </summary>
	private void battleTimer()
	{
		UILabel battleTime = relicsInfoWin.transform.Find("battleTime").GetComponent<UILabel>();
		if(_battleTimeNum > 0)
		{
			battleTime.text = IncClass.secondToTime2(_battleTimeNum--);
		}
		else
		{
			CancelInvoke("battleTimer");
			battleTime.gameObject.SetActive(false);
			Net.send(15800);
		}
	}

	public void showEventInfo(ItemRelicsGridList __item)
	{
		// While the local marker's _lastTime is above zero, no event can be opened and tip 836 is
		// shown.
		if(myItemBox._lastTime > 0)
		{
			IncClass.tipTextWin(836);
			return;
		}
		eventBox.gameObject.SetActive(true);
		// The button is shown again here because eventBack hides it.
		eventBt.gameObject.SetActive(true);
		nowItemGrid = __item;
		UILabel eventName = eventBox.transform.Find("eventName").GetComponent<UILabel>();
		UILabel eventInfo = eventBox.transform.Find("eventInfo").GetComponent<UILabel>();
		UISprite eventBg = eventName.transform.Find("eventBg").GetComponent<UISprite>();
		UIGrid eventGoodsList = eventBox.transform.Find("eventGoodsList").GetComponent<UIGrid>();
		eventName.text = __item._ruleName;
		eventBg.spriteName = __item._bgPic;
		// Battle cells show their short info and, when present, the goods list at 0.85 scale.
		if(__item._isBattle)
		{
			
			eventInfo.text = __item._tinyInfo;
			List<proto_goods_info> goodsList = __item._goodsList;
			if(goodsList != null && goodsList.Count > 0)
			{
				eventGoodsList.gameObject.SetActive(true);
				while(eventGoodsList.transform.childCount > 0)
				{
					DestroyImmediate(eventGoodsList.transform.GetChild(0).gameObject);
				}

				for(int i=0;i<goodsList.Count;i++)
				{
					proto_goods_info item = goodsList[i];
					ItemGoods _item = NGUITools.AddChild(eventGoodsList.gameObject,Data.itemGoodsPrefab).AddComponent<ItemGoods>();
					_item.initData(item);
					_item.transform.localScale = new Vector3(0.85f,0.85f,1f);
				}
				eventGoodsList.repositionNow = true;
			}


		}
		else
		{
			eventGoodsList.gameObject.SetActive(false);
			// Markers of other players that stand on the chosen cell.
			List<ItemUserRelicsPosition> tempItem = userList.FindAll(n => n._position == __item._position && n._userId != Common.userId) ;
			if(tempItem.Count > 0)
			{
				if(tempItem.Count == 1)
				{
					eventInfo.text = IncClass.Inter(838);
				}
				else
				{
					//同一个人 区域 有多个状态
					bool isHave = false;
					// With several such markers, any whose _lastTime is zero or less selects text
					// 838; if all are still counting, text 837 and the eventWinBg3 background are
					// used.
					for(int i=0;i<tempItem.Count;i++)
					{
						if(tempItem[i]._lastTime <=0 )
						{
							isHave = true;
							break;
						}
					}
					if(isHave)
					{
						eventInfo.text = IncClass.Inter(838);
					}
					else
					{
						eventBg.spriteName = "eventWinBg3";
						eventInfo.text = IncClass.Inter(837);
					}
				}
			}
			
			// Rule ids 0 and 1 get text 837 with the eventWinBg3 background; any other rule shows
			// the cell's _tinyInfo.
			if(__item._ruleId == 0 || __item._ruleId == 1)
			{
				eventInfo.text = IncClass.Inter(837);
				eventBg.spriteName = "eventWinBg3";
			}
			else
			{
				eventInfo.text = __item._tinyInfo;
			}
		}
	}

	private void clickCloseWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		closeWin();
	}
	
	/// <summary>
	/// Restores the city or map music, whichever window is active, then destroys this window;
	/// OnDestroy then clears Instance and Common.NowWin.
	/// </summary>
	public void closeWin()
	{
		if (CityWin.Instance != null && CityWin.Instance.isActiveAndEnabled)
		{
			SoundAction.PlayMusic("city");
		}
		else if (Map.Instance != null && Map.Instance.isActiveAndEnabled)
		{
			SoundAction.PlayMusic("bigmap");
		}
		Destroy(gameObject);
	}

	private void OnDestroy()
	{
		Instance = null;
		Common.NowWin = null;
	}


}
