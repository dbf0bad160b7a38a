/*
 * Shows a slide-in panel listing the player's missions (fleets) fetched from the server, plus the
 * ship details of one chosen mission. Start wires the close handlers, hides the ship list and
 * calls refreshData, which clears the grid and sends request 11200. Replies come back through
 * requestData, which sends full lists (11200) and single-mission updates (11201) into itemVos,
 * matched by mission id. Closing slides the panel right with iTween, and that tween's completion
 * calls closeWin, which shows SysWin's battleListBt again and destroys the window.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class BattleListWin : MonoBehaviour {

	public UIGrid battleList;

	UISprite clickBox;
	UIPanel battleListBox;
	UIScrollView battleListGridBox;
	UIGrid shipInfoList;

	public static BattleListWin Instance;

	/// <summary>
	/// Row components keyed by their dataVo.id; addRefreshData looks a mission up here before
	/// creating a row, so one id maps to one row.
	/// </summary>
	public List<ItemBattleListWinBattleList> itemVos = new List<ItemBattleListWinBattleList>();

	void Awake(){
		Instance = this;
		battleListBox = transform.Find("battleListBox").GetComponent<UIPanel>();
		battleListGridBox = transform.Find("battleListBox/battleListGridBox").GetComponent<UIScrollView>();
		battleList = battleListGridBox.transform.Find("battleList").GetComponent<UIGrid>();
		
		clickBox = transform.Find("clickBox").GetComponent<UISprite>();
		shipInfoList = battleListBox.transform.Find("shipInfoList").GetComponent<UIGrid>();
		battleListBox.GetComponent<UIAnchor>().pixelOffset = new Vector2(0,0);
	}

	void Start () {
		UIEventListener.Get(transform.Find("battleListBox/closeBt").gameObject).onPress = closeMovie;
		UIEventListener.Get(clickBox.gameObject).onPress = closeMovie;
		battleListBox.transform.localPosition = new Vector3(Common.ScreenWidth / 2, battleListBox.transform.localPosition.y);
		shipInfoList.gameObject.SetActive(false);
		refreshData();
	}

	//刷新数据
	public void refreshData(){
		// DestroyImmediate removes the child at once so childCount falls each pass; a deferred
		// Destroy would leave the count unchanged and the loop would not end.
		while(battleList.transform.childCount > 0){
			DestroyImmediate(battleList.transform.GetChild(0).gameObject);
		}
		Net.send(11200);
	}

	public void requestData(ServerData e){
		ushort hearCode = e.HeadData;
		// Net.recv decodes the payload according to the head code; any exception from the handlers
		// is logged and reported rather than passed on.
		object obj = Net.recv(hearCode,e._data);
		try{
			switch(hearCode){
				case 11200:
					getBattleList(obj);
					break;
				case 11201:
					refreshBattleList(obj);
					break;
				default:
					IncClass.getResult(obj);
					break;
			}
		}catch(Exception ex){
			Debug.Log(ex.StackTrace);
			BuglyAgent.ReportException(ex, name);
		}
	}

	//刷新单个舰队
	void refreshBattleList(object obj){
		recv_ref_mission_list vo = (recv_ref_mission_list)obj;
		GameObject prefab = LoadRes.loadRes("ItemBattleListWinBattleList");
		//0表示舰队撤回
		if(vo.mission_info.mission_type == 0){
			// If no row has this id, nothing is removed, but the grid is still repositioned below.
			ItemBattleListWinBattleList item = itemVos.Find(n=>n.dataVo.id == vo.mission_info.id);
			if(item != null){
				Destroy(item.gameObject);
				itemVos.Remove(item);
			}
		}else{
			addRefreshData(vo.mission_info, prefab);
		}

		// Destroy only takes effect at the end of the frame, so the grid reposition is delayed
		// briefly instead of done at once.
		Invoke("sortTimer", 0.1f);
	}

	//获取舰队列表
	void getBattleList(object obj){
		recv_get_mission_list vo = (recv_get_mission_list)obj;
		GameObject prefab = LoadRes.loadRes("ItemBattleListWinBattleList");
		for(int i = 0 ; i < vo.mission_list.Count ; i ++){
			proto_mission_info temVo = vo.mission_list[i];
			addRefreshData(temVo, prefab);
		}
		Invoke("sortTimer", 0.1f);
	}

	void sortTimer(){
		battleList.repositionNow  = true;
	}
	/// <summary>
	/// Updates the row for this mission id in place, or adds a new grid child for it; initData runs
	/// in both cases.
	/// </summary>
	void addRefreshData(proto_mission_info __iVo, GameObject __prefab){
		ItemBattleListWinBattleList item = itemVos.Find(n=>n.dataVo.id == __iVo.id);
		if(item == null){
			item = NGUITools.AddChild(battleList.gameObject, __prefab).AddComponent<ItemBattleListWinBattleList>();
			itemVos.Add(item);
		}
		item.initData(__iVo);
	}
	

	void closeMovie(GameObject go, bool s){
		// onPress fires on both press (true) and release (false); only the press closes the
		// window.
		if(!s)return;
		clickBox.gameObject.SetActive(false);
		// Hides the click catcher first so it cannot trigger again, then slides the panel 322
		// units right in local space over 0.5 s and calls closeWin on this object with go.
		iTween.MoveTo(battleListBox.gameObject, iTween.Hash("x", (battleListBox.transform.localPosition.x + 322),"time", 0.5f, "isLocal", true, "onComplete", "closeWin", "onCompleteTarget", gameObject, "onCompleteParams", go));
	}

	//显示舰船列表
	public void showRigList(ItemBattleListWinBattleList __item){
		// Same immediate-destroy loop as refreshData, so old ship rows are gone before new ones
		// are added.
		while(shipInfoList.transform.childCount > 0){
			DestroyImmediate(shipInfoList.transform.GetChild(0).gameObject);
		}
		shipInfoList.gameObject.SetActive(true);
		GameObject prefab_shipList = LoadRes.loadRes("ItemBattleListWinShipInfoList");
		for(int i = 0 ; i < __item.dataVo.rig_list.Count ; i ++){
			proto_rig_info itemVo = __item.dataVo.rig_list[i];

			GameObject item = NGUITools.AddChild(shipInfoList.gameObject, prefab_shipList);
			Goods goods = IncClass.getGoodsVo(11, itemVo.rig_id);
			item.transform.Find("nameLab").GetComponent<UILabel>().text = goods._name;
			// Rank is shown out of five stars, e.g. rank 3 gives a fill of 0.6.
			item.transform.Find("starImg").GetComponent<UISprite>().fillAmount = goods._rank/5f;
			// HP bar fill is the current share of max, e.g. 40 of 100 gives 0.4.
			item.transform.Find("hpBarImg").GetComponent<UISprite>().fillAmount = (float)itemVo.now_hp/(float)itemVo.max_hp;
		}
		shipInfoList.repositionNow = true;
	}
	//隐藏舰队列表
	public void hideRigList(){
		shipInfoList.gameObject.SetActive(false);
	}

	public void closeWin(GameObject go){
		if(SysWin.Instance){
			SysWin.Instance.battleListBt.gameObject.SetActive(true);
		}
		Destroy(this.gameObject);
	}


	void OnDestroy(){
		Instance = null;
		// Clears the shared references along with Instance so other code does not reach this
		// destroyed window.
		Common.NowWin = null;
	}
}
