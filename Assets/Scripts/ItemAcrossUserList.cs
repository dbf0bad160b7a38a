/*
 * Fills a team row with the name, the fire power as text, and a grid holding one ItemRigArmy child
 * per hero_list entry.
 */
using UnityEngine;

public class ItemAcrossUserList : MonoBehaviour {
	
	private UILabel userName;
	private UILabel battlePoint;
	private UIGrid rigList;
	
	void Awake () {
		userName = transform.Find("userName").GetComponent<UILabel>();
		battlePoint = transform.Find("battlePoint").GetComponent<UILabel>();
		rigList = transform.Find("rigList").GetComponent<UIGrid>();
	}

	public void initData(proto_index_fort_team_info __uVo){
		userName.text = __uVo.name;
		battlePoint.text = __uVo.fire_power.ToString();
		//---------------------------------
		while (rigList.transform.childCount > 0) {
			DestroyImmediate(rigList.transform.GetChild (0).gameObject);
		}
		GameObject itemRigArmyPrefab = (GameObject)Resources.Load("ItemRigArmy");
		for(int i=0 ;i<__uVo.hero_list.Count;i++){
			proto_rig_info rVo = __uVo.hero_list[i];
			ItemRigArmy itemRigArmy = NGUITools.AddChild(rigList.gameObject, itemRigArmyPrefab).AddComponent<ItemRigArmy>();
			itemRigArmy.initData(rVo);
		}
		// Asks the grid to lay out the children that were just added.
		rigList.repositionNow = true;
	}
}
