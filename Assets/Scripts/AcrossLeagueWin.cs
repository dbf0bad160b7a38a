/*
 * Shows a summary of the player's league. Start sends request 16005; the reply comes back through
 * requestData and getLeaguePositionList. That method fills the fort count, member count and honor
 * labels, then rebuilds the fort grid from a prefab. A help panel opens from the tip button and
 * starts hidden. The static Instance points at the live window from Awake until OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;



public class AcrossLeagueWin : MonoBehaviour {



	UILabel leaguePositionNum;//联盟数
	UILabel leagueHonorNum;//联盟荣誉
	UILabel leagueMemberNum;//联盟人数

	UIGrid leaguePositionList;//联盟据点

	GameObject tipBox;//说明界面


	public static AcrossLeagueWin Instance = null;

	/// <summary>
	/// Caches label, grid and panel references by child path, because Start and the reply handler
	/// both use them. Instance is published here so other code can reach the open window.
	/// </summary>
	void Awake(){
		Instance = this;

		leaguePositionNum = transform.Find("leaguePositionNum").GetComponent<UILabel>();
		leagueHonorNum = transform.Find("leagueHonorNum").GetComponent<UILabel>();
		leagueMemberNum = transform.Find("leagueMemberNum").GetComponent<UILabel>();
		leaguePositionList = transform.Find("leaguePositionGridBox/leaguePositionList").GetComponent<UIGrid>();

		tipBox = transform.Find("tipBox").gameObject;

	}


	// Use this for initialization
	void Start () {

		UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(transform.Find("tipBt").gameObject).onClick = showTipBox;
		UIEventListener.Get(tipBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(tipBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		tipBox.gameObject.SetActive(false);
		
		// No data comes back from this call; the reply arrives later through requestData with type
		// 16005.
		Net.send (16005);



	}

	void showTipBox(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		tipBox.gameObject.SetActive(true);
	}


	/// <summary>
	/// Decodes the payload by its message type and then routes it: 16005 rebuilds the list, and any
	/// other type goes to IncClass.getResult. An exception thrown by a handler is logged and
	/// reported, not rethrown.
	/// </summary>
	public void requestData (ServerData e)
	{
		
		
		ushort type = e.HeadData;
		object obj = Net.recv(type, e._data);
		
		try
		{
			switch(type)				
			{				
			case 16005:
				getLeaguePositionList(obj);
				break;
				
			default:
				IncClass.getResult(obj);
				break;				
				
				
			}
			
			
			
		}
		catch(System.Exception error)
		{
			Debug.Log(error.StackTrace);

			BuglyAgent.ReportException(error,this.name);
		}
		
		
		
		
		
		
	}





	void getLeaguePositionList(object obj){
		recv_index_fort_lib_get_guild_info vo = (recv_index_fort_lib_get_guild_info)obj;

		List<proto_index_map_info> score_rank_list = vo.fort_list;
		leaguePositionNum.text = score_rank_list.Count.ToString();
		leagueMemberNum.text = vo.member_count.ToString();
		leagueHonorNum.text = vo.score.ToString();
		
		GameObject itemLeaguePositionListPrefab = (GameObject)Resources.Load("ItemLeaguePositionList");
		
		// DestroyImmediate detaches the child at once, so childCount falls on each pass. Destroy
		// would only remove children at the end of the frame, and this loop would not finish.
		while (leaguePositionList.transform.childCount > 0) 
		{
			DestroyImmediate(leaguePositionList.transform.GetChild(0).gameObject);
		}
		for(int i = 0; i < score_rank_list.Count; i++)
		{
			proto_index_map_info info = score_rank_list[i];
			
			ItemLeaguePositionList jBoxItem = NGUITools.AddChild(leaguePositionList.gameObject, itemLeaguePositionListPrefab).AddComponent<ItemLeaguePositionList>();
			jBoxItem.initData(info);
			
			
		}
		leaguePositionList.repositionNow = true;
		
		
		
	}




	
	void clickCloseWin(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		closeWin();
	}
	public void closeWin(){
		Destroy(this.gameObject);
	}
	
	void OnDestroy(){
		
		Instance = null;
		Common.NowWin = null;
	}


}
