/*
 * Runs a scrollable cross-server map window. Start shows the loading box and sends 15900.
 * getAcrossInfo then either opens the battle view and asks 16000 for map positions around the
 * player's coordinates, or opens an info panel with a countdown or a war button. A coroutine turns
 * each 16000 reply into map and army items one frame at a time, while 16007 replies update items
 * directly; both paths end in loadLine, which links positions with line objects. After the first
 * load, FixedUpdate tracks the view center from the drag offsets, drops distant items and sends
 * 16000 again once the view has moved far enough. All three shared lists match items by _id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AcrossWin : MonoBehaviour {
	private GameObject loadingBox, acrossInfoWin, acrossBattleWin, tipBox, positionCutBox, positionBox, armyInfoBox;
	public UILabel chatTxt;
	private UILabel locationX, locationY;
	private AcrossActBox acrossActBox;
	private UIButton warBt, lookBt;
	private UILabel comeTime;

	public ItemAcrossPosition nowPositionItem;
	public int mapWidth, mapHeight;
	/// <summary>
	/// Map coordinate at the view center, recomputed on every FixedUpdate once the first load has
	/// finished.
	/// </summary>
	public int nowMapX,nowMapY;
	/// <summary>
	/// Player's own coordinates from the 15900 reply. The first finished build uses them to
	/// recenter the view.
	/// </summary>
	public int myNowMapX, myNowMapY;
	public int nowFortId;

	/// <summary>
	/// View center at the last 16000 request sent from FixedUpdate. It starts at 0,0.
	/// </summary>
	private int preMapX, preMapY;

	public int moveX;
	public int moveY;
	/// <summary>
	/// Items are looked up by _id. Every removal from these lists is paired with Destroy of the
	/// item's GameObject.
	/// </summary>
	public List<PositionLine> allLineList = new List<PositionLine>();
	public List<ItemAcrossPosition> allMapItemList = new List<ItemAcrossPosition>();
	public List<ItemAcrossArmy> allArmyItemList = new List<ItemAcrossArmy>();
	private GameObject mapPrefab, armyPrefab;

	/// <summary>
	/// True until the first getPositionList finishes. It gates FixedUpdate tracking and the
	/// one-time recentering.
	/// </summary>
	private bool isFirstLoad = true;


	public static AcrossWin Instance;

	//怪物战斗信息
	private int _lastTime, _mapX, _mapY;//倒计时，位置
	private long _missionId; //任务ID


	void Awake () {
		Instance = this;
		loadingBox = transform.Find ("loadingBox").gameObject;
		acrossInfoWin = transform.Find ("acrossInfoWin").gameObject;
		warBt = acrossInfoWin.transform.Find ("warBt").GetComponent<UIButton> ();
		lookBt = acrossInfoWin.transform.Find ("lookBt").GetComponent<UIButton> ();
		comeTime = lookBt.transform.Find ("comeTime").GetComponent<UILabel> ();

		acrossBattleWin = transform.Find ("acrossBattleWin").gameObject;
		positionCutBox = acrossBattleWin.transform.Find ("positionWin/positionCutBox").gameObject;
		positionBox = positionCutBox.transform.Find ("positionBox").gameObject;
		tipBox = acrossBattleWin.transform.Find ("tipBox").gameObject;
		armyInfoBox = acrossBattleWin.transform.Find ("armyInfoBox").gameObject;
		// Attaches an ItemRigHero to each of the five itemArmyInfoListN slots. getTeamInfo later
		// finds them by these same names.
		for (int i = 0; i < 5; i++) {
			GameObject itemObj = armyInfoBox.transform.Find ("itemArmyInfoList" + (i + 1)).gameObject;
			itemObj.AddComponent<ItemRigHero> ();
		}

		chatTxt = acrossBattleWin.transform.Find ("chatBt/chatTxt").GetComponent<UILabel> ();
		locationX = acrossBattleWin.transform.Find ("locationX").GetComponent<UILabel> ();
		locationY = acrossBattleWin.transform.Find ("locationY").GetComponent<UILabel> ();

		acrossActBox = positionBox.transform.Find ("acrossActBox").gameObject.AddComponent<AcrossActBox> ();

	}
	// Use this for initialization
	void Start () {
		UIEventListener.Get (loadingBox.transform.Find ("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get (acrossInfoWin.transform.Find ("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get (acrossBattleWin.transform.Find ("closeBt").gameObject).onClick = clickCloseWin;

		UIEventListener.Get (tipBox.transform.Find ("closeBt").gameObject).onClick = IncClass.closeMiniWin;

		UIEventListener.Get (acrossBattleWin.transform.Find ("tipBt").gameObject).onClick = showTipBox;
		UIEventListener.Get (acrossBattleWin.transform.Find ("chatBt").gameObject).onClick = openChatWin;
		UIEventListener.Get (acrossBattleWin.transform.Find ("acrossShopBt").gameObject).onClick = openAcrossShopWin;
		UIEventListener.Get (lookBt.gameObject).onClick = lookArmy;
		UIEventListener.Get (acrossBattleWin.transform.Find ("positionWin/dragLayer").gameObject).onPress = onPressBlack;
		UIEventListener.Get (acrossBattleWin.transform.Find ("acrossMapBt").gameObject).onClick = showMiniMap;

		UIEventListener.Get (armyInfoBox.transform.Find ("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get (armyInfoBox.transform.Find ("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get (warBt.gameObject).onClick = openWarWin;
		UIEventListener.Get (acrossBattleWin.transform.Find ("myRigBt").gameObject).onClick = sendGetMyRigInfo;
		UIEventListener.Get (acrossBattleWin.transform.Find ("acrossLeagueBt").gameObject).onClick = openAcrossLeagueWin;
		tipBox.gameObject.SetActive (false);
		warBt.gameObject.SetActive (false);
		lookBt.gameObject.SetActive (false);
		loadingBox.gameObject.SetActive (true);
		acrossBattleWin.gameObject.SetActive (false);
		acrossInfoWin.gameObject.SetActive (false);
		armyInfoBox.gameObject.SetActive (false);
		acrossActBox.gameObject.SetActive (false);

		// Both prefabs are loaded once here and reused by every map build and refresh.
		mapPrefab = (GameObject) Resources.Load ("ItemAcrossPosition");
		armyPrefab = (GameObject) Resources.Load ("ItemAcrossArmy");

		// First request of the window. getAcrossInfo handles the reply.
		Net.send (15900);
	}

	//按下地图关闭操作栏
	void onPressBlack (GameObject go, bool s) {
		// Only the press edge closes the action box, so releasing a drag does nothing.
		if (s) {
			acrossActBox.gameObject.SetActive (false);
		}
	}

	//打开中地图详细
	void showMiniMap (GameObject go) {
		SoundAction.PlayUISound ("buttonAll");
		Main.Instance.OpenWindow ("AcrossMapWin");
		
	}
	//跨服联盟;
	void openAcrossLeagueWin (GameObject go) {
		SoundAction.PlayUISound ("buttonAll");
		Main.Instance.OpenWindow ("AcrossLeagueWin");
	}

	//查看玩家；
	void lookArmy (GameObject go) {
		if (Map.Instance) {
			// When both stored coordinates are 0, the map moves to the target by mission id with
			// sort value 7. Otherwise it moves to the coordinates and clears the stored target id.
			if (_mapX == 0 && _mapY == 0) {
				Map.Instance.moveToTarget (_missionId, 7, true);
			} else {
				Common.moveTargetId = 0;
				Common.moveTargetSortId = 0;
				Map.Instance.moveToXY (_mapX,_mapY);
			}
		} else {
			//保存数据
			Common.moveTargetId = _missionId;
			Common.moveTargetSortId = 7;
			Common.moveMapX = _mapX;
			Common.moveMapY = _mapY;
			if(IncClass.tipUnlockFun(10)){
				SysWin.Instance.goMap(null);
			}
		}
	}

	//打开商店;
	void openAcrossShopWin (GameObject go) {
		SoundAction.PlayUISound ("buttonAll");
		Main.Instance.OpenWindow ("AcrossShopWin");
	}

	//打开聊天界面；
	void openChatWin (GameObject go) {
		SoundAction.PlayUISound ("buttonAll");
		Main.Instance.OpenWindow ("ChatWin");
	}

	//打开玩法说明界面;
	void showTipBox (GameObject go) {
		SoundAction.PlayUISound ("buttonAll");
		tipBox.gameObject.SetActive (true);
	}
	//获取我的部队信息；
	void sendGetMyRigInfo (GameObject go) {
		SoundAction.PlayUISound ("buttonAll");
		Main.Instance.OpenWindow ("AcrossRigWin");
	}
	//跳转至速刷
	void openWarWin (GameObject go) {
		SoundAction.PlayUISound ("buttonAll");
		// Sets the shared battle flags before opening WarWin, then closes this window.
		Common.battleType = 24;
		Common.isIndex = true; //设置为跨服速刷
		Main.Instance.OpenWindow ("WarWin");
		closeWin ();
	}


	/// <summary>
	/// Routes server replies by head: 15900 base info, 16000 full position list, 16004 team info,
	/// 16007 position refresh. Other heads go to IncClass.getResult, and handler exceptions are
	/// logged and reported.
	/// </summary>
	public void requestData (ServerData e) {
		ushort head = e.HeadData;
		object obj = Net.recv (head, e._data);
		try {
			switch (head) {
				case 15900: //获取自己圣域基础信息
				getAcrossInfo (obj);
				break;

				case 16000: //获取圣域位置信息;
				getFortInfo (obj);
				break;
				
				case 16004: //获取该部队信息
				getTeamInfo (obj);
				break;
				
				case 16007: //刷新跨服位置
				refreshFortInfo (obj);
				break;
				
				default:
				IncClass.getResult (obj);
				break;
			}
		} catch (System.Exception ex) {
			Debug.Log (ex.Message);
			BuglyAgent.ReportException (ex, name);
		}
	}

	//获取该部队信息；
	void getTeamInfo (object obj) {
		armyInfoBox.gameObject.SetActive (true);
		recv_index_fort_lib_get_move_team recvData = (recv_index_fort_lib_get_move_team)obj;

		UISprite userHead =  armyInfoBox.transform.Find ("userHead").GetComponent<UISprite> ();
		UILabel userHeadLv = armyInfoBox.transform.Find ("userHead").GetComponent<UILabel> ();
		UILabel userName =  armyInfoBox.transform.Find ("userLv").GetComponent<UILabel> ();
		UILabel userLeague =  armyInfoBox.transform.Find ("userLeague").GetComponent<UILabel> ();

		userHead.spriteName = recvData.head_pic;
		userHeadLv.text = recvData.user_name;
		userName.text = recvData.lv.ToString ();
		userLeague.text = recvData.guild_name;

		List <proto_hero_info> rigList = recvData.rig_list;
		// Clears all five slots first, then fills the first rigList.Count slots in order. A
		// smaller team therefore leaves no heroes from an earlier view.
		for (int i = 0; i < 5; i++) {
			ItemRigHero item = armyInfoBox.transform.Find ("itemArmyInfoList" + (i + 1)).GetComponent<ItemRigHero> ();
			item.clearData ();
		}

		for (int i = 0; i < rigList.Count; i++) {
			ItemRigHero item = armyInfoBox.transform.Find ("itemArmyInfoList" + (i + 1)).GetComponent<ItemRigHero> ();
			proto_hero_info info = rigList [i];

			item.initData (info);
		}

		UILabel allPower = armyInfoBox.transform.Find ("allBattlePoint").GetComponent<UILabel> ();
		allPower.text = recvData.fire_power.ToString ();
	}

	//获得地图位置信息
	void getFortInfo (object obj) {
		recv_index_fort_lib_get_index_fort_list recvData = (recv_index_fort_lib_get_index_fort_list) obj;
		List <proto_index_map_info> mapList = recvData.map_list;

		mapWidth = recvData.map_width;
		mapHeight = recvData.map_height;
		// Stops any build still running before starting one for the new list, so two builds never
		// add items at the same time.
		StopAllCoroutines ();
		StartCoroutine (getPositionList (mapList)); //分段获取位置;

	}
	//分段创建对象
	IEnumerator getPositionList (List <proto_index_map_info> __mapList) {
		for (int i = 0; i < __mapList.Count; i++) {
			proto_index_map_info __mapVo = __mapList[i];
			long __id = __mapVo.id;
			long __userId = __mapVo.user_id;
			int __sort = __mapVo.sort_id;
			if (__sort == 7) { //玩家圣域
				ItemAcrossArmy item = allArmyItemList.Find(n => n._id == __id);
				if (__userId == 0) {  //无玩家
					if (item != null) {
						Destroy (item.gameObject);
						allArmyItemList.Remove (item);
					}
				} else {
					if (item == null) {
						item = NGUITools.AddChild (positionBox.gameObject, armyPrefab).AddComponent<ItemAcrossArmy>();
						allArmyItemList.Add (item);
					}
					item.initData (__mapVo);
				}

			} else if (__sort == 19) { //跨服地图

				ItemAcrossPosition item = allMapItemList.Find(n => n._id == __id);
				if (item == null) {
					item = NGUITools.AddChild (positionBox.gameObject, mapPrefab).AddComponent<ItemAcrossPosition>();
					allMapItemList.Add (item);
				}
				item.initData (__mapVo);
			}
			// Builds one entry per frame to spread the creation cost. For example, 120 entries
			// take about 120 frames before the lines are built.
			yield return new WaitForEndOfFrame ();
		}

		//第一次加载完毕时将地图定位于自己圣域
		if (isFirstLoad) {
			moveToXY (-myNowMapX, -myNowMapY);
		}
		// Cleared after the build, so FixedUpdate starts tracking and later builds do not
		// recenter.
		isFirstLoad = false;
		loadLine ();
	}

	//刷新位置信息
	void refreshFortInfo (object obj) {
		// Applies the same per-entry rules as getPositionList, but all in one frame and without
		// recentering.
		recv_index_fort_lib_ref_index_fort_info recvData = (recv_index_fort_lib_ref_index_fort_info) obj;


		for (int i = 0; i < recvData.index_fort_list.Count; i++) {
			proto_index_map_info __mapVo = recvData.index_fort_list [i];
			long __id = __mapVo.id;
			long __userId = __mapVo.user_id;
			int __sort = __mapVo.sort_id;
			if (__sort == 7) { //玩家圣域
				ItemAcrossArmy item = allArmyItemList.Find(n => n._id == __id);
				if (__userId == 0) {  //无玩家
					if (item != null) {
						Destroy (item.gameObject);
						allArmyItemList.Remove (item);
					}
				} else {
					if (item == null) {
						item = NGUITools.AddChild (positionBox.gameObject, armyPrefab).AddComponent<ItemAcrossArmy>();
						allArmyItemList.Add (item);
					}
					item.initData (__mapVo);
				}
				
			} else if (__sort == 19) { //跨服地图
				
				ItemAcrossPosition item = allMapItemList.Find(n => n._id == __id);
				if (item == null) {
					item = NGUITools.AddChild (positionBox.gameObject, mapPrefab).AddComponent<ItemAcrossPosition>();
					allMapItemList.Add (item);
				}
				item.initData (__mapVo);
			}
		}
		loadLine ();
	}

	//获得自己地图位置信息
	void getAcrossInfo (object obj) {
		loadingBox.gameObject.SetActive (false);
		recv_index_fort_lib_get_index_fort_info recvData = (recv_index_fort_lib_get_index_fort_info)obj;
		nowFortId = recvData.index_fort_id;

		bool isPush = recvData.is_push;
		// A push only records the player's new coordinates and returns, leaving the panels and
		// nowMapX untouched.
		if (isPush) {
			//被推到了
			myNowMapX = recvData.x;
			myNowMapY = recvData.y;
			return;
		}

		nowMapX = recvData.x;
		nowMapY = recvData.y;
		myNowMapX = nowMapX;
		myNowMapY = nowMapY;
		bool isSign = recvData.sign_up;
		if (isSign) {

			acrossBattleWin.gameObject.SetActive (true);

			send_index_fort_lib_get_index_fort_list sendData = new send_index_fort_lib_get_index_fort_list ();
			// The first request sends "0" as its id list. FixedUpdate later sends the ids of the
			// items it keeps, separated by commas.
			sendData.map_list_str = "0";
			sendData.x = nowMapX;
			sendData.y = nowMapY;
			Net.send (16000, sendData);

		} else {
			acrossInfoWin.gameObject.SetActive (true);
			UILabel acrossInfo = acrossInfoWin.transform.Find ("acrossInfo").GetComponent<UILabel> ();
			acrossInfo.text = recvData.info; //文字描述
			_missionId = recvData.mission_id; //任务ID
			_mapX = recvData.x; //战斗位置
			_mapY = recvData.y;
			_lastTime = recvData.last_time;

			// Cancelling first means only one repeating timer runs if this info arrives again.
			CancelInvoke ("timer");
			// A positive mission id shows the look button and starts a countdown that ticks once
			// per second. Otherwise the war button shows.
			if (_missionId > 0) {
				lookBt.gameObject.SetActive (true);
				InvokeRepeating ("timer", 0, 1f);
			} else {
				warBt.gameObject.SetActive (true);
			}
		}
	}

	//时间计算
	void timer () {
		// Shows the time, then decrements. Starting from 3, it shows 3, 2 and 1, and the fourth
		// tick cancels the timer.
		if (_lastTime > 0) {
			comeTime.text = IncClass.secondToTime (_lastTime--);
		} else {
			CancelInvoke ("timer");
		}
	}

	//加载连线
	void loadLine () {
		// Links each position to every id in its _needIdArr that is also loaded. An existing line
		// is reused in either direction, so A to B and B to A make one line. Ids that are not
		// loaded are skipped, and a later call draws their lines once they load.
		GameObject linePrefab = (GameObject) Resources.Load ("PositionLine");
		for (int i = 0; i < allMapItemList.Count; i++) {
			ItemAcrossPosition __item = allMapItemList [i];
			List <int> needIdList = __item._needIdArr;
			for (int j = 0; j < needIdList.Count; j++) {
				//连线连接对象;
				long __endId = System.Convert.ToInt64 (__item._needIdArr [j]);
				ItemAcrossPosition __toItem = allMapItemList.Find(n => n._id == __endId);
				if (__toItem == null) {
					continue;
				}
				//连线列表中未找到
				PositionLine line = allLineList.Find(n => (n._fromId == __item._id && n._endId == __endId) || (n._endId == __item._id && n._fromId == __endId));
				if (line == null) {
					PositionLine __newLine = NGUITools.AddChild (positionBox.gameObject, linePrefab).AddComponent<PositionLine>();
					__newLine._endId = __endId;
					__newLine._fromId = __item._id;
					__newLine.name = __item._id + "-" + __endId;
					allLineList.Add (__newLine);
					__newLine.transform.localPosition = __item.transform.localPosition;
					// The line starts at the source item, its length is the straight distance to
					// the target, and its angle comes from Atan2 of the delta. Atan2 returns
					// radians and Quaternion.Euler takes degrees, hence 57.29578 (180/π). For
					// example, a target 100 right and 100 up gives length 141 and 45 degrees.
					int __lineWidth = (int)Vector2.Distance (__item.transform.localPosition, __toItem.transform.localPosition);
					__newLine.setWidth (__lineWidth);

					float yline = __toItem.transform.localPosition.y - __item.transform.localPosition.y;
					float xline = __toItem.transform.localPosition.x - __item.transform.localPosition.x;
					float AngleBA = Mathf.Atan2 (yline, xline);
					__newLine.transform.rotation = Quaternion.Euler (0, 0, 57.29578f * AngleBA);
				}
			}
		}
	}
	
	//居中移动到某位置
	public void moveToXY (float __mapX, float __mapY) {
		// Tweens over one second. The target is taken relative to positionCutBox, the parent of
		// positionBox.
		Vector3 __posLocal = new Vector3(__mapX,__mapY,0);
		Vector3 __moveTarget = __posLocal - positionCutBox.transform.localPosition;
		TweenPosition.Begin (positionBox.gameObject, 1f, __moveTarget);
	}


	void FixedUpdate () {
		if (!isFirstLoad) {
			// The view center is the negated sum of the two nested offsets plus half of 1334 and
			// 750. With both offsets at 0, it gives 667, 375.
			nowMapX = (int)(-positionCutBox.transform.localPosition.x - positionBox.transform.localPosition.x + 1334f/2);
			nowMapY = (int)(-positionCutBox.transform.localPosition.y - positionBox.transform.localPosition.y + 750f/2);
			locationX.text = nowMapX.ToString ();
			locationY.text = nowMapY.ToString ();

			//刷新地图
			if (Time.frameCount %30 == 0) {
				long __moveDistance = (long)(preMapX - nowMapX) * (preMapX - nowMapX) + (long)(preMapY - nowMapY) * (preMapY - nowMapY);
				if (__moveDistance > 160000) { //达到重新获取数据的DI距离时

					preMapX = nowMapX;
					preMapY = nowMapY;
					string idStr = string.Empty;
					for (int i = 0; i < allMapItemList.Count; i++) {
						ItemAcrossPosition __mapItem = allMapItemList [i];
						int __itemDistance = (__mapItem._mapX - nowMapX) * (__mapItem._mapX - nowMapX) + (__mapItem._mapY - nowMapY) * (__mapItem._mapY - nowMapY);
						// Items more than 2000 units away (4000000 squared) are destroyed, along
						// with every line that touches them. The i-- keeps the loop on the element
						// that shifted into the removed slot.
						if (__itemDistance > 4000000 && __mapItem != null) {
							//超过一定距离则删除点
							allMapItemList.Remove (__mapItem);
							Destroy (__mapItem.gameObject);
							//删除连线
							PositionLine __line = allLineList.Find(n => n._fromId == __mapItem._id || n._endId == __mapItem._id);
							while (__line) {
								Destroy (__line.gameObject);
								allLineList.Remove (__line);
								__line = allLineList.Find(n => n._fromId == __mapItem._id || n._endId == __mapItem._id);
							}
							i--;
						} else {
							// Ids of kept items are joined with a trailing comma; for example, ids
							// 5 and 9 give "5,9,". They are sent with the new center.
							idStr = idStr + __mapItem._id.ToString () + ",";
						}
					}

					send_index_fort_lib_get_index_fort_list sendData = new send_index_fort_lib_get_index_fort_list ();
					sendData.map_list_str = idStr;
					sendData.x = nowMapX;
					sendData.y = nowMapY;
					Net.send (16000, sendData);

				}
			}

		}
	}

	//点击位置显示操作；
	public void showPositionInfo (ItemAcrossPosition __item) {
		// Records the clicked position so other code can read it from nowPositionItem, and opens
		// the action box for it.
		nowPositionItem = __item;
		acrossActBox.show (__item);
	}


	//关闭
	void clickCloseWin (GameObject go) {
		SoundAction.PlayUISound("buttonAll");
		closeWin ();
	}
	
	public void closeWin () {
		// Destroying the GameObject runs OnDestroy, which clears Instance and Common.NowWin.
		Destroy (gameObject);
	}
	
	void OnDestroy () {
		Instance = null;
		Common.NowWin = null;
	}

}
