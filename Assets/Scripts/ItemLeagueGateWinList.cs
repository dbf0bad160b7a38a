/*
 * Shows one gate planet row with area, gate name, holding guild, trade rate and buttons to raise
 * or lower the rate, jump to the map and toggle passage. initData derives every button's
 * visibility and enabled state from the holding guild, the player's league and the showType and
 * myPower of the LeagueGateWin instance, so that window must exist first. Rate and passage changes
 * are sent to the server, and the passage button's sprite doubles as the stored on/off state.
 */
using UnityEngine;

public class ItemLeagueGateWinList : MonoBehaviour
{
	UILabel areaNameLab;
	UILabel gateNameLab;
	UILabel leagueNameLab;
	UISprite leagueIconImg;
	UILabel rateNumLab;
	UIButton addBt;
	UIButton rdsBt;
	UIButton gotoBt;
	UIButton allowBt;
	public proto_planet_info dataVo;
	public planet_config planetConfigVo;
	public map_area_config mapAreaConfigVo;

	void Awake ()
	{
		areaNameLab = transform.Find ("areaNameLab").GetComponent <UILabel> ();
		gateNameLab = transform.Find ("gateNameLab").GetComponent<UILabel> ();
		leagueNameLab = transform.Find ("leagueNameLab").GetComponent<UILabel> ();
		leagueIconImg = leagueNameLab.transform.Find ("leagueIconImg").GetComponent<UISprite> ();
		rateNumLab = transform.Find ("rateNumLab").GetComponent<UILabel> ();
		addBt = transform.Find ("addBt").GetComponent<UIButton> ();
		rdsBt = transform.Find ("rdsBt").GetComponent<UIButton> ();
		gotoBt = transform.Find ("gotoBt").GetComponent<UIButton> ();
		allowBt = transform.Find ("allowBt").GetComponent<UIButton> ();
		UIEventListener.Get (addBt.gameObject).onClick = changeRate;
		UIEventListener.Get (rdsBt.gameObject).onClick = changeRate;
		UIEventListener.Get (gotoBt.gameObject).onClick = gotoMap;
		UIEventListener.Get (allowBt.gameObject).onClick = changeGateOpen;
	}

	public void initData (proto_planet_info __dataVo)
	{
		dataVo = __dataVo;
		planetConfigVo = planet_config.GetObj (dataVo.id);
		mapAreaConfigVo = map_area_config.GetObj (planetConfigVo.Map_Area_Id);
		// "ChooseTypeBt1_0" stands for is_no_pass true and "ChooseTypeBt1_1" for false;
		// changeGateOpen reads the sprite back, so these strings must match the ones there.
		allowBt.normalSprite = dataVo.is_no_pass ? "ChooseTypeBt1_0" : "ChooseTypeBt1_1";
		// The toggle works only if the player's league (id above 0) holds the gate, the window's
		// showType is 2, the area's Area_Sort is 3 and the player has MaxPower or MidPower.
		allowBt.isEnabled = dataVo.user_guild_id == Common.userVo.league_id && Common.userVo.league_id > 0
		&& LeagueGateWin.Instance.showType == 2 && mapAreaConfigVo.Area_Sort == 3
		&& (LeagueGateWin.Instance.myPower == LeaguePower.MaxPower || LeagueGateWin.Instance.myPower == LeaguePower.MidPower);
		// While a next rate is pending (nonzero), both rate buttons stay disabled.
		addBt.isEnabled = dataVo.next_trading_pro == 0;
		rdsBt.isEnabled = dataVo.next_trading_pro == 0;
		// Visibility uses the same guild and rank test as the toggle, but without the showType and
		// Area_Sort conditions.
		addBt.gameObject.SetActive (dataVo.user_guild_id == Common.userVo.league_id && Common.userVo.league_id > 0
		&& (LeagueGateWin.Instance.myPower == LeaguePower.MaxPower || LeagueGateWin.Instance.myPower == LeaguePower.MidPower));
		rdsBt.gameObject.SetActive (dataVo.user_guild_id == Common.userVo.league_id && Common.userVo.league_id > 0
		&& (LeagueGateWin.Instance.myPower == LeaguePower.MaxPower || LeagueGateWin.Instance.myPower == LeaguePower.MidPower));
		gateNameLab.text = planetConfigVo.Name;
		areaNameLab.text = map_area_config.GetObj (planet_config.GetObj (dataVo.id).Map_Area_Id).Name;
		leagueNameLab.text = dataVo.user_guild_name;
		leagueIconImg.spriteName = "league" + dataVo.user_guild_icon_id;
		// A pending rate is shown in yellow instead of the current one, for example trading_pro 5
		// with next_trading_pro 6 shows "6%".
		if (dataVo.next_trading_pro > 0) {
			rateNumLab.text = dataVo.next_trading_pro + "%";
		} else {
			rateNumLab.text = dataVo.trading_pro + "%";
		}
		rateNumLab.color = dataVo.next_trading_pro > 0 ? ColorType.YellowColor : ColorType.NoColor;
	}

	void changeRate (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		send_update_planet_pro sendData = new send_update_planet_pro ();
		// Both rate buttons share this handler and are told apart by object name, so they must
		// keep different names.
		if (go.name == addBt.name) {
			sendData.plant_id = dataVo.id;
			// The new rate is based on the current trading_pro, not the pending one: 5 becomes 6
			// here or 4 below.
			sendData.pro = dataVo.trading_pro + 1;
		} else {
			sendData.plant_id = dataVo.id;
			sendData.pro = dataVo.trading_pro - 1;
		}
		Net.send (16402, sendData);
	}

	void gotoMap (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		// With the map open it moves there directly with sort 10; otherwise, after the unlock
		// check for 10 passes, the target goes into Common with sort 8 and the map is opened.
		if (Map.Instance) {
			Map.Instance.moveToTarget (dataVo.id, 10, true);
		} else {
			if (IncClass.tipUnlockFun (10)) {
				Common.moveTargetId = dataVo.id;
				Common.moveTargetSortId = 8;
				SysWin.Instance.goMap ();
			}
		}
		// The window closes in every case, even when the unlock check fails.
		LeagueGateWin.Instance.closeWin ();
	}

	void changeGateOpen (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		// The sprite is flipped first and is_no_pass then follows from the new sprite:
		// "ChooseTypeBt1_1" becomes "ChooseTypeBt1_0" and sends is_no_pass true.
		if (allowBt.normalSprite == "ChooseTypeBt1_0") {
			allowBt.normalSprite = "ChooseTypeBt1_1";
		} else {
			allowBt.normalSprite = "ChooseTypeBt1_0";
		}
		send_update_planet_pass sendData = new send_update_planet_pass ();
		sendData.is_no_pass = allowBt.normalSprite == "ChooseTypeBt1_0" ? true : false;
		sendData.plant_id = dataVo.id;
		Net.send (16405, sendData);
	}
}
