/*
 * A battle report row for league battles. initData shows the battle type name and a win or lose
 * mark based on the player's league_id. It also shows the player's league icon, name, rig count
 * and kill count, adds one enemy entry per other league, and shows how long ago the battle was.
 * The replay button shows only when the report has a video. Clicking it stores the battle id and
 * type in Common and opens the Battle scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemLeagueBattleList : MonoBehaviour
{
	private long _battleId;
	private bool _isVideo;
	private UISprite myLeagueIcon;
	private UISprite winImg;
	private UISprite loseImg;
	private UILabel myLeagueName;
	private UILabel battleModel;
	private UILabel battleTime;
	private UILabel myRigNum;
	private UILabel myKillNum;
	private UIGrid enemyList;
	private UISprite leagueArrow;
	private UIButton lookBattleBt;

	private void Awake()
	{
		myLeagueIcon = transform.Find("myLeagueIcon").GetComponent<UISprite>();
		winImg = transform.Find("winImg").GetComponent<UISprite>();
		loseImg = transform.Find("loseImg").GetComponent<UISprite>();
		myLeagueName = transform.Find("myLeagueName").GetComponent<UILabel>();
		battleModel = transform.Find("battleModel").GetComponent<UILabel>();
		battleTime = transform.Find("battleTime").GetComponent<UILabel>();
		myRigNum = transform.Find("myRigNum").GetComponent<UILabel>();
		myKillNum = transform.Find("myKillNum").GetComponent<UILabel>();
		enemyList = transform.Find("enemyLeagueListBox/enemyLeagueGridBox/enemyLeagueList").GetComponent<UIGrid>();
		leagueArrow = transform.Find("leagueArrow").GetComponent<UISprite>();
		lookBattleBt = transform.Find("lookBattleBt").GetComponent<UIButton>();
		
		UIEventListener.Get(lookBattleBt.gameObject).onClick = viewBattle;
	}
	
	public void initData(proto_report_info __rVo)
	{
		_battleId = __rVo.battle_id;
		_isVideo = __rVo.isvideo;
		lookBattleBt.gameObject.SetActive(_isVideo);
		battle_type_config battleConfigVo = battle_type_config.GetObj(__rVo.battle_type);
		battleModel.text = battleConfigVo.Name;
        long lastLeagueId = __rVo.win_guild_id;
		// Win and lose are always opposites, decided by whether the winning guild id equals the
		// player's league_id.
		winImg.gameObject.SetActive(lastLeagueId == Common.userVo.league_id);
		loseImg.gameObject.SetActive(!(lastLeagueId == Common.userVo.league_id));
		List<proto_guild_report_rig_info> __listLeague = __rVo.guild_list;
		// With no guild list the row stops here, so the league stats, enemy list and battle time
		// are left unset.
		if (__listLeague == null)
			return;
		// The arrow shows when the list holds more than four leagues, e.g. five.
		leagueArrow.gameObject.SetActive(__listLeague.Count > 4);
		GameObject enemyLeagueList = LoadRes.loadRes("ItemEnemyLeagueList");
		for (int i = 0; i < __listLeague.Count; i++) {
			proto_guild_report_rig_info _leagueVo = __listLeague[i];
			string leagueName = _leagueVo.name;
			string leagueIcon = "league" + _leagueVo.guild_icon_id;
			int rigNum = _leagueVo.rig_num;
			int killNum = _leagueVo.kill_rig_num;
			// The player's own league fills the main fields, and every other league becomes an
			// entry cloned from the enemy prefab.
			if (Common.userVo.league_id == _leagueVo.guild_id) {
				myLeagueIcon.spriteName = leagueIcon;
				myLeagueName.text = leagueName;
				myRigNum.text = rigNum.ToString();
				myKillNum.text = killNum.ToString();
			} else {
				GameObject _item = NGUITools.AddChild(enemyList.gameObject, enemyLeagueList).gameObject;
				UISprite enemyIcon = _item.transform.Find("enemyLeagueIcon").GetComponent<UISprite>();
				UILabel enemyName = _item.transform.Find("enemyLeagueName").GetComponent<UILabel>();
				enemyIcon.spriteName = leagueIcon;
				enemyName.text = leagueName;
			}
		}
		enemyList.repositionNow = true;
		// This is the elapsed time since the battle, e.g. system_time 10000 and time 9400 give 600
		// seconds, formatted by secondToTimeInof.
		battleTime.text = IncClass.secondToTimeInof(Common.userVo.system_time - __rVo.time);
	}
	
	void viewBattle(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		// These Common values are set before openScene so they are already in place when the
		// Battle scene loads.
		Common.battleId = _battleId;
		Common.openBattleType = 2;
		Common.battleType = 14;
		Main.Instance.openScene("Battle");
	}
}
