/*
 * A battle head slot for one team's hero ship. Callers fill the public fields and then call
 * initData, which draws the stars, HP and skill button. Tapping a filled head selects its team's
 * hero rig through the shared Battle.Instance. The skill button, or auto use once a second for the
 * local user, sends a skill request. A coroutine then animates the cooldown overlay. clearData
 * resets the slot for reuse.
 */
using UnityEngine;
using System.Collections;

public class ItemBattleHeroHead : MonoBehaviour {

	public long _userId;
	public string _heroPic;
	public string _rigPic;
	public int _heroRank;
	public int _rigRank;
	public int _nowHp;
	public int _maxHp;
	public int _nowMp;
	public int _maxMp;
	public int _teamId;
	public int _skillNum;
	public string _skillPic;
	/// <summary>
	/// These two share one unit. skillCoolTime subtracts 25 every 0.025 s, so 1000 units pass per
	/// second.
	/// </summary>
	public int _nowCoolTime;
	public int _coolTime;
	public int _skillId;
	private UISprite heroHpPro;
	public UIButton rigImg;
	private UISprite starImg;
	private UIButton skillBt;
	private UISprite coolImg;
	private UILabel skillNum;
	private GameObject chooseImg;
	private UISprite headBg;
	public Rig _rig;

	void Awake () 
	{
		heroHpPro = transform.Find ("hpPro").GetComponent<UISprite> ();
		rigImg = transform.Find ("rigImg").GetComponent<UIButton> ();
		skillBt = transform.Find ("skillBt").GetComponent<UIButton> ();
		coolImg = skillBt.transform.Find("coolImg").GetComponent<UISprite>();
		skillNum = skillBt.transform.Find ("skillNum").GetComponent<UILabel> ();
		starImg = transform.Find ("starImg").GetComponent<UISprite> ();
		chooseImg = transform.Find ("chooseImg").gameObject;
		headBg = transform.Find ("headBg").GetComponent<UISprite> ();

		rigImg.gameObject.SetActive (false);
		skillBt.gameObject.SetActive (false);
		chooseImg.gameObject.SetActive (false);
		starImg.gameObject.SetActive (false);
	}

	void Start () 
	{
		UIEventListener.Get(rigImg.gameObject).onClick = chooseHero;
		UIEventListener.Get(skillBt.gameObject).onClick = useSkill;
		UIEventListener.Get(rigImg.gameObject).onPress = showSkillTipBox;
		UIEventListener.Get(skillBt.gameObject).onPress = showSkillTipBox;
	}
		
	public void clearData()
	{
		rigImg.gameObject.SetActive (false);
		skillBt.gameObject.SetActive (false);
		chooseImg.gameObject.SetActive (false);
		starImg.gameObject.SetActive (false);
		skillBt.isEnabled = true;
		rigImg.isEnabled = true;
		coolImg.fillAmount = 0;
		coolImg.gameObject.SetActive (true);
		heroHpPro.fillAmount = 0;
		headBg.spriteName = "EmptyImg";

		_rigRank = 0;
		_heroRank = 0;
		_nowHp = 0;
		_maxHp = 0;
		_nowMp = 0;
		_maxMp = 0;
		_teamId = 0;
		_skillNum = 0;
		_nowCoolTime = 0;
		_coolTime = 0;
		_skillId = 0;
		_rig = null;

		// Both the coroutine and the repeat were started by name, so they are stopped by name.
		// This keeps a reused slot from acting for its old ship.
		StopCoroutine ("skillCoolTime");
		CancelInvoke ("useSkillAuto");
	}

	public void initData()
	{
		rigImg.gameObject.SetActive (true);
		rigImg.normalSprite = _rigPic;
		starImg.gameObject.SetActive (true);
		// The stars fill as rank out of five, so rank 3 fills 0.6.
		starImg.fillAmount = _rigRank * 1f / 5f;
		heroHpPro.fillAmount = (_nowHp * 1f) / (_maxHp * 1f);

		headBg.spriteName = "ShipBg";

		// Only the local user's head runs auto use, once a second.
		if (_userId == Common.userId && !IsInvoking ("useSkillAuto")) {
			InvokeRepeating ("useSkillAuto", 0f, 1f);
		}

		// Skill buttons appear only in battle type 1, which the fort cell's goBattle sets.
		if (Common.openBattleType == 1) {
			if (_skillId > 0 && _skillPic != string.Empty) {
				skillBt.normalSprite = _skillPic;
				initSkillNum (_skillNum);
			} else {
				coolImg.gameObject.SetActive (false);
			}
			skillBt.gameObject.SetActive (_skillId > 0);
		} else {
			coolImg.gameObject.SetActive (false);
			skillBt.gameObject.SetActive (false);
		}
	}

	public void initSkillNum(int __num)
	{
		// A value of -1 keeps the count and clears the cooldown. Any other value replaces the
		// count. With no charges the button stays visible but disabled.
		if (__num == -1) {
			_nowCoolTime = 0;
		} else {
			_skillNum = __num;
		}
		skillNum.text = "x" + _skillNum;
		if (_skillNum > 0) {
			startSkillCool ();
		} else {
			skillBt.gameObject.SetActive (true);
			coolImg.fillAmount = 0;
			skillBt.isEnabled = false;
		}
	}

	private void startSkillCool()
	{
		StopCoroutine ("skillCoolTime");
		StartCoroutine( "skillCoolTime" );
	}

	IEnumerator skillCoolTime()
	{
		// Each step draws remaining over total, so 500 of 2000 gives 0.25. At zero or below, the
		// overlay clears.
		while (_nowCoolTime > 0) {
			coolImg.fillAmount = _nowCoolTime * 1f / _coolTime * 1f;
			_nowCoolTime -= 25;
			yield return new WaitForSeconds (0.025f);
		}
		coolImg.fillAmount = 0;
		skillBt.gameObject.SetActive (true);
	}

	private void useSkillAuto()
	{
		// Auto use also needs the per-user AutoUseSkill_ preference set to 1.
		if (_nowCoolTime <= 0 && _skillNum > 0 && _nowHp > 0 && PlayerPrefs.GetInt ("AutoUseSkill_" + Common.userId) == 1) {
			useSkill (null);
		}
	}

	public void useSkill(GameObject go)
	{
		if (_nowCoolTime > 0 || _skillNum <= 0 || _nowHp <= 0) {
			return;
		}
		// A press with no ship chosen selects this head's hero first, so the single-ship request
		// has a target.
		if (_rig == null && go != null) {
			chooseHero (this.rigImg.gameObject);
		}
		// Skill 5 needs formation units on the chosen ship. Without them a tip shows and no
		// cooldown is spent.
		if (_rig && _skillId == 5) {///如果是EMP
			if (_rig._formationArmyList == null || _rig._formationArmyList.Count == 0) {
				IncClass.tipTextWin (505);
				return;
			}
		}

		// The cooldown is set here, but useSkill does not start the coroutine. initSkillNum does.
		_nowCoolTime = _coolTime;

		// Auto use sends the team id. A press sends the chosen ship's id, or nothing if no ship
		// was chosen.
		if (go == null) {//请求战局技能
			send_battle_skill_hit __sendData = new send_battle_skill_hit();
			__sendData.battle_id = Common.battleId;
			__sendData.is_index = Common.isIndex;
			__sendData.id = _teamId;
			__sendData.posi = (sbyte)0;
			Net.send (10259, __sendData);
		} else if(_rig != null) {//请求单兵技能
			send_battle_skill_hit __sendData = new send_battle_skill_hit();
			__sendData.battle_id = Common.battleId;
			__sendData.is_index = Common.isIndex;
			__sendData.id = _rig._id;
			__sendData.posi = (sbyte)0;
			Net.send (10259, __sendData);
		}
	}

	public void hideSkill()
	{
		skillBt.gameObject.SetActive (false);
		// A full cooldown value blocks useSkill until it is counted down.
		_nowCoolTime = _coolTime;
	}

	public void changeHp(float __nowHp)
	{
		_nowHp = (int)__nowHp;
		// A negative HP value puts the bar at zero.
		float __hpVal = _nowHp * 1f / _maxHp;
		heroHpPro.fillAmount = __hpVal < 0 ? 0 : __hpVal; 
	}

	public void chooseTeam()
	{
		// All own rigs are deselected first. Tapping the team that is already chosen centers the
		// camera on it over 0.3 s. Otherwise the previous head's ship is deselected.
		for (int i = 0; i < Battle.Instance.myRigList.Count; i++) {
			Rig __rig = Battle.Instance.myRigList [i];
			if (__rig) {
				__rig.cancelChoose ();
			}
		}

		chooseImg.gameObject.SetActive (true);
		Rig __newRig = Battle.Instance.myRigList.Find (delegate(Rig n) {
			return n._teamId == _teamId && n._isHero == true;
		});
		if (__newRig == null) {//没有主船
			return;
		}

		__newRig.chooseTeam ();
		if (_rig == __newRig) {//如果之前选中的就是此舰队，移动镜头到此舰队为中心
			Battle.Instance.nowTeam = __newRig;
			Battle.Instance.mapMoveTo (__newRig.transform.localPosition, 0.3f);
		} else if(Battle.Instance.nowTeamHead != this && Battle.Instance.nowTeamHead && Battle.Instance.nowTeamHead._rig) {
			Battle.Instance.nowTeamHead._rig.cancelChoose ();
			Battle.Instance.nowTeam = null;
		}
		_rig = __newRig;
	}

	/// <summary>
	/// This hides the highlight and deselects this team's hero rig. It then stores the given rig;
	/// null clears it.
	/// </summary>
	public void cancelChoose(Rig __setRig)
	{
		chooseImg.gameObject.SetActive (false);
		Rig __newRig = Battle.Instance.myRigList.Find (delegate(Rig n) {
			return n._teamId == _teamId && n._isHero == true;
		});
		if (__newRig) {
			__newRig.cancelChoose ();
		}
		_rig = __setRig;
	}

	///选择某个战舰
	public void chooseHero(GameObject go)
	{
		// Empty slots with no hero picture ignore taps.
		if (_heroPic == null || _heroPic == string.Empty) {
			return;
		}
		try{
		Battle.Instance.messageBox.gameObject.SetActive (false);
		Battle.Instance.chooseMyAllRig (null);
		// Only one head stays selected: a different current head is cancelled before this one
		// becomes nowTeamHead.
		if(Battle.Instance.nowTeamHead != null && Battle.Instance.nowTeamHead != this) {
			Battle.Instance.nowTeamHead.cancelChoose(null);
			Battle.Instance.nowTeamHead = null;
		}
		chooseTeam ();
		Battle.Instance.nowTeamHead = this;
		}catch{}
	}

	private void showSkillTipBox(GameObject go, bool s)
	{
		// Heads without a skill show no tip. The press state s is passed on.
		if (_skillId == 0) {
			return;
		}
		SoundAction.PlayUISound("buttonAll");

		Battle.Instance.showSkillTipBox (this, s);
	}


	public void isEnabled(bool __isenabled)
	{
		rigImg.isEnabled = __isenabled;
	}
}
