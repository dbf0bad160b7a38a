/*
 * Alliance raid window. Start sends the fb info request, and getLeagueRaidList builds one row per
 * difficulty of the first raid in the reply. Later battle-state replies refresh the rows matched
 * by difficulty. showMemberBox is public and opens a member sub-panel listing the given attack
 * records. The close button sends a battle-quit message before the object is destroyed, and
 * OnDestroy clears the static references.
 */
using UnityEngine;
using System.Collections.Generic;

//联盟侦探
public class LeagueRaidWin : MonoBehaviour
{
	UILabel battleNum;
	UIGrid leagueRaidList;

	GameObject leagueRaidMemberBox;
	UIScrollView memberListGridBox;
	UIGrid memberList;

	public static LeagueRaidWin Instance = null;

	void Awake ()
	{
		Instance = this;
		battleNum = transform.Find ("battleNum").GetComponent<UILabel> ();
		leagueRaidList = transform.Find ("leagueRaidListBox/leagueRaidGridBox/leagueRaidList").GetComponent<UIGrid> ();

		leagueRaidMemberBox = transform.Find ("leagueRaidMemberBox").gameObject;
		memberListGridBox = leagueRaidMemberBox.transform.Find ("memberListBox/memberListGridBox").GetComponent<UIScrollView> ();
		memberList = memberListGridBox.transform.Find ("memberList").GetComponent<UIGrid> ();
	}

	// Use this for initialization
	void Start ()
	{
		UIEventListener.Get (transform.Find ("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(leagueRaidMemberBox.transform.Find("closeBt").gameObject).onClick =IncClass.closeMiniWin;
		// The sub-panel is hidden here after its close listener is wired, so the window opens with
		// it closed.
		leagueRaidMemberBox.gameObject.SetActive(false);
		Net.send (ProtoIndexes.GUILD_LIB_GET_FB_INFO);
	}

	/** 接受数据 **/
	public void requestData (ServerData e)
	{
		ushort protocol = e.HeadData;
		byte[] data = e._data;
		// Net.recv decodes by protocol; exceptions in the handlers are logged and reported to
		// Bugly.
		object result = Net.recv (protocol, data);
		
		try {
			switch (protocol) {
			case ProtoIndexes.GUILD_LIB_GET_FB_INFO:
				getLeagueRaidList (result);
				break;
			case ProtoIndexes.GUILD_LIB_REF_BATTLE_STATE:
				refreshRaidList (result);
				break;
			default:
				IncClass.getResult (result);
				break;
			}
		}  catch (System.Exception ex) {
			Debug.Log (ex.Message);
			BuglyAgent.ReportException(ex, name);
		}
	}

	//刷新难度列表 
	private void refreshRaidList(object obj)
	{
		recv_guild_lib_ref_fb_list __rVo = (recv_guild_lib_ref_fb_list)obj;
		// Only the first raid's difficulty list is read. Each entry updates the first row with the
		// same _hard value, and entries with no matching row are ignored.
		proto_fb_info _fbVo = __rVo.fb_list[0];
		List <proto_fb_hard_info> _hardVos = _fbVo.hard_list;
		for (int i = 0; i < _hardVos.Count; i++) 
		{
			proto_fb_hard_info _hardVo = _hardVos [i];
			int _hard = _hardVo.hard;
			for (int j = 0; j < leagueRaidList.transform.childCount; j++) {
				ItemLeagueRaidList _itemWindow = leagueRaidList.transform.GetChild (j).GetComponent<ItemLeagueRaidList> ();
				if(_hard == _itemWindow._hard)
				{
					_itemWindow.initData(_hardVo);
					break;
				}
			}
		}
	}

	/**   初始化联盟侦探界面  **/
	private void getLeagueRaidList (object obj)
	{
		recv_guild_lib_get_fb_info __rVo = (recv_guild_lib_get_fb_info)obj;
		while (leagueRaidList.transform.childCount > 0) {
			DestroyImmediate (leagueRaidList.transform.GetChild (0).gameObject);
		}
		// The row prefab is loaded straight from Resources here, unlike the member rows.
		GameObject _instance = (GameObject)Resources.Load ("ItemLeagueRaidList");
		// Shows progress as now/max; for example, now_num 2 and max_num 5 give 2/5.
		battleNum.text = __rVo.now_num + "/" + __rVo.max_num;

		List <proto_fb_info> _fbVos = __rVo.fb_list;
		long _battleId = __rVo.battle_id;
		int _hard = __rVo.hard;
		List<proto_fb_hard_info> _hardVoList = _fbVos[0].hard_list;
		// The first raid's id is stored globally and copied into every row.
		Common.raidId = _fbVos[0].id;

		for (int i = 0; i < _hardVoList.Count; i++) 
		{
			proto_fb_hard_info _hardVo = _hardVoList [i];
			ItemLeagueRaidList _itemWindow = NGUITools.AddChild (leagueRaidList.gameObject, _instance).AddComponent<ItemLeagueRaidList> ();
			// Only the row whose difficulty equals the reply's hard gets battle_id and the rest
			// get 0; for example, hard 3 puts the id on the hard-3 row alone.
			if(_hardVo.hard == _hard)
			{
				_itemWindow._battleId = _battleId;
			}
			else
			{
				_itemWindow._battleId = 0;
			}
			_itemWindow._raidId = Common.raidId;
			_itemWindow.initData (_hardVo);

		}
		leagueRaidList.repositionNow = true;
	}

	//显示盟员参战列表 
	public void showMemberBox(List<proto_user_atk_rig_info> __userList)
	{
		// Opens the sub-panel and rebuilds its rows from the given list; an empty list leaves it
		// open with no rows.
		leagueRaidMemberBox.gameObject.SetActive(true);
		while (memberList.transform.childCount > 0) 
		{
			DestroyImmediate (memberList.transform.GetChild(0).gameObject);
		}
		GameObject _instance = LoadRes.loadRes("ItemLeagueRaidMemberList");
		
		for (int i = 0; i < __userList.Count; i++) 
		{
			proto_user_atk_rig_info memberVo = __userList[i];
			ItemLeagueRaidMemberList _itemWindow = NGUITools.AddChild (memberList.gameObject, _instance).AddComponent<ItemLeagueRaidMemberList> ();
			_itemWindow.initData (memberVo);
		}
		
		memberList.repositionNow = true;
	}

	void clickCloseWin (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		closeWin ();
	}

	public void closeWin ()
	{
        // Quit is sent before the object is destroyed; OnDestroy then clears Instance and
        // Common.NowWin.
        Net.send(ProtoIndexes.GUILD_BATTLE_QUIT);
        Destroy (this.gameObject);
    }

	void OnDestroy ()
	{
		Instance = null;
		Common.NowWin = null;
	}
}
