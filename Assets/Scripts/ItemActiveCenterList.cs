/*
 * Shows one activity-center entry: its name, picture, HH:mm time range, half-size goods icons,
 * whether it has started, and whether the player's level unlocks it. initData must run before the
 * entry is used. The goto button then routes by _type to the matching window. For league-bound
 * types, a player without a league is first asked to join one. ActiveCenterWin is closed after
 * every click.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ItemActiveCenterList : MonoBehaviour {
	
	public int _type;
	private int _mapX;
	private int _mapY;
	public bool _isLock;
	public bool _isStart;

	private UILabel comeTip;
	private UILabel activeName;
	private UISprite activePic;
	private UILabel activeTime;
	private UIButton gotoBt;
	private UIGrid goodsList;
	private UILabel lockTip;
	
	void Awake () {
		comeTip = transform.Find("comeTip").GetComponent<UILabel>();
		activeName = transform.Find("activeName").GetComponent<UILabel>();
		activePic = transform.Find("activePic").GetComponent<UISprite>();
		activeTime = transform.Find("activeTime").GetComponent<UILabel>();
		gotoBt = transform.Find("gotoBt").GetComponent<UIButton>();
		goodsList = transform.Find("goodsList").GetComponent<UIGrid>();
		lockTip = transform.Find("lockTip").GetComponent<UILabel>();	
	}

	void Start(){
		UIEventListener.Get(gotoBt.gameObject).onClick = gotoActive;
	}

	public void initData(proto_active_remind_type_info __aVo){
		string name = __aVo.name;
		string pic = __aVo.pic;
		List<proto_goods_info> glist = __aVo.goods_list;
		_type = __aVo.type;
		int beginTime = __aVo.begin_time;
		int endTime = __aVo.end_time;
		int limitLv = __aVo.limit_lv;
		_mapX = __aVo.x;
		_mapY = __aVo.y;
		//----------------
		int comeSecondTime = 0;
		DateTime beginDateTime = System.Convert.ToDateTime(IncClass.convertLongToDateTimeStr(beginTime));
		DateTime endDateTime = System.Convert.ToDateTime(IncClass.convertLongToDateTimeStr(endTime));
		// Seconds until the start, measured from Common.systemTime. If the start is 20:00 and now
		// is 19:58, the value is 120, which is over 60, so _isStart stays false. If now is 20:10,
		// the value is -600, and the seconds left until the end decide instead: a positive value
		// means the activity is running.
		comeSecondTime = (int)(beginDateTime - Common.systemTime).TotalSeconds;
		_isStart = false;
		if(comeSecondTime>60){//即将开始
		}else if(comeSecondTime<0){
			int comeSecondTime_tmp =  (int)(endDateTime - Common.systemTime).TotalSeconds;
			if(comeSecondTime_tmp>0){
				comeSecondTime = comeSecondTime_tmp;
				_isStart = true;
			}else{
				comeSecondTime = 0;
			}
		}else{
			comeSecondTime = 0;
		}
		//----------------
		activeName.text = name;
		activePic.spriteName = pic;
		activeTime.text = beginDateTime.ToString("HH:mm")+"-"+endDateTime.ToString("HH:mm");
		//goods
		if(glist!=null){
			for(int i=0;i<glist.Count;i++){
				proto_goods_info gVo = glist[i];
				ItemGoods thisItemGoods = NGUITools.AddChild(goodsList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
				thisItemGoods.initData(gVo);
				thisItemGoods.transform.localScale = new Vector3(0.5f, 0.5f, 0);
				thisItemGoods.hideNum();
			}
			goodsList.repositionNow = true;
		}
		//---------------
		if(_isStart){
			comeTip.gameObject.SetActive(false);
			gotoBt.isEnabled = true;
		}else{
			comeTip.gameObject.SetActive(true);
			gotoBt.isEnabled = false;
		}
		// The level lock wins over _isStart. A locked row hides the goto button entirely and shows
		// lockTip filled with the required level.
		if(limitLv>Common.userVo.user_lv){
			_isLock = true;
			lockTip.gameObject.SetActive(true);
			lockTip.text = string.Format(IncClass.Inter(825), limitLv);
		}else{
			_isLock = false;
			lockTip.gameObject.SetActive(false);
		}
		gotoBt.gameObject.SetActive(!_isLock);
	}

	//前往
	private void gotoActive(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		// Types 1, 3, 4, 9 and 10 need a non-zero Common.userVo.league_id. With 0, a confirm
		// window offers goJoinLeague instead. Any unlisted type only reaches the close below.
		switch(_type){
		case 1://联盟战
			if(Common.userVo.league_id == 0){
				IncClass.confirmWin(IncClass.Inter(770), goJoinLeague);
			}else{
				Main.Instance.OpenWindow("LeagueBattleWin");
			}
			break;
		case 2://世界BOSS
			Main.Instance.OpenWindow("ActiveBossTipWin");
			Main.Instance.OpenWindow("WorldMapWin");
			break;
		case 3://全矿区战、10跨服
		case 10:
			if(Common.userVo.league_id == 0){
				IncClass.confirmWin(IncClass.Inter(770), goJoinLeague);
			}else{
				// Types 3 and 10 share BaseBattleWin and differ only in Common.baseBattleType (0
				// or 1), which is set before the window opens.
				if(_type == 3){
					Common.baseBattleType = 0;
				}else if(_type == 10){
					Common.baseBattleType = 1;
				}
				Main.Instance.OpenWindow("BaseBattleWin");
			}
			break;
		case 4://军团团战
			if(Common.userVo.league_id == 0){
				IncClass.confirmWin(IncClass.Inter(770), goJoinLeague);
			}else{
				Main.Instance.OpenWindow("LeagueRaidWin");
			}
			break;
		case 6://资源战
			Main.Instance.OpenWindow("ActiveResTipWin");
			Main.Instance.OpenWindow("WorldMapWin");
			break;
		case 7://遗迹
			// An existing RelicsWin is re-initialised rather than opened again.
			if(RelicsWin.Instance){
				RelicsWin.Instance.initData();
			}else{
				Main.Instance.OpenWindow("RelicsWin");
			}
			break;
		case 8://逃生战役
			Main.Instance.OpenWindow("ActiveEscapeTipWin");
			break;
		case 9://军团之战
			if(Common.userVo.league_id == 0){
				IncClass.confirmWin(IncClass.Inter(770), goJoinLeague);
			}else{
				Main.Instance.OpenWindow("LeagueCompetitionWin");
			}
			break;
		default:
			break;
		}
		// Runs for every type, including when only the join-league confirm was shown.
		ActiveCenterWin.Instance.closeWin();
	}
	//去加入军团
	private void goJoinLeague(object obj){
		Main.Instance.OpenWindow("LeagueWin");
	}
}
