/*
 * Shows one planet row with governor, holding guild, a planet count for its area and its name,
 * plus buttons for league leaders to appoint or dismiss a governor and to travel to the planet.
 * Appointing stores the planet id on LeaguePlanetWin and sends a request with no body;
 * ItemLeaguePlanetMemberWinList reads that id back when the leader picks a member. Dismissing
 * sends the same governor message with user id 0.
 */
using UnityEngine;

public class ItemLeaguePlanetWinList : MonoBehaviour
{
	UISprite userImg;
	UILabel userNameLab;
	UILabel leagueNameLab;
	UISprite leagueIconImg;
	UILabel planetNumLab;
	UILabel planetName;
	GameObject setBt;
	UIButton dismissBt;
	UIButton gotoBt;
	public proto_planet_info dataVo;
	public planet_config planetConfigVo;

	void Awake ()
	{
		userImg = transform.Find ("userImg").GetComponent <UISprite> ();
		userNameLab = transform.Find ("userNameLab").GetComponent <UILabel> ();
		leagueNameLab = transform.Find ("leagueNameLab").GetComponent <UILabel> ();
		leagueIconImg = leagueNameLab.transform.Find ("leagueIconImg").GetComponent<UISprite> ();
		planetNumLab = transform.Find ("planetNumLab").GetComponent <UILabel> ();
		planetName = transform.Find ("planetName").GetComponent <UILabel> ();
		setBt = transform.Find ("setBt").gameObject;
		dismissBt = transform.Find ("dismissBt").GetComponent<UIButton> ();
		gotoBt = transform.Find ("gotoBt").GetComponent<UIButton> ();
		UIEventListener.Get (dismissBt.gameObject).onClick = dismiss;
		UIEventListener.Get (setBt.gameObject).onClick = setLeader;
		UIEventListener.Get (gotoBt.gameObject).onClick = gotoMap;
	}

	public void initData (proto_planet_info __dataVo)
	{
		dataVo = __dataVo;
		planetConfigVo = planet_config.GetObj (dataVo.id);
		// For a MaxPower viewer whose league holds the planet, appoint shows when there is no
		// governor (user_id 0) and dismiss when there is one, so they never show together.
		setBt.gameObject.SetActive (LeaguePlanetWin.Instance.myPower == LeaguePower.MaxPower && dataVo.user_guild_id == Common.userVo.league_id && dataVo.user_id == 0);
		dismissBt.gameObject.SetActive (LeaguePlanetWin.Instance.myPower == LeaguePower.MaxPower && dataVo.user_guild_id == Common.userVo.league_id && dataVo.user_id > 0);
		// The avatar is hidden for a level of 0 or less.
		userImg.gameObject.SetActive (dataVo.lv > 0);
		// Missing names fall back to texts 401 and 506.
		string userName = string.IsNullOrEmpty (dataVo.user_name) ? IncClass.Inter (401) : dataVo.user_name;
		string leagueName = string.IsNullOrEmpty (dataVo.user_guild_name) ? IncClass.Inter (506) : dataVo.user_guild_name;
		userImg.spriteName = dataVo.user_pic;
		userNameLab.text = userName;
		leagueNameLab.text = leagueName;
		leagueIconImg.spriteName = "league" + dataVo.user_guild_icon_id;
		// Counts planets with Map_Sort_Id 20 in this planet's area, for example four such planets
		// give "4"; this planet's area is looked up again for each element checked.
		planetNumLab.text = planet_config.GetList ().FindAll (n => n.Map_Sort_Id == 20 && n.Map_Area_Id == planet_config.GetObj (dataVo.id).Map_Area_Id).Count.ToString ();
		planetName.text = planetConfigVo.Name;
	}

	void setLeader (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		LeaguePlanetWin.Instance.planetId = dataVo.id;
		// 16403 carries no body; the planet choice travels through LeaguePlanetWin.planetId.
		Net.send (16403);
	}

	void dismiss (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		send_set_planet_governor sendData = new send_set_planet_governor ();
		sendData.plant_id = dataVo.id;
		sendData.user_id = 0;
		Net.send (16404, sendData);
	}
	
	void gotoMap (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		Common.moveTargetId = dataVo.id;
		Common.moveTargetSortId = 8;
		// Target id and sort 8 are stored first so any path can use them: a different area jumps
		// there, the same area opens the map when it is missing or inactive, and otherwise moves
		// directly.
		if (Common.mapAreaId != planetConfigVo.Map_Area_Id) {
			IncClass.jumpMapAreaById (planetConfigVo.Map_Area_Id);
		} else {
			if (Map.Instance == null || !Map.Instance.isActiveAndEnabled) {
				SysWin.Instance.goMap ();
			} else {
				if (Map.Instance) {
					Map.Instance.moveToTarget (dataVo.id, 8, true);
				}
			}
		}
		// The planet window always closes, and the league window too when it exists.
		LeaguePlanetWin.Instance.closeWin ();
		if (LeagueWin.Instance) {
			LeagueWin.Instance.closeWin ();
		}
	}
}
