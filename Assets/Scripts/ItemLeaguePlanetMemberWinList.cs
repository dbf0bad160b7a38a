/*
 * One member row in the planet governor picker: shows name, level and post, and for a MaxPower
 * viewer a button that sends the planet id held by LeaguePlanetWin with this member's user id to
 * appoint them.
 */
using UnityEngine;

public class ItemLeaguePlanetMemberWinList : MonoBehaviour
{
	UIButton setBt;
	UILabel memberNameLab;
	UILabel memberLvLab;
	UILabel postLab;
	public proto_guild_member_info dataVo;

	void Awake ()
	{
		setBt = transform.Find ("setBt").GetComponent<UIButton> ();
		memberNameLab = transform.Find ("memberNameLab").GetComponent <UILabel> ();
		memberLvLab = transform.Find ("memberLvLab").GetComponent <UILabel> ();
		postLab = transform.Find ("postLab").GetComponent <UILabel> ();
		UIEventListener.Get (setBt.gameObject).onClick = setLeader;
	}

	public void initData (proto_guild_member_info __dataVo)
	{
		dataVo = __dataVo;
		setBt.gameObject.SetActive (LeaguePlanetWin.Instance.myPower == LeaguePower.MaxPower);
		memberNameLab.text = dataVo.name;
		memberLvLab.text = "Lv." + dataVo.lv;
		// Text 405 is a '|' separated list indexed by post minus one, so post 1 takes the first
		// entry; post 0 or a post beyond the list throws an index error.
		postLab.text = IncClass.Inter (405).Split ('|') [dataVo.post - 1];
	}

	void setLeader (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		send_set_planet_governor sendData = new send_set_planet_governor ();
		// planetId was stored by ItemLeaguePlanetWinList.setLeader before this picker was
		// requested.
		sendData.plant_id = LeaguePlanetWin.Instance.planetId;
		sendData.user_id = dataVo.user_id;
		Net.send (16404, sendData);
	}
}
