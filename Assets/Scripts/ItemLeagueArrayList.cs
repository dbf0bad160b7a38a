/*
 * A league block in an attack lineup. initData shows the league's icon and name, and prefixes the
 * server name in brackets when server_id matches a known server. It then adds one member row per
 * user_list entry, each a clone of the ItemMemberArrayList prefab with the member's level, name
 * and team count set on it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemLeagueArrayList : MonoBehaviour
{
	private UISprite leagueImg;
	private UILabel leagueName;
	private UIPanel memberArrayListBox;
	private UIScrollView memberArrayGridBox;
	private UIGrid memberArrayList;

	private void Awake()
	{
		leagueImg = transform.Find("leagueImg").GetComponent<UISprite>();
		leagueName =  transform.Find("leagueName").GetComponent<UILabel>();
		memberArrayListBox = transform.Find("memberArrayListBox").GetComponent<UIPanel>();
		memberArrayGridBox = memberArrayListBox.transform.Find("memberArrayGridBox").GetComponent<UIScrollView>();
		memberArrayList = memberArrayGridBox.transform.Find("memberArrayList").GetComponent<UIGrid>();
	}
	
	void Start()
	{
	}

	public void initData(proto_guild_atk_info __lVo)
	{
		// The prefab is loaded once and cloned for each member.
		GameObject itemMemberArrayList = LoadRes.loadRes("ItemMemberArrayList");
		string __leagueName = __lVo.name;
		int __guildIconId = __lVo.guild_icon_id;
		leagueImg.spriteName = "league" + __guildIconId;
		leagueName.text = __leagueName;
        ServerVo serverVo = Common.allServerVos.Find(n => n.serverId == __lVo.server_id);
        // With no matching server, the bare league name set above stays.
        if (serverVo != null)
        {
            leagueName.text = "[" + serverVo.serverName + "]" + __leagueName;
        }
		
		List<proto_user_atk_info> __listUserInfo = __lVo.user_list;
		for (int u = 0; u < __listUserInfo.Count; u++) {
			proto_user_atk_info __userAtkInfo = __listUserInfo[u];
			// AddChild clones the prefab under the grid, and the ItemMemberArrayList script is
			// added at runtime rather than taken from the prefab.
			ItemMemberArrayList _itemMemberArrayList = NGUITools.AddChild(memberArrayList.gameObject, itemMemberArrayList).AddComponent<ItemMemberArrayList>();
			_itemMemberArrayList._userLv = __userAtkInfo.lv;
			_itemMemberArrayList._userName = __userAtkInfo.name;
			_itemMemberArrayList._teamNum = __userAtkInfo.num;
		}
		// This makes the grid lay out the newly added member rows.
		memberArrayList.repositionNow = true;
	}
}
