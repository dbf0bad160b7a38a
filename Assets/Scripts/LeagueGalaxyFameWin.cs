/*
 * Shows league galaxy fame by map area and tracks how many fame claims remain. Start requests
 * 16700, and the reply builds one list item per area, except areas whose configured Area_Sort is
 * 1. A successful 16701 reply adds one to the claimed count and updates the "remaining/max" label.
 * A toggle button switches between showing all items and only those whose user_guild_id matches
 * the player's league.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueGalaxyFameWin : BaseUI {

	UIScrollView areaGridBox;
	UIGrid areaList;
	UIButton showMyBt;
	UILabel allowNumLab;

	public static LeagueGalaxyFameWin Instance;

	/// <summary>
	/// Holds every built item so that the filter toggle can show or hide them without asking the
	/// server again.
	/// </summary>
	List<ItemLeagueGalaxyFameWinList> areaVos = new List<ItemLeagueGalaxyFameWinList>();
	public int pickMaxNum = 0;
	public int pickNum = 0;

	public override void Awake(){
		base.Awake ();
		Instance = this;

		areaGridBox = transform.Find ("areaListBox/areaGridBox").GetComponent<UIScrollView> ();
		areaList = areaGridBox.transform.Find ("areaList").GetComponent<UIGrid> ();
		showMyBt = transform.Find ("showMyBt").GetComponent<UIButton> ();
		allowNumLab = transform.Find ("allowNumLab").GetComponent<UILabel> ();
	}

	public override void Start(){
		base.Start ();
		UIEventListener.Get (showMyBt.gameObject).onClick = showMyList;
		Net.send (16700);
	}

	/// <summary>
	/// The button's sprite name is the toggle state. AutoBt0 means all items are shown, so a click
	/// hides every item and then re-shows the player's league entries.
	/// </summary>
	void showMyList(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		if (showMyBt.normalSprite == "AutoBt0") {
			showMyBt.normalSprite = "AutoBt1";
			areaVos.ForEach (n=>n.gameObject.SetActive (false));
			areaVos.FindAll (n=>n.dataVo.user_guild_id == Common.userVo.league_id).ForEach (n=>n.gameObject.SetActive (true));
		} else {
			showMyBt.normalSprite = "AutoBt0";
			areaVos.ForEach (n=>n.gameObject.SetActive (true));
		}
		areaList.repositionNow = true;
	}

	public void requestData(ServerData e){
		ushort headData = (ushort)e.HeadData;
		object obj = Net.recv (headData,e._data);
		try{
			switch(headData)
			{
			case 16700:
				getFameList(obj);
				break;
			case 16701:
				pickBack(obj);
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

	void pickBack(object obj){
		recv_receive_prestige vo = (recv_receive_prestige)obj;
		if (IncClass.getBackResult (vo.result)) {
			pickNum ++;
			allowNumLab.text = (pickMaxNum - pickNum).ToString () + "/" + pickMaxNum.ToString ();
		}
	}

	void getFameList(object obj){
		recv_get_user_prestige_list vo = (recv_get_user_prestige_list)obj;

		// The remaining count is max minus the number already received. With receive_max 5 and 2
		// received, the label reads "3/5".
		pickNum = vo.receive_list.Count;
		pickMaxNum = vo.receive_max;
		allowNumLab.text = (pickMaxNum - pickNum).ToString () + "/" + pickMaxNum.ToString ();
		while (areaList.transform.childCount > 0) {
			DestroyImmediate (areaList.transform.GetChild (0).gameObject);
		}
		GameObject itemPref = LoadRes.loadRes ("ItemLeagueGalaxyFameWinList");
		for (int i = 0; i < vo.prestige_list.Count; i++) {
			proto_map_area_prestige_info info = vo.prestige_list [i];
			if(map_area_config.GetObj(info.map_area_id).Area_Sort == 1){
				continue;
			}
			ItemLeagueGalaxyFameWinList item = NGUITools.AddChild (areaList.gameObject, itemPref).AddComponent<ItemLeagueGalaxyFameWinList> ();
			item.initData (vo.prestige_list [i], vo.receive_list.Contains(info.map_area_id));
			areaVos.Add (item);
		}
		areaList.repositionNow = true;
	}

	public override void OnDestroy(){
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}
}
