/*
 * Shows one battle map with its name, planet texture, time span, team count and state. The join
 * and member buttons work only when the state is 1. Joining stores the map into the Common battle
 * fields and opens WarWin. The member button records the map on LeagueBattleWin when that window
 * exists, then requests the map's user list from the server.
 */
using UnityEngine;
using System;

public class ItemActiveLeagueBattleList : MonoBehaviour {
	
	private long _id;
	private string _name;
	private UILabel stationName;
	private UITexture planetImg;
	private UILabel battleTime;
	private UILabel teamNum;
	private UISprite bg;
	private UILabel state;
	private UIButton joinBt;
	private UIButton memberBt;
	
	void Awake () {
		stationName = transform.Find("stationName").GetComponent<UILabel>();
		planetImg = transform.Find("planetImg").GetComponent<UITexture>();
		battleTime = transform.Find("battleTime").GetComponent<UILabel>();
		teamNum = transform.Find("teamNum").GetComponent<UILabel>();
		bg = transform.Find("bg").GetComponent<UISprite>();
		state = transform.Find("state").GetComponent<UILabel>();
		joinBt = transform.Find("joinBt").GetComponent<UIButton>();
		memberBt = transform.Find("memberBt").GetComponent<UIButton>();	
	}
	
	void Start(){
		UIEventListener.Get(joinBt.gameObject).onClick = joinBattle;
		UIEventListener.Get(memberBt.gameObject).onClick = showMemberInfoBox;
	}
	
	public void initData(proto_map_info __bVo) {
		_id = __bVo.id;
		string pic = __bVo.pic;
		_name = __bVo.name;
		string begin_time = IncClass.convertLongToDateTimeStr(__bVo.begin_time);
		string end_time = IncClass.convertLongToDateTimeStr(__bVo.end_time);
		int nowNum = __bVo.now_num;
		int maxNum = __bVo.max_num;
		string bg_pic = __bVo.bg_pic;
		int st = __bVo.state;
		stationName.text = _name;
		bg.spriteName = bg_pic;
		// The text is looked up at 714 plus the state, so each state value picks its own string.
		state.text = IncClass.Inter(714+st);
		planetImg.mainTexture = (Texture2D)Resources.Load(pic);
		battleTime.text = begin_time+"~"+end_time;
		// Shown as current/maximum, for example 3/10.
		teamNum.text = nowNum+"/"+maxNum;
		if(st == 1){
			joinBt.isEnabled = true;
			memberBt.gameObject.SetActive(true);
		}else{
			joinBt.isEnabled = false;
			memberBt.gameObject.SetActive(false);
		}
	}
	
	//参与战斗
	private void joinBattle(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		// These Common fields are set before WarWin opens. The sort id 8 and battle type 5 are
		// fixed for this kind of battle.
		Common.battleMapId = _id;
		Common.battleMapSortId = 8;
		Common.battleTUserName = string.Format(IncClass.Inter(456), _name);
		Common.battleType = 5;
		Main.Instance.OpenWindow("WarWin");
	}
	
	//查看成员
	private void showMemberInfoBox(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		// The id and name are stored only when LeagueBattleWin exists; request 14701 is sent
		// either way.
		if(LeagueBattleWin.Instance){
			LeagueBattleWin.Instance._readyId = _id;
			LeagueBattleWin.Instance._readyName = _name;
		}
		send_stargate_lib_get_user_list data = new send_stargate_lib_get_user_list();
		data.plant_id = _id;
		Net.send((UInt16)14701, data);
	}
}
