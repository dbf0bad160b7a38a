/*
 * Each instance is one entry in an activity list that shows its own status and, when picked, fills
 * the shared ActivityWin panel. Awake caches the child widgets, and Start wires the click and then
 * calls initData, which draws the red dot, status tag, name and day countdown. A click or doChoose
 * goes through clickChoose, which sets the ActivityWin._isLoading flag so later picks return early
 * until it is cleared. choose then clears every sibling's highlight, opens the right panel, sends
 * a network request and stores this item as nowBt.
 */
using UnityEngine;
using System;

/// <summary>
/// Fields are filled by ActivityWin before Start, which shows them; several child labels are
/// optional in the prefab and null-checked.
/// </summary>
public class ItemActivityBt : MonoBehaviour {

	public string _name;
	public string _pic;
	public int _id;
	public int _activeTypeId;
	public string _info;
	public long _beginTime;
	public long _endTime;
	public bool _isHave;
	/// <summary>
	/// Picks which status tag is shown and whether the countdown label appears and what it counts
	/// to.
	/// </summary>
	public int _state;//0未开始  1进行中  2已完成

	private UILabel activityName;
	private UIButton activityBt;
	private UISprite redPoint;
	private UILabel timeLab;
	private GameObject chooseImg;
	private GameObject finishTip;//已到期
	private GameObject nowTip;//进行中
	private GameObject comeTip;//即将开放
	
	void Awake () {
		if(transform.Find("activityName")!=null){
			activityName = transform.Find("activityName").GetComponent<UILabel>();	
		}
		// redPoint, activityBt, chooseImg and nowTip are required children: if Find returns null,
		// the following GetComponent or gameObject call throws.
		redPoint = transform.Find("redPoint").GetComponent<UISprite>();
		activityBt = transform.Find("activityBt").GetComponent<UIButton>();
		if(transform.Find("timeLab") != null){
			timeLab = transform.Find("timeLab").GetComponent<UILabel>();
		}
		chooseImg = transform.Find("chooseImg").gameObject;
		if(transform.Find("finishTip") != null){
			finishTip = transform.Find("finishTip").gameObject;
		}
		nowTip = transform.Find("nowTip").gameObject;
		if(transform.Find("comeTip") != null){
			comeTip = transform.Find("comeTip").gameObject;
		}
		// The highlight starts hidden, and only choose turns it on.
		chooseImg.gameObject.SetActive(false);
	}
	
	void Start () {
		// The listener is attached in Start, so clicks can only arrive after initData has drawn
		// the fields.
		UIEventListener.Get(activityBt.gameObject).onClick = clickChoose;
		initData();
	}
	
	// 初始化数据
	public void initData(){
		redPoint.gameObject.SetActive(this._isHave);
		if(finishTip != null){
			finishTip.gameObject.SetActive(this._state == 2);
		}
		nowTip.gameObject.SetActive(this._state == 1);
		if(comeTip != null){
			comeTip.gameObject.SetActive(this._state == 0);
		}
		// For a type id of 0 or below, the label keeps its prefab text.
		if(activityName != null && this._activeTypeId > 0){
			activityName.text = _name;
		}
		activityBt.normalSprite = this._pic;
		if(timeLab != null){
			timeLab.gameObject.SetActive(!(this._state == 2));
			if(this._state == 0){
				DateTime bt = IncClass.LiunxTimeToDateTime(this._beginTime);
				TimeSpan bts = bt - Common.systemTime;
				// Partial days round up. With 1.2 days left this shows 2, and with 0.1 days it
				// shows 1.
				timeLab.text = string.Format(IncClass.Inter(1564), Mathf.CeilToInt((float)bts.TotalDays));
			}else if(this._state == 1){
				DateTime et = IncClass.LiunxTimeToDateTime(this._endTime);
				TimeSpan ets = et - Common.systemTime;
				timeLab.text = string.Format(IncClass.Inter(1565), Mathf.CeilToInt((float)ets.TotalDays));
			}
		}
	}
	
	// 选择活动
	private void clickChoose(GameObject go){
		// Returns before the sound plays and before any shared state is touched.
		if(ActivityWin.Instance._isLoading){
			return;
		}
		// A null object means the call came from doChoose, so no click sound plays.
		if(go != null){
			SoundAction.PlayUISound("buttonAll");
		}
		// The ids are written before choose runs, so the panel can read them when the reply
		// arrives.
		ActivityWin.Instance._activityId = _id;
		ActivityWin.Instance._activityType = _activeTypeId;
		ActivityWin.Instance._isLoading = true;
		choose();
	}

	/// <summary>
	/// Clears every sibling's highlight first so only this button stays selected.
	/// </summary>
	private void choose(){
		// 清空所有按钮选中状态
		for(int i=0;i<ActivityWin.Instance.activityBtList.transform.childCount;i++){
			// This loop includes this item too, so its own highlight is cleared and then set again
			// further down. Children without the component are skipped.
			ItemActivityBt abt = ActivityWin.Instance.activityBtList.transform.GetChild(i).GetComponent<ItemActivityBt>();
			if(abt){
				abt.cancelChoose();
			}
		}
		// 写入数据
		ActivityWin.Instance.topBg.spriteName = _pic;
		ActivityWin.Instance.activityName.text = _name;
		ActivityWin.Instance.activityInfo.text = _info;
		ActivityWin.Instance.activityTime.text = IncClass.convertLongToDateTimeStr(_beginTime) + " ~ " + IncClass.convertLongToDateTimeStr(_endTime);
		ActivityWin.Instance.setTipState(_state);
		chooseImg.gameObject.SetActive(true);
		// Type -1 is the sign-in panel, 16 the pay panel and 17 the shop panel; other positive
		// types use the shared list layout.
		ActivityWin.Instance.signBox.gameObject.SetActive(_activeTypeId == -1);
		ActivityWin.Instance.payBox.gameObject.SetActive(_activeTypeId == 16);
		ActivityWin.Instance.shopBox.gameObject.SetActive(_activeTypeId == 17);
		// Type -1 and type 0 hide both topBg and the list box. Type 0 also shows none of the three
		// special boxes.
		ActivityWin.Instance.topBg.gameObject.SetActive(_activeTypeId != 16 && _activeTypeId != 17 && _activeTypeId > 0);
		ActivityWin.Instance.activityListBox.gameObject.SetActive(_activeTypeId != 16 && _activeTypeId != 17 && _activeTypeId > 0);
		if(_activeTypeId == 16){
			// The pay and shop boxes must each have a child named timeLab, or this lookup throws.
			ActivityWin.Instance.payBox.transform.Find("timeLab").GetComponent<UILabel>().text = IncClass.convertLongToDateTimeStr(_beginTime) + " ~ " + IncClass.convertLongToDateTimeStr(_endTime);
		}else if(_activeTypeId == 17){
			ActivityWin.Instance.shopBox.transform.Find("timeLab").GetComponent<UILabel>().text = IncClass.convertLongToDateTimeStr(_beginTime) + " ~ " + IncClass.convertLongToDateTimeStr(_endTime);
		}
		// 发协议
		if(_activeTypeId > 0){
			send_get_activity_list data = new send_get_activity_list();
			data.activity_type_id = _id;
			Net.send((UInt16)14401, data);
		}else if(_activeTypeId == -1){
			Net.send((UInt16)14404);
		}
		// Set last, after every panel update, so nowBt points at the item whose data is shown.
		ActivityWin.Instance.nowBt = this;
	}

	/// <summary>
	/// Passing null selects this item without the click sound, and it obeys the same loading guard.
	/// </summary>
	public void doChoose(){
		clickChoose(null);
	}

	/// <summary>
	/// Only hides the highlight. ActivityWin's stored selection is left as it is.
	/// </summary>
	private void cancelChoose(){
		chooseImg.gameObject.SetActive(false);
	}
}
