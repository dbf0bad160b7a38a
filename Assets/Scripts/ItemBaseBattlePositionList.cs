/*
 * A map cell for one base-battle fort. initData copies a fort proto into public fields, sets
 * _state to 0, 1 or 2, picks sprites, and starts a one-second countdown while the window is open.
 * timer counts down the open time first, then the enter time, and stops itself when both reach
 * zero. A click uses _state, _isHaveMe and league ownership to choose what to do: confirm entering
 * the battle, send a user-list request, show the enemy box, open the war window or show a tip.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemBaseBattlePositionList : UIButton {
	public int _id;
	public long _leagueId;
	public int _state; //0没开战未超过3次，1开战时，2出主舰开始战斗
	public string _picFirstName;
	public long _battleId;
	public int _openLastTime;
	public int _enterLastTime;
	public int _leagueGameMoney;
	public List<int> _needIdArr;
	public List<long> _userIdArr;

	/// <summary>
	/// This is true when an enter countdown was running at initData, and timer re-enables the
	/// button only in that case.
	/// </summary>
	private bool _isBoss;
	private UILabel battleTime;
	private UISprite leagueImg;
	private UIButton bt;
	private UISprite battleTipImg;
	private UISprite startTipImg;
	private GameObject battleEffect;
	public List<proto_rig_num_info> _rigList = new List<proto_rig_num_info>();
	public List<proto_goods_info> _goodsList = new List<proto_goods_info>();
	public bool _isHaveMe = false;

	void Awake () 
	{
		battleTime = transform.Find("battleTime").GetComponent<UILabel>();
		leagueImg = transform.Find("leagueImg").GetComponent<UISprite>();
		battleTipImg = transform.Find("battleTipImg").GetComponent<UISprite>();
		startTipImg = transform.Find("startTipImg").GetComponent<UISprite>();
		bt = transform.GetComponent<UIButton>();
	}

	void Start () 
	{
		UIEventListener.Get(this.gameObject).onClick = showInfo;
	}

	public void initData(proto_battle_fort_info __pVo)
	{
		_id = __pVo.id;
		_leagueId = __pVo.guild_id;
		_picFirstName = __pVo.pic;
		_needIdArr = __pVo.list_front_id;
		_battleId = __pVo.battle_id;
		_openLastTime = __pVo.open_last_time;
		_enterLastTime = __pVo.enter_last_time;
		_leagueGameMoney = __pVo.league_money;
		_rigList = __pVo.rig_list;
		_goodsList = __pVo.goods_list;
		_userIdArr = __pVo.user_id_list;
		_isBoss = _enterLastTime > 0 ? true : false;

		leagueImg.spriteName = "league" + __pVo.guild_icon_id;
		battleTipImg.gameObject.SetActive(false);
		startTipImg.gameObject.SetActive(false);

		// The countdown starts only while the window is open and some time remains. The IsInvoking
		// check keeps repeated initData calls from stacking timers.
		if (BaseBattleWin.Instance._isOpen && (_openLastTime > 0 || _enterLastTime > 0)) {
			battleTime.gameObject.SetActive(true);
			if (!IsInvoking("timer")) {
				InvokeRepeating("timer", 0f, 1f);
			}
		} else {
			battleTime.gameObject.SetActive(false);	
		}

		// A positive open time gives state 1. Otherwise a zero enter time gives 0. A positive
		// enter time with no open time leaves the previous state. A nonzero battle id then
		// overrides all of these with 2.
		if (_openLastTime > 0) {
			_state = 1;
			startTipImg.gameObject.SetActive(true);
			startTipImg.spriteName = __pVo.guild_id == Common.userVo.league_id ? "DeclareWar2" : "DeclareWar1";
		} else if (_enterLastTime == 0) {
			_state = 0;
		}

		if (_battleId > 0) {
			_state = 2;
		}

		if (_leagueId == 0) {
			leagueImg.gameObject.SetActive(false);
		} else {
			leagueImg.gameObject.SetActive(true);
		}

		// The button sprite is the picture prefix plus 0 (no league), 1 (the user's league) or 2
		// (another league). For example, prefix "base" owned by the user's league gives "base1".
		int __btState = 0;
		if (_leagueId == 0) {
			__btState = 0;
		} else if (_leagueId == Common.userVo.league_id) {
			__btState = 1;
		} else {
			__btState = 2;
		}

		bt.normalSprite = _picFirstName + __btState;

		// The battle effect child is created at most once while a battle id exists, and destroyed
		// when it no longer does.
		if (_battleId > 0) {
			if (battleEffect == null) {
				GameObject __battleEffect = LoadRes.loadRes("BattleEffect");
				battleEffect = NGUITools.AddChild(this.gameObject, __battleEffect);
			}
		} else {
			if (battleEffect != null) {
				Destroy(battleEffect.gameObject);
			}
		}

		// This checks whether the current user id is in the fort's user list. A null list leaves
		// the flag false.
		_isHaveMe = false;
		if (_userIdArr != null) {
			for (int i = 0; i < _userIdArr.Count; i++) {
				long __userId = _userIdArr [i];
				if (__userId == Common.userId) {
					_isHaveMe = true;
					break;
				}
			}
		}

		if (_isHaveMe) {
			battleTipImg.gameObject.SetActive(true);
		}
	}

	private void timer()
	{
		if (_openLastTime > 0 || _enterLastTime > 0) {
			
			// Only one countdown ticks per call, and the open time goes first.
			if (_openLastTime > 0) {
				_openLastTime--;
				battleTime.text = IncClass.secondToTime2(_openLastTime);
			} else if (_enterLastTime > 0) {
				_enterLastTime--;
				battleTime.text = IncClass.secondToTime2(_enterLastTime);
			}
		} else {
			this.CancelInvoke("timer");
			if (_isBoss) {
				isEnabled = true;
			}
			battleTime.gameObject.SetActive(false);
		}
	}

	private void showInfo(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");

		// The empty catch swallows any exception in this block, so the click then does nothing
		// further.
		try {
		BaseBattleWin.Instance.nowBaseItem = this;

		if (_state == 2) {//开战状态
			if (_isHaveMe) {
				// When a battle is running and the user is in it, a confirmation is shown, and
				// goBattle runs on accept.
				IncClass.confirmWin(IncClass.Inter(756), goBattle, null);
			} else {
				send_battle_fort_lib_get_user_list __sendData = new send_battle_fort_lib_get_user_list();
				__sendData.battle_fort_id = _id;
				__sendData.is_index = Common.isIndex;
				Net.send (15202, __sendData);
			}
		} else if (_state == 0) { //未开战
				if (_isHaveMe) {
					send_battle_fort_lib_get_user_list __sendData = new send_battle_fort_lib_get_user_list();
					__sendData.battle_fort_id = _id;
					__sendData.is_index = Common.isIndex;
					Net.send (15202, __sendData);
				} else {
					if (_leagueId == 0) {//进入基地前排阵型信息
						BaseBattleWin.Instance.showEnemyBox(this);
					} else if (_leagueId != Common.userVo.league_id) {//宣战
						BaseBattleWin.Instance.openWarWin(null);
					} else {//我军基地
						IncClass.tipTextWin(757);
					}
				}
		} else if (_state == 1) {//可以进入联盟基地
			send_battle_fort_lib_get_user_list __sendData = new send_battle_fort_lib_get_user_list();
			__sendData.battle_fort_id = _id;
			__sendData.is_index = Common.isIndex;
			Net.send (15202, __sendData);
		}
		}catch{}
	}

	/// <summary>
	/// This stores the battle id and sets battle type 1 before loading the Battle scene.
	/// ItemBattleHeroHead.initData shows skill buttons only for type 1.
	/// </summary>
	private void goBattle(object obj)
	{
		Common.battleId = this._battleId;
		Common.openBattleType = 1;
		Main.Instance.openScene("Battle");
	}

	/// <summary>
	/// The argument is not read. The button is disabled while enter time remains, and timer
	/// re-enables it for boss forts once the countdown ends.
	/// </summary>
	public void isShowState(bool __isShow)
	{
		if (_enterLastTime > 0) {
			isEnabled = false;
		}
	}

	public void clearData()
	{
		battleTipImg.gameObject.SetActive(false);
		startTipImg.gameObject.SetActive(false);
		battleTime.gameObject.SetActive(false);
		leagueImg.gameObject.SetActive(false);
		isEnabled = false;
	}
}
