/*
 * Detail window for the fort held in AcrossWin.Instance.nowPositionItem. Start requests the fort
 * info (16003), and requestData routes each reply. A 16003 reply fills the name, description,
 * production countdown and the goods and hired-team grids. A 15905 reply fills the three hire
 * slots. A 15902 reply, sent after a hire, re-requests 16003 so the lists refresh. The countdown
 * runs by InvokeRepeating on timer and also re-requests 16003 when it reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;



public class AcrossPositionWin : MonoBehaviour {

	UILabel positionName;//据点名称
	UISprite userImg;//据点头像

	UILabel positionInfo;//据点介绍
	UILabel positionGoodsTime;//产量时间进度

	UILabel rigNum;//雇佣数

	GameObject hireBox;//雇佣界面

	UIGrid positionGoodsList;//产量列表
	UIGrid rigList;//雇佣中列表



	public static AcrossPositionWin Instance = null;


	/// <summary>
	/// _needTime is the full production period and _lastTime the seconds left, both taken from the
	/// 16003 reply; timer counts _lastTime down.
	/// </summary>
	int _needTime;
	int _lastTime;
	
	void Awake(){
		Instance = this;

		hireBox = transform.Find("hireBox").gameObject;



		positionName = transform.Find("positionName").GetComponent<UILabel>();
		userImg = transform.Find("userImg").GetComponent<UISprite>();
		
		positionInfo = transform.Find("positionInfo").GetComponent<UILabel>();
		positionGoodsTime = transform.Find("positionGoodsTime").GetComponent<UILabel>();

		rigNum = transform.Find("rigNum").GetComponent<UILabel>();

		positionGoodsList = transform.Find("positionGoodsListBox/positionGoodsGridBox/positionGoodsList").GetComponent<UIGrid>();
		rigList = transform.Find("leagueRigGridBox/leagueRigList").GetComponent<UIGrid>();


		// Each of the three hire buttons gets an ItemData here. getHireList then stores a team id
		// and price on it, and sendHire reads them back.
		for (int i = 0; i < 3; i++) {
			hireBox.transform.Find("hireBox" + (i + 1) + "/hireBt").gameObject.AddComponent<ItemData>();
		}
		

	}


	// Use this for initialization
	void Start () {
		// Every request in this window takes the fort id from AcrossWin.Instance, so without that
		// window this one closes itself at once.
		if(AcrossWin.Instance == null){
			closeWin();
			return;
		}

		UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(hireBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

		UIEventListener.Get(transform.Find("hireBt").gameObject).onClick = showHireBox;

		for (int i = 0; i < 3; i++) {
			UIEventListener.Get(hireBox.transform.Find("hireBox" + (i + 1) + "/hireBt").gameObject).onClick = sendHire;
		}

		hireBox.gameObject.SetActive(false);

		rigNum.text = AcrossWin.Instance.nowPositionItem._rigNum.ToString();


		send_index_fort_lib_look_index_info vo = new send_index_fort_lib_look_index_info ();
		vo.index_fort_id = (int)AcrossWin.Instance.nowPositionItem._id;
		Net.send (16003,vo);



	}


	/// <summary>
	/// Only asks for the team list; the panel opens in getHireList when the 15905 reply arrives.
	/// </summary>
	void showHireBox(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		Net.send (15905);
	}


	/// <summary>
	/// Shared by all three slot buttons; the pressed button's ItemData supplies the team id.
	/// </summary>
	void sendHire(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		ItemData itemData = go.GetComponent<ItemData>();
		send_index_fort_lib_buy_fort_team vo = new send_index_fort_lib_buy_fort_team ();
		vo.index_fort_id = (int)AcrossWin.Instance.nowPositionItem._id;
		vo.team_id = itemData.id;
		Net.send (15902,vo);
	}



	public void requestData (ServerData e)
	{
		
		
		ushort type = e.HeadData;
		object obj = Net.recv(type, e._data);
		
		try
		{
			switch(type)				
			{				
			case 16003:
				getPositionInfo(obj);
				break;
			case 15905:
				getHireList(obj);
				break;
			case 15902:
				hireBack();
				break;
				
			default:
				IncClass.getResult(obj);
				break;				
				
				
			}
			
			
			
		}
		catch(System.Exception error)
		{
			Debug.Log(error.Message);

			BuglyAgent.ReportException(error,this.name);
		}
		
		
		
		
		
	}





	void hireBack(){
		send_index_fort_lib_look_index_info vo = new send_index_fort_lib_look_index_info ();
		vo.index_fort_id = (int)AcrossWin.Instance.nowPositionItem._id;
		Net.send (16003,vo);

	}





	void getHireList(object obj){
		recv_index_fort_lib_get_buy_index_team_list vo = (recv_index_fort_lib_get_buy_index_team_list)obj;
		hireBox.gameObject.SetActive(true);
		for (int i = 0; i < vo.team_list.Count; i++) {
			proto_index_fort_team_info info = vo.team_list[i];
			int battlePointNum = info.fire_power;
			int cardId = info.team_id;
			int needMoney = info.need_money;

			
			// The i-th team in the list fills child hireBox(i+1), matching the three slots set up
			// in Awake.
			GameObject box = hireBox.transform.Find("hireBox" + (i + 1)).gameObject;
			UILabel battlePoint = box.transform.Find("battlePoint").GetComponent<UILabel>();
			UILabel moneyNum = box.transform.Find("moneyNum").GetComponent<UILabel>();
			UIButton hireBt = box.transform.Find("hireBt").GetComponent<UIButton>();
			

			battlePoint.text = battlePointNum.ToString();
			moneyNum.text = needMoney.ToString();
			ItemData itemData = hireBt.GetComponent<ItemData>();

			itemData.id = cardId;
			itemData.needMoney = needMoney;


		}
		


	}




	void getPositionInfo(object obj){
		recv_index_fort_lib_look_index_info vo = (recv_index_fort_lib_look_index_info)obj;

		string nameStr = vo.name;
		string infoStr = vo.info;
		_needTime = vo.goods_time;
		_lastTime = vo.last_time;

		// Stops any running countdown first, so a refresh never leaves two timers decrementing the
		// same field.
		this.CancelInvoke ("timer");

		// For a fort with a league, the countdown starts only while seconds remain. For a fort
		// without one, the label shows the full period on both sides of the slash.
		if(AcrossWin.Instance.nowPositionItem._leagueId > 0){
			if(_lastTime > 0){
				this.InvokeRepeating ("timer", 0, 1);
			}
		}else{
			positionGoodsTime.text = IncClass.secondToTime(_needTime) + "/" + IncClass.secondToTime(_needTime);
		}


		positionName.text = nameStr;
		positionInfo.text = infoStr;


		// Empties the grid with DestroyImmediate so childCount reaches zero. The new items are
		// added after that, and repositionNow lets the grid lay them out.
		while (positionGoodsList.transform.childCount > 0) 
		{
			DestroyImmediate(positionGoodsList.transform.GetChild(0).gameObject);
		}
		
		List<proto_goods_info> goods_list = vo.goods_list;
		for (int i = 0; i < goods_list.Count; i++) {
			proto_goods_info info = goods_list[i];
			ItemGoods itemGoods = NGUITools.AddChild(positionGoodsList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
			itemGoods.initData(info);
			itemGoods.transform.localScale = new Vector3(0.7f,0.7f,0.7f) ;
			itemGoods.gameObject.AddComponent<UIDragScrollView>();
			
		}
		positionGoodsList.repositionNow = true;






		while (rigList.transform.childCount > 0) 
		{
			DestroyImmediate(rigList.transform.GetChild(0).gameObject);
		}
		
		GameObject itemAcrossUserList = (GameObject)Resources.Load("ItemAcrossUserList");
		
		List<proto_index_fort_team_info> user_list = vo.user_list;
		for (int i = 0; i < user_list.Count; i++) {
			proto_index_fort_team_info info = user_list[i];
			ItemAcrossUserList aUserList = NGUITools.AddChild(rigList.gameObject, itemAcrossUserList).AddComponent<ItemAcrossUserList>();
			aUserList.initData(info);
			
		}


		rigList.repositionNow = true;






	}


	void timer(){
		if(_lastTime > 0){
			// The post-decrement shows the current value and then lowers it. Starting at 3, the
			// label reads 3, 2 and 1 on successive ticks, and the fourth tick finds 0.
			positionGoodsTime.text = IncClass.secondToTime(_lastTime--) + "/" + IncClass.secondToTime(_needTime);
		}else{
			// At zero the timer stops and the fort info is fetched again. The new reply restarts
			// the countdown if its last_time is positive.
			this.CancelInvoke("timer");

			send_index_fort_lib_look_index_info vo = new send_index_fort_lib_look_index_info ();
			vo.index_fort_id = (int)AcrossWin.Instance.nowPositionItem._id;
			Net.send (16003,vo);


		}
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
