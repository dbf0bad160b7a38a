/*
 * Shows one world battle report row. initData copies a proto_report_info into the public fields,
 * then writes them to the sprites and labels that Awake found by child name. The replay button
 * loads the Battle scene for this report's battle id. initData must run after Awake, because it
 * writes to those looked-up widgets.
 */
using UnityEngine;

/// <summary>
/// 世界战报列表.
/// </summary>
public class ItemWorldReportList : MonoBehaviour
{
	/// <summary>
	/// Kept so lookBattle can pass it to Common.battleId when the replay button is clicked.
	/// </summary>
	public long _battleId;
	public string _atkLeaguePic;
	public string _defLeaguePic;
	public string _atkUserName;
	public string _defUserName;
	public int _atkLv;
	public int _defLv;
	public string _atkLeagueName;
	public string _defLeagueName;
	public bool _isVideo;

	UISprite atkLeagueImg;
	UILabel atkUserName;
	UILabel atkLv;
	UILabel atkLeagueName;
	UILabel atkRank;
	UISprite atkWinImg;
	UILabel defRank;
	UILabel defLeagueName;
	UILabel defLv;
	UILabel defUserName;
	UISprite defLeagueImg;
	UISprite defWinImg;
	UIButton lookBattleBt;

	void Awake()
	{
		// Each widget is found by child name, so a child renamed or missing in the prefab makes
		// Find return null and Awake throws.
		atkLeagueImg = transform.Find("atkLeagueImg").GetComponent<UISprite>();
		atkUserName = transform.Find("atkUserName").GetComponent<UILabel>();
		atkLv = transform.Find("atkLv").GetComponent<UILabel>();
		atkLeagueName = transform.Find("atkLeagueName").GetComponent<UILabel>();
		defLeagueImg = transform.Find("defLeagueImg").GetComponent<UISprite>();
		defLeagueName = transform.Find("defLeagueName").GetComponent<UILabel>();
		defLv = transform.Find("defLv").GetComponent<UILabel>();
		defUserName = transform.Find("defUserName").GetComponent<UILabel>();
		// defLeagueImg is looked up twice here.
		defLeagueImg = transform.Find("defLeagueImg").GetComponent<UISprite>();
		lookBattleBt = transform.Find("lookBattleBt").GetComponent<UIButton>();
		atkWinImg = transform.Find("atkWinImg").GetComponent<UISprite>();
		defWinImg = transform.Find("defWinImg").GetComponent<UISprite>();
	}

	void Start()
	{
		// The handler reads _battleId only when clicked, so a row refilled by a later initData
		// call replays the newest battle.
		UIEventListener.Get(lookBattleBt.gameObject).onClick = lookBattle;
	}

	/// <summary>
	/// Fields hold the data; labels are filled at the end of this method.
	/// </summary>
	public void initData(proto_report_info __rVo)
	{
		_isVideo = __rVo.isvideo;
		_battleId = __rVo.battle_id;
		// Sprite names join the prefix and the guild icon id; for example, icon id 7 gives
		// "league7".
		_atkLeaguePic = "league" + __rVo.guild_icon_id;
		_defLeaguePic = "league" + __rVo.tguild_icon_id;
		_atkUserName = __rVo.name;
		_defUserName = __rVo.tname;
		_atkLv = __rVo.lv;
		_defLv = __rVo.tlv;
		_atkLeagueName = __rVo.guild_name;
		_defLeagueName = __rVo.tguild_name;

		long __winCamps = __rVo.win_camps;
		// The replay button shows only for reports flagged as having a video.
		if (!_isVideo) {
			lookBattleBt.gameObject.SetActive(false);
		} else {
			lookBattleBt.gameObject.SetActive(true);
		}
		// Only win_camps 1 marks the attacker the winner; any other value marks the defender.
		if (__winCamps == 1) {
			atkWinImg.gameObject.SetActive(true);
			defWinImg.gameObject.SetActive(false);
		} else {
			atkWinImg.gameObject.SetActive(false);
			defWinImg.gameObject.SetActive(true);
		}
		atkLeagueImg.spriteName = _atkLeaguePic;
		atkUserName.text = _atkUserName;
		// A level of 12 shows as "Lv.12".
		atkLv.text = "Lv." + _atkLv;
		atkLeagueName.text = _atkLeagueName;
		defLeagueImg.spriteName = _defLeaguePic;
		defUserName.text = _defUserName;
		defLv.text = "Lv." + _defLv;
		defLeagueName.text = _defLeagueName;
	}

	/// <summary>
	/// Sets the shared battle settings before the scene loads, so the Battle scene replays this
	/// battle id as world PvP.
	/// </summary>
	void lookBattle(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		Common.battleType = BattleType.ReplayReportWorld;
		Common.battleId = _battleId;
		Common.openBattleType = (int)Battle_Win_Type.replay;
		Main.Instance.openScene("Battle");
	}
}
