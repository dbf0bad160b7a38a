/*
 * Shows one of the user's fleets as a pickable row: its map area and coordinates, the ships in it,
 * and whether it can be chosen. A fleet whose mission_type is 8011 gets a choose button; any other
 * type is marked busy. A click on a free fleet is passed to WarWin.Instance.chooseTeam, and choose
 * toggles the row between chosen and unchosen looks.
 */
using UnityEngine;

/// <summary>
/// 可攻打区域部队列表.
/// </summary>
public class ItemWarWinTeamList : MonoBehaviour
{
	GameObject chooseImg;
	GameObject busyImg;
	UILabel locationLab;
	UILabel tipsLab;
	UIGrid teamHeroList;
	ItemRigHero teamHero1;
	ItemRigHero teamHero2;
	ItemRigHero teamHero3;
	ItemRigHero teamHero4;
	ItemRigHero teamHero5;

	UIButton chooseBt;
	public proto_team_info dataVo;
	public string areaName = string.Empty;

	void Awake()
	{
		chooseImg = transform.Find("chooseImg").gameObject;
		busyImg = transform.Find("busyImg").gameObject;
		locationLab = transform.Find("locationLab").GetComponent<UILabel>();
		tipsLab = transform.Find("tipsLab").GetComponent<UILabel>();
		teamHeroList = transform.Find("teamHeroList").GetComponent<UIGrid>();
		// The ItemRigHero components added here are fetched again by name in initData.
		teamHero1 = teamHeroList.transform.Find("teamHero1").gameObject.AddComponent<ItemRigHero>();
		teamHero2 = teamHeroList.transform.Find("teamHero2").gameObject.AddComponent<ItemRigHero>();
		teamHero3 = teamHeroList.transform.Find("teamHero3").gameObject.AddComponent<ItemRigHero>();
		teamHero4 = teamHeroList.transform.Find("teamHero4").gameObject.AddComponent<ItemRigHero>();
		teamHero5 = teamHeroList.transform.Find("teamHero5").gameObject.AddComponent<ItemRigHero>();
		chooseBt = transform.Find("chooseBt").GetComponent<UIButton>();
		chooseImg.gameObject.SetActive(false);
		busyImg.gameObject.SetActive(false);
		tipsLab.gameObject.SetActive(false);
		UIEventListener.Get(chooseBt.gameObject).onClick = clickChoose;
	}

	public void initData(proto_team_info __dataVo)
	{
		dataVo = __dataVo;
		map_area_config map_area_config_obj = map_area_config.GetObj(dataVo.map_area_id);
		areaName = map_area_config_obj.Name;
		// Map coordinates are divided by 200 for display, e.g. x 4000 shows as 20.
		locationLab.text = string.Format(IncClass.Inter(5010), areaName, dataVo.x / 200, dataVo.y / 200);
		if (dataVo.mission_type == 8011) {
			tipsLab.gameObject.SetActive(false);
			chooseBt.gameObject.SetActive(true);
		} else {
			chooseBt.gameObject.SetActive(false);
			tipsLab.gameObject.SetActive(true);
			busyImg.gameObject.SetActive(true);
			tipsLab.text = IncClass.Inter(5012);
		}
		// Fills slots teamHero1, teamHero2 and on in list order, one per hero, and hides their
		// state labels.
		for (int i = 0; i < dataVo.hero_list.Count; i++) {
			ItemRigHero item = teamHeroList.transform.Find("teamHero" + (i + 1)).GetComponent<ItemRigHero>();
			item.initData(dataVo.hero_list[i]);
			item.hideState();
		}
	}

	void clickChoose(GameObject go)
	{
		// Busy fleets cannot be chosen.
		if (busyImg.activeInHierarchy) {
			return;
		}
		SoundAction.PlayUISound("buttonAll");
		WarWin.Instance.chooseTeam(this);
	}

	public void choose(bool __isChoose)
	{
		chooseImg.gameObject.SetActive(__isChoose);
		chooseBt.gameObject.SetActive(!__isChoose);
		tipsLab.gameObject.SetActive(__isChoose);
		if (__isChoose) {
			tipsLab.text = IncClass.Inter(5011);
		} else {
			tipsLab.text = IncClass.Inter(376);
		}
	}
}
