/*
 * Shows a map event's NPC, description, target, tip and reward goods, and lets the player start a
 * battle from it. Awake caches the child widgets, and Start wires the buttons and, when
 * Common.nowMapItem is set, sends request 13400 with that item's map id. The reply comes back
 * through requestData, which decodes it and passes it to getEventInfo to fill the labels and the
 * three goods slots. The start button copies the selected map item into Common's battle fields
 * before opening WarWin.
 */
using System.Collections.Generic;
using UnityEngine;

/** 事件 战争面板 */
public class EventWin : MonoBehaviour {

	/// <summary>
	/// Set in Awake and reset to null in OnDestroy, so it holds either the live panel or null.
	/// </summary>
	public static EventWin Instance;

	private UILabel npcName;	

	private UISprite npcImg;

	private UILabel eventInfo;

	private UILabel eventTarget;

	private UILabel eventTip;

	private UILabel eventTime;

	private UIButton lookBt;

	private ItemGoods itemGoods1;

	private ItemGoods itemGoods2;

	private ItemGoods itemGoods3;

	/// <summary>
	/// Countdown value that timer shows through IncClass.secondToTime2, but only while it is above
	/// zero.
	/// </summary>
	private int _time;
	
	void Awake() {
		Instance = this;

		npcName			= transform.Find ("npcName").GetComponent<UILabel> ();
		eventInfo		= transform.Find ("eventInfo").GetComponent<UILabel> ();
		eventTarget		= transform.Find ("eventTarget").GetComponent<UILabel> ();
		eventTip		= transform.Find ("eventTip").GetComponent<UILabel> ();
		npcImg			= transform.Find ("npcImg").GetComponent<UISprite> ();
		lookBt			= transform.Find ("lookBt").GetComponent<UIButton>();
		eventTime		= transform.Find ("eventTime").GetComponent<UILabel>();

		// AddComponent attaches a new ItemGoods to each slot object rather than looking up an
		// existing one.
		itemGoods1		= transform.Find ("itemGoods1").gameObject.AddComponent<ItemGoods>();
		itemGoods2		= transform.Find ("itemGoods2").gameObject.AddComponent<ItemGoods> ();
		itemGoods3		= transform.Find ("itemGoods3").gameObject.AddComponent<ItemGoods> ();
	}

	void Start() {
		UIEventListener.Get (transform.Find ("closeBt").gameObject).onClick = closeWin;
		UIEventListener.Get (transform.Find ("startBt").gameObject).onClick = openWarWin;
		UIEventListener.Get (lookBt.gameObject).onClick = openUserInfoWin;

		lookBt.gameObject.SetActive (true);
		if (Common.nowMapItem != null) {
			// The view button stays visible only for sort ids 12 and 14. When there is no map
			// item, it stays visible.
			if(Common.nowMapItem._sortId == 14 || Common.nowMapItem._sortId == 12){
				lookBt.gameObject.SetActive(true);
			}else{
				lookBt.gameObject.SetActive(false);
			}
		}

		// The time label stays hidden until a reply arrives and getEventInfo sets it again.
		eventTime.gameObject.SetActive (false);
		if (Common.nowMapItem != null) {
			send_get_map_event_info send = new send_get_map_event_info ();
			// The event info request is sent only when a map item is selected.
			send.map_id = Common.nowMapItem._id;
			Net.send (13400, send);
		}
	}

	private void openUserInfoWin(GameObject go){
		if (Common.nowMapItem != null) {
			Main.Instance.OpenWindow("UserInfoWin");
		}
	}

	private void openWarWin(GameObject go){
		SoundAction.PlayUISound("buttonAll");

		if (Common.nowMapItem != null) {
			// These Common fields are filled before OpenWindow, so they already hold this item's
			// values when WarWin opens.
			Common.battleId			= Common.nowMapItem._battleId;
			Common.battleMapId		= Common.nowMapItem._id;
			Common.battleMapSortId	= Common.nowMapItem._sortId;
			// Map coordinates are divided by 200 and truncated. For example, 650 gives 3.
			Common.battleMapX		= (int)(Common.nowMapItem._mapX/200f);
			Common.battleMapY		= (int)(Common.nowMapItem._mapY/200f);
			Common.battleTUserName	= Common.nowMapItem._name;
			Common.battleTUserId	= Common.nowMapItem._userId;
			Common.battleAreaId     = Common.mapAreaId;
			Main.Instance.OpenWindow(
				"WarWin"
				);
		}
	}

	public void requestData(ServerData e) {
		
		ushort keyCode = e.HeadData;
		// Net.recv takes the code and the raw payload and returns an object whose type depends on
		// the code, which the matching case then casts.
		object backData = Net.recv(keyCode, e._data );
		
		try {
			switch(keyCode) {
			case 13400://获得地图事件
				getEventInfo(backData);
				break;
			default:
				IncClass.getResult(backData);//统一处理异常
				break;
			}
		}catch (System.Exception msg){
			Debug.Log(msg.Message);
			BuglyAgent.ReportException(msg,this.name);
		}
	}

	private void getEventInfo(object obj){

		recv_get_map_event_info recv = (recv_get_map_event_info)obj;

		npcName.text		= recv.npc_name;
		npcImg.spriteName	= recv.npc_pic;
		eventInfo.text		= recv.info;
		eventTarget.text	= recv.target_info;
		eventTip.text		= recv.tip_info;
		// _time is always 0 here, so the countdown branch never runs and eventTime stays hidden.
		_time				= 0;

		if (_time > 0){
			eventTime.gameObject.SetActive(true);
			CancelInvoke("timer");
			InvokeRepeating("timer",0,1);
		}else{
			eventTime.gameObject.SetActive(false);
		}
		
		List<proto_goods_info> goodsVos = recv.goods_list;
		// An empty list leaves all three slots untouched.
		for (int i = 0; i < goodsVos.Count; i++){
			proto_goods_info vo = goodsVos[i];
			ItemGoods item = null;
			// Goods 0 and 1 go to their own slots, and every later index shares slot 3, so the
			// last one wins.
			if(i == 0){
				item = itemGoods1;
			}else if(i == 1){
				item = itemGoods2;
			}else{
				item = itemGoods3;
			}
			
			item.gameObject.SetActive(true);
			item.initData(vo);
		}
	}

	/// <summary>
	/// Runs every second through InvokeRepeating. It only redraws the text and never changes _time.
	/// </summary>
	private void timer(){
		if (_time > 0) {
			eventTime.text = IncClass.secondToTime2(_time);
		}
	}
	
	public void closeWin(GameObject go) {
		SoundAction.PlayUISound("buttonAll");

		// Destroying the GameObject triggers OnDestroy, which clears the static references.
		Destroy(this.gameObject);
	}
	
	void OnDestroy() {
		Instance = null;
		Common.NowWin = null;
	}


	
	
}
