/*
 * Displays one occupied slot of a resource mine. Public fields are set from outside, and initData
 * pushes them into the child widgets that Awake looks up, so Awake must run first. For the
 * player's own slot, initData works out the resources collected so far from the elapsed time and
 * starts a once-a-second accrual loop that clearData stops. Clicking the hero image toggles a
 * popup whose buttons depend on ownership and _state. Attack copies the current map item into
 * Common battle fields and opens the war window; recall hides the slot, sends a return request and
 * refreshes resource counts a second later.
 */
using UnityEngine;
using System;

public class ItemMineTeamList : MonoBehaviour
{
	public bool _isMine;
	public long _missionId;
	public int _position;
	public long _userId;
	public string _userName;
	public string _leagueName;
	public int _heroLv;
	public string _heroPic;
	public string _beginTime;
	public bool _isBattle;
	public int _state;
	public int _maxPickNum;
	/// <summary>
	/// Resources gained per second: initData multiplies it by elapsed seconds, and outputRes adds
	/// it once per tick.
	/// </summary>
	public float _resSpeed;

	private UILabel userName;
	private UILabel leagueName;
	private UILabel heroLv;
	private UIButton heroImg;
	private UISprite mineImg;
	private UILabel pickNum;
	private UILabel battleLabel;
	private GameObject effImg;
	private GameObject actBox;
	private UIButton atkBt;
	private UIButton infoBt;
	private UIButton backBt;
	public UIButton pickBt;
	/// <summary>
	/// Running collected amount. initData sets it from elapsed time with no cap; outputRes then
	/// caps it at _maxPickNum.
	/// </summary>
	private float _nowRes;



	/// <summary>
	/// Transform.Find returns null for a missing child, so each child name must exist in the prefab
	/// or the chained GetComponent throws.
	/// </summary>
	void Awake ()
	{
		userName = transform.Find ("userName").GetComponent<UILabel> ();
		leagueName = transform.Find ("leagueName").GetComponent<UILabel> ();
		heroLv = transform.Find ("heroLv").GetComponent<UILabel> ();
		heroImg = transform.Find ("heroImg").GetComponent<UIButton> ();
		mineImg = transform.Find ("mineImg").GetComponent<UISprite> ();
		pickNum = transform.Find ("pickNum").GetComponent<UILabel> ();
		battleLabel = transform.Find ("battleLabel").GetComponent<UILabel> ();
		effImg = transform.Find ("effImg").gameObject;

		actBox = transform.Find ("actBox").gameObject;
		atkBt = actBox.transform.Find ("atkBt").GetComponent<UIButton> ();
		infoBt = actBox.transform.Find ("infoBt").GetComponent<UIButton> ();
		backBt = actBox.transform.Find ("backBt").GetComponent<UIButton> ();
	}
	
	void Start ()
	{
		UIEventListener.Get (heroImg.gameObject).onClick = showActBox;

		UIEventListener.Get (atkBt.gameObject).onClick = doAttack;
		UIEventListener.Get (infoBt.gameObject).onClick = doView;
		UIEventListener.Get (backBt.gameObject).onClick = doBack;
	}

	public void initData ()
	{
		_nowRes = 0;
		userName.text = _userName;
		leagueName.text = _leagueName;
		heroImg.normalSprite = _heroPic;
		heroLv.text = "Lv." + _heroLv;
		pickNum.text = _nowRes + "/" + _maxPickNum;
		// _state indexes the '|'-separated localized text, so it must be below the number of
		// entries or the indexer throws.
		battleLabel.text = IncClass.Inter (488).Split ('|') [_state];
		effImg.SetActive (_isMine);


		// Any non-zero state shows the state label and hides pickBt. State 0 shows the label only
		// on the player's own slot, with a different text.
		if (_state > 0) {
			battleLabel.gameObject.SetActive (true);
			pickBt.gameObject.SetActive (false);
		} else {
			if (_isMine) {
				battleLabel.text = IncClass.Inter (344).Split ('|') [6];
			}
			battleLabel.gameObject.SetActive (_isMine);
		}


		if (Common.nowMapItem._sortId == 4) {//太阳
			mineImg.spriteName = "ResourcesIcon3";
		} else if (Common.nowMapItem._sortId == 5) {//风暴
			mineImg.spriteName = "ResourcesIcon4";
		}


		if (_isMine) {//按时间计算出目前收取掉了多少资源
			// _beginTime must be a string Convert.ToDateTime can parse. Example: speed 0.5 and 120
			// seconds elapsed give _nowRes 60, shown as "60/max".
			TimeSpan v = Common.systemTime - Convert.ToDateTime (_beginTime);
			float intervalTime = (float)v.TotalSeconds;
			if (intervalTime > 0) {
				_nowRes = _resSpeed * intervalTime;
				pickNum.text = ((int)_nowRes).ToString () + "/" + _maxPickNum;
			}
			// The guard stops a second repeating invoke from stacking when initData runs again. A
			// delay of 0 makes the first tick run at once.
			if (!IsInvoking ("outputRes")) {
				InvokeRepeating ("outputRes", 0, 1);
			}
		}
	}

	/// <summary>
	/// Runs once a second. While _nowRes is below _maxPickNum, it adds a tick and caps at
	/// _maxPickNum; otherwise it asks the server for fresh mine info every tick.
	/// </summary>
	void outputRes ()
	{
		if (_nowRes < _maxPickNum) {
			_nowRes += _resSpeed;
			// Example: speed 3, max 10 and _nowRes 9 give 12, which is capped to 10 and shown as
			// "10/10".
			if (_nowRes > _maxPickNum) {
				_nowRes = _maxPickNum;
			}
			pickNum.text = ((int)_nowRes).ToString () + "/" + _maxPickNum;
		} else {
			send_map_res_data_get_mine_info temp = new send_map_res_data_get_mine_info ();
			temp.map_id = Common.nowMapItem._id;
			Net.send (13200, temp);
		}
	}

	void showActBox (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		// A second click on the same slot closes its popup instead of reopening it.
		if (actBox.activeInHierarchy) {
			hideAtcBox ();
			return;
		}
		// Any other open popup is closed first. The shared clickBox turned on here is turned off
		// again by hideAtcBox.
		MineWin.Instance.hideAllAct ();
		MineWin.Instance.clickBox.gameObject.SetActive (true);
		actBox.gameObject.SetActive (true);

		if (_userId == Common.userId) {
			atkBt.gameObject.SetActive (false);
			backBt.gameObject.SetActive (true);
			infoBt.gameObject.SetActive (true);
		} else {
			atkBt.gameObject.SetActive (true);
			backBt.gameObject.SetActive (false);
			infoBt.gameObject.SetActive (true);
		}

		// These state checks run after the ownership branch and override it. State 3 hides all
		// three buttons and shows a tip instead.
		if (_state == 1) {//实力不足
			atkBt.gameObject.SetActive (false);
			backBt.gameObject.SetActive (false);
			infoBt.gameObject.SetActive (true);
		} else if (_state == 2) {//实力高监视
			atkBt.gameObject.SetActive (true);
			backBt.gameObject.SetActive (false);
			infoBt.gameObject.SetActive (true);
		} else if (_state == 3) {//保护状态
			atkBt.gameObject.SetActive (false);
			backBt.gameObject.SetActive (false);
			infoBt.gameObject.SetActive (false);
			IncClass.tipTextWin (487);
		}
	}

	/// <summary>
	/// _state is checked before _isBattle. State 2 opens the war window only through the confirm
	/// callback; a direct open needs a state other than 1–3 and _isBattle false.
	/// </summary>
	void doAttack (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		hideAtcBox ();

		if (_state == 1) {//实力不足
			IncClass.tipTextWin (489);
			return;
		} else if (_state == 2) {//实力高监视
			IncClass.confirmWin (IncClass.Inter (486), openWarWin, null);
			return;
		} else if (_isBattle || _state == 3) {//保护状态
			IncClass.tipTextWin (487);
			return;
		}
		openWarWin (null);
	}

	/// <summary>
	/// The object parameter lets this method serve as the confirmWin callback; doAttack also calls
	/// it with null. Apart from _position, the target comes from Common.nowMapItem, not from this
	/// slot.
	/// </summary>
	void openWarWin (object __obj)
	{
		Common.battleMinePosition = _position;
		Common.battleMapId = Common.nowMapItem._id;
		Common.battleMapSortId = Common.nowMapItem._sortId;
		// Map units are turned into grid cells by dividing by 200 and truncating; _mapX 1050 gives
		// 5.
		Common.battleMapX = (int)(Common.nowMapItem._mapX / 200f);
		Common.battleMapY = (int)(Common.nowMapItem._mapY / 200f);
		Common.battleTUserName = Common.nowMapItem._name;
		Common.battleTUserId = Common.nowMapItem._userId;
		Common.battleTLeagueId = Common.nowMapItem._leagendId;
		Common.battleAreaId = Common.mapAreaId;
		Main.Instance.OpenWindow ("WarWin");
	}

	void doView (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		hideAtcBox ();

		send_map_res_data_get_team_list temp = new send_map_res_data_get_team_list ();
		temp.mission_id = _missionId;
		Net.send (13202, temp);
	}

	void doBack (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		hideAtcBox ();
		// The slot is hidden and pickBt shown at once, without waiting for the server's answer to
		// 13201.
		actBox.gameObject.SetActive (false);
		gameObject.SetActive (false);
		pickBt.gameObject.SetActive (true);

		send_map_res_data_return_team temp = new send_map_res_data_return_team ();
		temp.mission_id = _missionId;
		Net.send (13201, temp);

		// One second later, timerRefresh asks for the map's resource counts.
		Invoke ("timerRefresh", 1);
	}

	void timerRefresh ()
	{
		// The Unity object truth test skips the request when nowMapItem is null or destroyed.
		if (Common.nowMapItem) {
			send_map_res_data_get_res_num temp = new send_map_res_data_get_res_num ();
			temp.map_id = Common.nowMapItem._id;
			Net.send (13206, temp);
		}
	}

	public void hideAtcBox ()
	{
		actBox.gameObject.SetActive (false);
		MineWin.Instance.clickBox.gameObject.SetActive (false);
	}



	/// <summary>
	/// Only the label and the loop are reset; _nowRes stays as it is until the next initData.
	/// </summary>
	public void clearData ()
	{
		pickNum.text = "0/0";
		CancelInvoke ("outputRes");
	}
}
