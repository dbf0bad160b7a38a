/*
 * Runs a league competition window with three tabs: tasks, a rank list and a reward list. Each tab
 * sends a request, and requestData routes the reply by message number to a handler that clears and
 * refills an NGUI grid from item prefabs. The task-list reply also starts once-per-second
 * countdowns that resend 16200 when they reach zero, so the window refreshes itself. Two fields
 * hold the task picked from the list and the accepted task, and the receive, give-up and claim
 * buttons read them when they send their requests.
 */
using UnityEngine;
using System.Linq;

public class LeagueCompetitionWin : BaseUI {

	UIButton taskBt;
	UIButton rankBt;
	UIButton rewardBt;
	
	GameObject mainBox;
	GameObject taskListBox;
	UIGrid taskList;
	GameObject getRewardBox;
	GameObject recieveTaskBox;
	GameObject performTaskBox;
	GameObject rankListBox;
	GameObject rewardShowBox;

	GameObject activityEndBox;
	GameObject cancelTipsBox;

	public static LeagueCompetitionWin Instance;

	/// <summary>
	/// Caches every panel and button by hierarchy path and wires the click handlers; each path must
	/// exist under this transform, or the lookup chain throws here.
	/// </summary>
	public override void Awake(){
		base.Awake ();

		Instance = this;

		taskBt = transform.Find ("taskBt").GetComponent<UIButton> ();
		rankBt = transform.Find ("rankBt").GetComponent<UIButton> ();
		rewardBt = transform.Find ("rewardBt").GetComponent<UIButton> ();

		mainBox = transform.Find ("mainBox").gameObject;
		taskListBox = transform.Find ("taskListBox").gameObject;
		taskList = taskListBox.transform.Find ("taskListGridBox/taskList").GetComponent<UIGrid> ();
		getRewardBox = transform.Find ("getRewardBox").gameObject;
		recieveTaskBox = transform.Find ("recieveTaskBox").gameObject;
		performTaskBox = transform.Find ("performTaskBox").gameObject;
		rankListBox = transform.Find ("rankListBox").gameObject;
		activityEndBox = transform.Find ("activityEndBox").gameObject;
		cancelTipsBox = transform.Find ("cancelTipsBox").gameObject;
		rewardShowBox = transform.Find ("rewardShowBox").gameObject;

		UIEventListener.Get (recieveTaskBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		// All three tab buttons share one handler, which tells them apart by comparing the clicked
		// button with the cached fields.
		UIEventListener.Get (taskBt.gameObject).onClick = showBox;
		UIEventListener.Get (rankBt.gameObject).onClick = showBox;
		UIEventListener.Get (rewardBt.gameObject).onClick = showBox;


		UIEventListener.Get (mainBox.transform.Find ("leagueIntegralBox/rewardBt").gameObject).onClick = showRewardBox;
		UIEventListener.Get (getRewardBox.transform.Find("getRewardBt").gameObject).onClick = sendGetRewardGoods;
		UIEventListener.Get (recieveTaskBox.transform.Find("recieveBt").gameObject).onClick = sendRecieveTask;
		UIEventListener.Get (performTaskBox.transform.Find("giveUpBt").gameObject).onClick = sendGiveUpTask;
		UIEventListener.Get (performTaskBox.transform.Find("receiveBt").gameObject).onClick = sendRewardScore;
	}

	public override void Start(){
		base.Start ();
		initData ();
	}

	/// <summary>
	/// Hides every overlay panel so that only replies can show them, marks the task tab as selected
	/// and asks for the task list.
	/// </summary>
	void initData(){
		taskListBox.gameObject.SetActive (false);
		getRewardBox.gameObject.SetActive (false);
		recieveTaskBox.gameObject.SetActive (false);
		performTaskBox.gameObject.SetActive (false);
		rankListBox.gameObject.SetActive (false);
		activityEndBox.gameObject.SetActive (false);
		cancelTipsBox.gameObject.SetActive (false);
		rewardShowBox.gameObject.SetActive (false);

		taskBt.normalSprite = "TypeBt1_1";
		Net.send (16200);
	}

	public void refreshData(){
		
	}

	private void showBox(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		showBox (go.GetComponent<UIButton> ());
	}
	/// <summary>
	/// Highlights only the chosen tab, hides every overlay and requests that tab's data; the panel
	/// appears later, when the reply handler turns it on again.
	/// </summary>
	private void showBox(UIButton __bt){
		taskBt.normalSprite = __bt == taskBt ? "TypeBt1_1" : "TypeBt1_0";
		rankBt.normalSprite = __bt == rankBt ? "TypeBt1_1" : "TypeBt1_0";
		rewardBt.normalSprite = __bt == rewardBt ? "TypeBt1_1" : "TypeBt1_0";

		taskListBox.gameObject.SetActive (false);
		getRewardBox.gameObject.SetActive (false);
		recieveTaskBox.gameObject.SetActive (false);
		performTaskBox.gameObject.SetActive (false);
		rankListBox.gameObject.SetActive (false);
		activityEndBox.gameObject.SetActive (false);
		cancelTipsBox.gameObject.SetActive (false);
		rewardShowBox.gameObject.SetActive (false);

		if (__bt == taskBt) {
			Net.send (16200);
		} else if (__bt == rankBt) {
			Net.send (16209);
		} else if (__bt == rewardBt) {
			Net.send (16201);
		}
	}

	/// <summary>
	/// The reward button on the main panel reuses the reward-tab path, so it behaves exactly like
	/// clicking rewardBt.
	/// </summary>
	private void showRewardBox(GameObject go){
		showBox (rewardBt);
	}
	private void sendGetRewardGoods(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		Net.send (16204);
	}
	private void sendRecieveTask(GameObject go){
		// _nowChooseTaskItem is set only by showTaskInfo, so the receive button does nothing until
		// a task has been picked from the list.
		if (_nowChooseTaskItem == null) {
			return;
		}
		SoundAction.PlayUISound ("buttonAll");
		send_receive_guild_task vo = new send_receive_guild_task ();
		vo.task_id = _nowChooseTaskItem.dataVo.task_id;
		Net.send (16202, vo);
		// The detail popup closes at once, and the task list is refreshed when the 16205 reply
		// arrives.
		recieveTaskBox.gameObject.SetActive (false);
	}
	private void sendGiveUpTask(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		send_cancel_guild_task vo = new send_cancel_guild_task ();
		vo.task_id = _nowTaskItem.dataVo.task_id;
		Net.send (16207, vo);
	}
	/// <summary>
	/// Called by the claim button and also with null by the task countdown. Clearing _nowTaskItem
	/// makes a second call return early, so the request is sent once per accepted task.
	/// </summary>
	private void sendRewardScore(GameObject go){
		if (_nowTaskItem == null) {
			return;
		}
		SoundAction.PlayUISound ("buttonAll");
		send_receive_guild_task vo = new send_receive_guild_task ();
		vo.task_id = _nowTaskItem.dataVo.task_id;
		Net.send (16203, vo);
		_nowTaskItem = null;
	}

	/// <summary>
	/// Decodes the payload by its message number, then dispatches it. Unhandled numbers go to
	/// IncClass.getResult. Any handler exception is logged and reported with this object's name, so
	/// one bad reply does not stop the window. Decoding runs before the try.
	/// </summary>
	public void requestData(ServerData e){
		ushort headData = (ushort)e.HeadData;
		object obj = Net.recv (headData,e._data);
		try{
			switch(headData)
			{
			case 16200:
				getLeagueTaskList(obj);
				break;
			case 16201:
				getLeagueTaskRewardList(obj);
				break;
			case 16205:
				recevieTaskBack(obj);
				break;
			case 16206:
				refreshTaskList(obj);
				break;
			case 16207:
				cancelTaskBack(obj);
				break;
			case 16209:
				getRankList(obj);
				break;
			case 16210:
				getAllowGetRewardList(obj);
				break;
			default:
				IncClass.getResult(obj);
				break;
			}
		}
		catch(System.Exception ex)
		{
			Debug.Log (ex.StackTrace);
			BuglyAgent.ReportException (ex,name);
		}
	}

	void recevieTaskBack(object obj){
		Net.send (16200);
	}

	/// <summary>
	/// Rebuilds the rank grid from scratch. DestroyImmediate removes each child at once, so the
	/// childCount loop ends; a deferred Destroy would leave childCount unchanged and never finish.
	/// </summary>
	void getRankList(object obj){
		rankListBox.gameObject.SetActive (true);
		UIGrid grid = rankListBox.transform.Find ("rankListGridBox/rankList").GetComponent<UIGrid> ();
		while (grid.transform.childCount > 0) {
			DestroyImmediate (grid.transform.GetChild (0).gameObject);
		}
		GameObject itemPref = LoadRes.loadRes ("ItemLeagueCompetitionWinRankList");
		recv_get_user_score_list vo = (recv_get_user_score_list)obj;
		for (int i = 0; i < vo.score_list.Count; i++) {
			proto_guild_task_user_score_info info = vo.score_list [i];
			ItemLeagueCompetitionWinRankList item = NGUITools.AddChild (grid.gameObject, itemPref).AddComponent<ItemLeagueCompetitionWinRankList> ();
			item.initData (info);
		}
		grid.repositionNow = true;
	}

	/// <summary>
	/// The give-up panel closes only when getBackResult accepts the server's result code.
	/// </summary>
	void cancelTaskBack(object obj){
		recv_cancel_guild_task vo = (recv_cancel_guild_task)obj;
		if (IncClass.getBackResult (vo.result)) {
			performTaskBox.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Applies the main task-list reply: it sets the four countdowns, shows or hides the main,
	/// ended and cooldown panels, fills the score bars and rebuilds the task grid. If a task is
	/// accepted, it switches to the perform-task panel.
	/// </summary>
	void getLeagueTaskList(object obj){
		const bool T = true;
		recv_get_user_guild_task_list vo = (recv_get_user_guild_task_list)obj;
		// Seconds until the activity ends. The value is forced to 0 while the start time is still
		// ahead, so the end countdown does not run before the start.
		_nowTimeNum = vo.end_time - Common.userVo.system_time;
		if (vo.begin_time >= Common.userVo.system_time) {
			_nowTimeNum = 0;
		}
		_nowCoolTimeNum = vo.cool_time;
		_nextTimeNum = vo.begin_time - Common.userVo.system_time;
		_nextNeedTimeNum = vo.next_need_time;

		cancelTipsBox.gameObject.SetActive (_nowCoolTimeNum > 0);
		// Each timer is cancelled before it is restarted, so repeated replies never stack several
		// repeating invokes on the same method.
		CancelInvoke ("coolTimer");
		if (_nowCoolTimeNum > 0) {
			InvokeRepeating ("coolTimer", 0, 1);
		} else {
			cancelTipsBox.transform.Find ("timeLab").GetComponent<UILabel> ().text = "--:--:--";
		}

		taskListBox.gameObject.SetActive (vo.task_list.Count > 0);
		CancelInvoke ("nowTimer");
		if (_nowTimeNum > 0) {
			InvokeRepeating ("nowTimer", 0, 1);
		} else {
			mainBox.transform.Find ("infoBox/overTimeLab").GetComponent<UILabel> ().text = "--:--:--";
		}

		CancelInvoke ("nextTimer");
		// _nextTimeNum > 0 means the start time is still in the future: the waiting panel with its
		// own countdown replaces the main panel.
		mainBox.gameObject.SetActive (_nextTimeNum <= 0);
		activityEndBox.gameObject.SetActive (_nextTimeNum > 0);
		if (_nextTimeNum > 0) {
			InvokeRepeating ("nextTimer", 0, 1);
		} else {
			activityEndBox.transform.Find ("timeLab").GetComponent<UILabel> ().text = "--:--:--";
			activityEndBox.transform.Find ("timeBarImg").GetComponent<UISprite> ().fillAmount = 0;
		}
		mainBox.transform.Find ("infoBox/myIntegralNumLab").GetComponent<UILabel> ().text = vo.my_score + "/" + vo.my_max_score;
		mainBox.transform.Find ("infoBox/myIntegralBarImg").GetComponent<UISprite> ().fillAmount = (float)vo.my_score / vo.my_max_score;
		mainBox.transform.Find ("leagueIntegralBox/leagueNameLab").GetComponent<UILabel> ().text = Common.userVo.league_name;
		mainBox.transform.Find ("leagueIntegralBox/leagueIntegralBarImg").GetComponent<UISprite> ().fillAmount = (float)vo.guild_score / vo.guild_max_score;
		mainBox.transform.Find ("leagueIntegralBox/integralNumLab").GetComponent<UILabel> ().text = vo.guild_score + "/" + vo.guild_max_score;
		// A local lookup of the reward button inside leagueIntegralBox; it is not the rewardBt tab
		// field.
		UIButton rewardBt = mainBox.transform.Find ("leagueIntegralBox/rewardBt").GetComponent<UIButton> ();
		// Reward tier from league score in steps of 1000. For example, 2500 gives type 2, so the
		// button is enabled with sprite BoxIcon2; 800 gives 0, so the button is disabled and its
		// sprite is clamped to BoxIcon1.
		int type = vo.guild_score / 1000;
		rewardBt.isEnabled = type > 1;
		if (type < 1) {
			type = 1;
		}
		rewardBt.normalSprite = "BoxIcon" + type;


		bool isGet = false;
		while (taskList.transform.childCount > 0) {
			DestroyImmediate (taskList.transform.GetChild (0).gameObject);
		}
		GameObject itemPref = LoadRes.loadRes ("ItemLeagueCompetitionWinTaskList");
		// If several tasks report is_accept, the last one in list order becomes _nowTaskItem.
		for (int i = 0; i < vo.task_list.Count; i++) {
			proto_task_info item = vo.task_list [i];
			ItemLeagueCompetitionWinTaskList itemObj = NGUITools.AddChild (taskList.gameObject, itemPref).AddComponent<ItemLeagueCompetitionWinTaskList> ();
			itemObj.initData (item);
			if (item.is_accept) {
				isGet = item.is_accept;
				_nowTaskItem = itemObj;
			}
		}
		taskList.repositionNow = true;

		// An accepted task replaces the task list with the perform panel. Give-up shows while the
		// task is unfinished, and claim shows once it is finished.
		performTaskBox.gameObject.SetActive (isGet == T);
		if (isGet) {
			taskListBox.gameObject.SetActive (false);
		}
		if(isGet && _nowTaskItem != null){
			performTaskBox.transform.Find ("giveUpBt").gameObject.SetActive (!_nowTaskItem.dataVo.is_finish);
			performTaskBox.transform.Find ("receiveBt").gameObject.SetActive (_nowTaskItem.dataVo.is_finish == true);
			performTaskBox.transform.Find ("taskBox/taskBg").GetComponent<UISprite> ().spriteName = _nowTaskItem.taskConfigVo.TaskBg;
			performTaskBox.transform.Find ("taskBox/integralNumLab").GetComponent<UILabel> ().text = _nowTaskItem.dataVo.active_num.ToString ();
			performTaskBox.transform.Find ("taskBox/titleLab").GetComponent<UILabel> ().text = _nowTaskItem.taskConfigVo.StrTitle;
			performTaskBox.transform.Find ("taskInfoLab").GetComponent<UILabel> ().text = _nowTaskItem.dataVo.is_accept ? IncClass.getTaskTitle(_nowTaskItem.dataVo,_nowTaskItem.taskConfigVo) : _nowTaskItem.taskConfigVo.StrDescription;
			performTaskBox.transform.Find ("taskProgressLab").GetComponent<UILabel> ().text = _nowTaskItem.dataVo.now_num + "/" + _nowTaskItem.dataVo.need_num;
			CancelInvoke ("taskTimer");
			// A task with no time left is claimed at once instead of starting a countdown.
			if (_nowTaskItem.dataVo.last_time > 0) {
				InvokeRepeating ("taskTimer", 0, 1);
			} else {
				sendRewardScore (null);
			}
		}
	}

	/// <summary>
	/// Replaces only the tasks not yet accepted and keeps the accepted ones. Destroy is deferred to
	/// the end of the frame, so childCount and the child indices stay stable while the loop walks
	/// them; DestroyImmediate here would shift the indices and skip children.
	/// </summary>
	void refreshTaskList(object obj){
		recv_ref_user_guild_task_list vo = (recv_ref_user_guild_task_list)obj;
		for (int j = 0; j < taskList.transform.childCount; j++) {
			ItemLeagueCompetitionWinTaskList taskObj = taskList.transform.GetChild (j).GetComponent<ItemLeagueCompetitionWinTaskList> ();
			if (taskObj.dataVo.is_accept) {
				continue;
			}
			Destroy (taskObj.gameObject);
		}
		GameObject itemPref = LoadRes.loadRes ("ItemLeagueCompetitionWinTaskList");
		for (int i = 0; i < vo.task_info_list.Count; i++) {
			proto_task_info item = vo.task_info_list [i];
			ItemLeagueCompetitionWinTaskList obj1 = NGUITools.AddChild (taskList.gameObject, itemPref).AddComponent<ItemLeagueCompetitionWinTaskList> ();
			obj1.initData (item);
		}
		taskList.repositionNow = true;
	}

	/// <summary>
	/// Re-enables the claim button each time the goods list arrives, then rebuilds the grid with
	/// the shared goods prefab.
	/// </summary>
	void getAllowGetRewardList(object obj){
		getRewardBox.gameObject.SetActive (true);
		UIGrid grid = getRewardBox.transform.Find ("goodsList").GetComponent<UIGrid> ();
		getRewardBox.transform.Find ("getRewardBt").GetComponent<UIButton> ().isEnabled = true;
		while (grid.transform.childCount > 0) {
			DestroyImmediate (grid.transform.GetChild (0).gameObject);
		}
		recv_get_guild_task_end_goods_list vo = (recv_get_guild_task_end_goods_list)obj;
		for (int i = 0; i < vo.goods_list.Count; i++) {
			proto_goods_info info = vo.goods_list [i];
			ItemGoods item = NGUITools.AddChild (grid.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods> ();
			item.initData (info);
		}
		grid.repositionNow = true;
	}

	void getLeagueTaskRewardList(object obj){
		rewardShowBox.gameObject.SetActive (true);
		UIGrid grid = rewardShowBox.transform.Find ("rewardShowListGridBox/rewardShowList").GetComponent<UIGrid> ();
		while (grid.transform.childCount > 0) {
			DestroyImmediate (grid.transform.GetChild (0).gameObject);
		}
		GameObject itemPref = LoadRes.loadRes ("ItemLeagueCompetitionWinRewardList");
		recv_get_guild_task_reward vo = (recv_get_guild_task_reward)obj;
		// Sorted ascending by need_score; _position is 1-based, so the lowest threshold is 1.
		vo.reward_list = vo.reward_list.OrderBy (n=>n.need_score).ToList();
		for (int i = 0; i < vo.reward_list.Count; i++) {
			ItemLeagueCompetitionWinRewardList item = NGUITools.AddChild (grid.gameObject, itemPref).AddComponent<ItemLeagueCompetitionWinRewardList> ();
			item._nowGuildScore = vo.guild_score;
			item._position = i + 1;
			item.initData (vo.reward_list [i]);
		}
		grid.repositionNow = true;
	}

	/// <summary>
	/// The post-decrement compares the old value and then shows the new one. Starting at 3, the
	/// label shows 2, 1 and 0; the next tick sees 0, stops and asks for fresh data.
	/// </summary>
	void nowTimer(){
		if (_nowTimeNum-- > 0) {
			mainBox.transform.Find ("infoBox/overTimeLab").GetComponent<UILabel> ().text = IncClass.secondToTime (_nowTimeNum);
		} else {
			CancelInvoke ("nowTimer");
			Net.send (16200);
		}
	}
	void coolTimer(){
		if (_nowCoolTimeNum-- > 0) {
			cancelTipsBox.transform.Find ("timeLab").GetComponent<UILabel> ().text = IncClass.secondToTime (_nowCoolTimeNum);
		} else {
			CancelInvoke ("coolTimer");
			Net.send (16200);
		} 
	}
	/// <summary>
	/// The bar fills as the wait elapses. With need 100 and 40 seconds left, it shows (100-40)/100
	/// = 0.6.
	/// </summary>
	void nextTimer(){
		if (_nextTimeNum-- > 0) {
			activityEndBox.transform.Find ("timeLab").GetComponent<UILabel> ().text = IncClass.secondToTime (_nextTimeNum);
			activityEndBox.transform.Find ("timeBarImg").GetComponent<UISprite> ().fillAmount = (float)(_nextNeedTimeNum - _nextTimeNum) / _nextNeedTimeNum;
		} else {
			CancelInvoke ("nextTimer");
			Net.send (16200);
		}
	}
	void taskTimer(){
		// The Unity object check is false once the item is null or destroyed; the countdown then
		// ends and the task is claimed, and sendRewardScore returns early if there is no item.
		if (_nowTaskItem && _nowTaskItem.dataVo.last_time-- > 0) {
			performTaskBox.transform.Find ("missionTimeLab").GetComponent<UILabel> ().text = IncClass.secondToTime (_nowTaskItem.dataVo.last_time);
		} else {
			CancelInvoke ("taskTimer");
			sendRewardScore (null);
		}
	}

	/// <summary>
	/// These countdowns are in seconds and are set from server times in getLeagueTaskList; each
	/// decreases by one per timer tick.
	/// </summary>
	int _nowTimeNum = 0;
	int _nowCoolTimeNum = 0;
	int _nextTimeNum = 0;
	int _nextNeedTimeNum = 0;
	/// <summary>
	/// _nowTaskItem is the accepted task shown in the perform panel. _nowChooseTaskItem is the task
	/// last opened in the receive popup.
	/// </summary>
	ItemLeagueCompetitionWinTaskList _nowTaskItem;
	ItemLeagueCompetitionWinTaskList _nowChooseTaskItem;
	/// <summary>
	/// Opens the receive popup for a list item and remembers it for the receive button. Progress
	/// always starts at 0, and an unaccepted task adds its title in yellow NGUI colour markup under
	/// the description.
	/// </summary>
	public void showTaskInfo(ItemLeagueCompetitionWinTaskList __item){
		_nowChooseTaskItem = __item;
		recieveTaskBox.gameObject.SetActive (true);
		recieveTaskBox.transform.Find ("taskBox/taskBg").GetComponent<UISprite> ().spriteName = __item.taskConfigVo.TaskBg;
		recieveTaskBox.transform.Find ("taskBox/integralNumLab").GetComponent<UILabel> ().text = __item.dataVo.active_num.ToString ();
		recieveTaskBox.transform.Find ("taskBox/titleLab").GetComponent<UILabel> ().text = __item.taskConfigVo.StrTitle;
		recieveTaskBox.transform.Find ("taskInfoLab").GetComponent<UILabel> ().text = __item.dataVo.is_accept ? IncClass.getTaskTitle(__item.dataVo,__item.taskConfigVo) : __item.taskConfigVo.StrDescription+"\n\n[FFFF00]("+IncClass.getTaskTitle(__item.dataVo,__item.taskConfigVo)+ ")[-]";
		recieveTaskBox.transform.Find ("taskProgressLab").GetComponent<UILabel> ().text = "0/" + __item.dataVo.need_num;
		recieveTaskBox.transform.Find ("missionTimeLab").GetComponent<UILabel> ().text = IncClass.secondToTime (__item.dataVo.last_time);
	}

	/// <summary>
	/// Sends 16208 and clears the static and global window references so that nothing still points
	/// at the destroyed window.
	/// </summary>
	public override void OnDestroy(){
		Net.send (16208);
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}
}
