/*
 * Shows battle reports in three tabs: attack (_camps 1), defense (_camps 0) and world (_camps -1).
 * Attack and defense reports come from a single request, 11400, and are built once into
 * reportList; switching between those tabs only turns rows on or off by each row's _camps. World
 * reports go to a separate grid and are requested with 11402 the first time that tab is chosen.
 * Start picks the opening tab from Common.battleType and then resets it to 0. The selected report
 * in _nowItem can be shared to world or league chat with request 11401 through chooseChannelBox,
 * and all server replies enter through requestData.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class BattleReportListWin : MonoBehaviour {

	UIButton atkReportBt;
	UIButton defReportBt;
	UIButton worldReportBt;

	GameObject reportListBox;
	UIGrid reportList;
	UIScrollView reportListGridBox;
	/// <summary>
	/// Holds every attack and defense row built so far; while it is empty, choosing either of those
	/// tabs sends 11400 again.
	/// </summary>
	List<ItemBattleReportList> reportVos = new List<ItemBattleReportList>();//世界战报不算


	GameObject worldReportBox;
	UIScrollView worldReportGridBox;
	UIGrid worldReportList;
	
	public UIPanel chooseChannelBox;
	UIButton worldChatBt;
	UIButton leagueChatBt;

	//选择战报类型,1表示攻击方，0表示防守方:-1世界战报
	private int _camps = 1;
	//世界战报是否已经通过网络读取
	private bool _isLoadedWorldReport = false;
	//当前选中战报
	public ItemBattleReportList _nowItem;

	public static BattleReportListWin Instance;

	void Awake(){
		Instance = this;
		atkReportBt = transform.Find("atkReportBt").GetComponent<UIButton>();
		defReportBt = transform.Find("defReportBt").GetComponent<UIButton>();
		worldReportBt = transform.Find("worldReportBt").GetComponent<UIButton>();


		reportListBox = transform.Find("reportListBox").gameObject;
		reportListGridBox = reportListBox.transform.Find("reportListGridBox").GetComponent<UIScrollView>();
		reportList = reportListGridBox.transform.Find("reportList").GetComponent<UIGrid>();

		worldReportBox = transform.Find("worldReportBox").gameObject;
		worldReportGridBox = worldReportBox.transform.Find("worldReportGridBox").GetComponent<UIScrollView>();
		worldReportList = worldReportGridBox.transform.Find("worldReportList").GetComponent<UIGrid>();

		chooseChannelBox = transform.Find("chooseChannelBox").GetComponent<UIPanel>();
		worldChatBt = chooseChannelBox.transform.Find("worldChatBt").GetComponent<UIButton>();
		leagueChatBt = chooseChannelBox.transform.Find("leagueChatBt").GetComponent<UIButton>();
	}

	void Start () {

		// Tab buttons use onPress rather than onClick; changeReport ignores the release event.
		UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = closeWin;
		UIEventListener.Get(atkReportBt.gameObject).onPress = changeReport;
		UIEventListener.Get(defReportBt.gameObject).onPress = changeReport;
		UIEventListener.Get(worldReportBt.gameObject).onPress = changeReport;
		
		UIEventListener.Get(chooseChannelBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(worldChatBt.gameObject).onClick = sendShareReport;
		UIEventListener.Get(leagueChatBt.gameObject).onClick = sendShareReport;
		chooseChannelBox.gameObject.SetActive(false);
		if(Common.battleType == 15){//从攻击战报被打开
			changeReport(atkReportBt.gameObject, true);
		}else if(Common.battleType == 16){//从防守战报被打开
			changeReport(defReportBt.gameObject, true);
		}else if(Common.battleType == 17){
			changeReport(worldReportBt.gameObject, true);
		}else{
			// When no known opening type is set, the attack tab (the default _camps of 1) is
			// filled from a fresh 11400 reply.
			Net.send(11400);
		}
		// Reset so the next time the window opens it does not reuse this opening choice.
		Common.battleType = 0;
	}

	//分享战报
	void sendShareReport(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		if(go.name == "worldChatBt"){
			send_report_share_battle vo = new send_report_share_battle();
			vo.battle_id = _nowItem._id;
			// chat_sort is 0 for the world channel button and 1 for the league channel button; the
			// channel box is hidden afterwards in either case.
			vo.chat_sort = 0;
			Net.send(11401, vo);
		}else if(go.name == "leagueChatBt"){
			send_report_share_battle vo = new send_report_share_battle();
			vo.battle_id = _nowItem._id;
			vo.chat_sort = 1;
			Net.send(11401, vo);
		}
		chooseChannelBox.gameObject.SetActive(false);
	}

	//切换战报类型
	void changeReport(GameObject go, bool s){
		// onPress also fires on release with s false; only the press switches tabs.
		if(!s)return;
		SoundAction.PlayUISound("buttonAll");
		if(go.name == "atkReportBt"){
			atkReportBt.normalSprite = "TypeBt1_1";
			defReportBt.normalSprite = "TypeBt1_0";
			worldReportBt.normalSprite = "TypeBt1_0";
			_camps = 1;
		}else if(go.name == "defReportBt"){
			atkReportBt.normalSprite = "TypeBt1_0";
			defReportBt.normalSprite = "TypeBt1_1";
			worldReportBt.normalSprite = "TypeBt1_0";
			_camps = 0;
		}else if(go.name == "worldReportBt"){
			atkReportBt.normalSprite = "TypeBt1_0";
			defReportBt.normalSprite = "TypeBt1_0";
			worldReportBt.normalSprite = "TypeBt1_1";
			_camps = -1;
		}

		// On the first visit to attack or defense, the rows are not built yet, so the list is
		// requested and getBattleReportList shows the box and sets the empty labels. For example,
		// opening on the world tab (battleType 17) gives _camps -1, so it skips this and goes
		// straight to the world branch.
		if(_camps > -1 && reportVos.Count == 0){
			Net.send(11400);
		}else{
			if(_camps > -1){
				reportListBox.gameObject.SetActive(true);
				worldReportBox.gameObject.SetActive(false);
			}else{
				reportListBox.gameObject.SetActive(false);
				worldReportBox.gameObject.SetActive(true);
				//若是第一次点世界战报，则调用接口获取数据
				if(!_isLoadedWorldReport){
					_isLoadedWorldReport = true;
					Net.send(11402);
				}
			}
	
			//如果是世界战报则不用刷新列表大小
			if(_camps > -1){
				// Each empty label shows only for its own tab. For example, with three defense
				// rows and no attack rows, the attack tab shows noInfoLab1 and the defense tab
				// shows neither label.
				transform.Find("noInfoLab1").gameObject.SetActive(reportVos.FindAll(n=>n._camps == 1).Count == 0 && _camps == 1);
				transform.Find("noInfoLab2").gameObject.SetActive(reportVos.FindAll(n=>n._camps == 0).Count == 0 && _camps == 0);
				transform.Find("noInfoLab3").gameObject.SetActive(false);
				foreach(ItemBattleReportList item in reportVos){
					if(item._camps == _camps){
						item.gameObject.SetActive(true);
					}else{
						item.gameObject.SetActive(false);
					}
				}
				reportList.repositionNow = true;
				// Scrolls the list back to its start after the set of visible rows changes.
				reportListGridBox.ResetPosition();

			}
		}
		
	}

	public void requestData(ServerData e){
		ushort hearCode = e.HeadData;
		object obj = Net.recv(hearCode,e._data);
		try{
			switch(hearCode){
				case 11400:
					getBattleReportList(obj);
					break;
				case 11402:
					getWorldReportList(obj);
					break;
				
				default:
					IncClass.getResult(obj);
					break;
			}
		}catch(Exception ex){
			// Only the message is logged here; the full exception still goes to BuglyAgent.
			Debug.Log(ex.Message);
			BuglyAgent.ReportException(ex, name);
		}
	}

	void getBattleReportList(object obj){
		recv_get_battle_report_list vo = (recv_get_battle_report_list)obj;
		reportListBox.gameObject.SetActive(true);
		worldReportBox.gameObject.SetActive(false);
		GameObject prefab = LoadRes.loadRes("ItemBattleReportList");
		// New rows are appended to reportVos and shown only if their _camps matches the current
		// tab, so later tab switches need no new request.
		for(int i = 0 ; i < vo.report_list.Count ; i ++){
			proto_report_info temVo = vo.report_list[i];
			ItemBattleReportList item = NGUITools.AddChild(reportList.gameObject, prefab).AddComponent<ItemBattleReportList>();
			item.initData(temVo);
			if(item._camps == _camps){
				item.gameObject.SetActive(true);
			}else{
				item.gameObject.SetActive(false);
			}
			reportVos.Add(item);
		}
		reportList.repositionNow = true;
		reportListGridBox.ResetPosition ();
		transform.Find("noInfoLab1").gameObject.SetActive(reportVos.FindAll(n=>n._camps == 1).Count == 0 && _camps == 1);
		transform.Find("noInfoLab2").gameObject.SetActive(reportVos.FindAll(n=>n._camps == 0).Count == 0 && _camps == 0);
		transform.Find("noInfoLab3").gameObject.SetActive(false);
	}


	/// <summary>
	/// World rows are not tracked in reportVos; noInfoLab3 depends only on whether this reply is
	/// empty.
	/// </summary>
	void getWorldReportList(object obj){
		recv_report_peak_battle vo = (recv_report_peak_battle)obj;
		GameObject prefab = LoadRes.loadRes("ItemWorldReportList");
		transform.Find("noInfoLab1").gameObject.SetActive(false);
		transform.Find("noInfoLab2").gameObject.SetActive(false);
		transform.Find("noInfoLab3").gameObject.SetActive(vo.report_list.Count == 0);
		for(int i = 0 ; i < vo.report_list.Count ; i ++){
			proto_report_info temVo = vo.report_list[i];
			ItemWorldReportList item = NGUITools.AddChild(worldReportList.gameObject, prefab).AddComponent<ItemWorldReportList>();
			item.initData(temVo);
		}
		worldReportList.repositionNow = true;
		worldReportGridBox.ResetPosition ();
	}

	/// <summary>
	/// Closes at once with no slide animation; OnDestroy then clears the static references.
	/// </summary>
	public void closeWin(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		Destroy(this.gameObject);
	}

	void OnDestroy(){
		Instance = null;
		Common.NowWin = null;
	}
}
