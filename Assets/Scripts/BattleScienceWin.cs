/*
 * Runs the battle science tree: shows free and total science points, opens a detail box for a
 * node, and asks the server to upgrade or reset nodes. Awake adds an ItemBattleScienceList to each
 * child of sciencePanel; later code finds a node as "scienceImg" plus its position number. Start
 * requests the list, getScienceList fills scienceList and computes the used points, and
 * checkIsLock marks every node whose prerequisite is not met. An upgrade reply, handled in
 * refreshScience, reinitialises the changed nodes and adds one used point. Reset first asks the
 * server for the price, then confirms with the user before sending the real request.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleScienceWin : MonoBehaviour 
{
	private UIPanel scienceUpBox;
	private UIPanel sciencePanel;
	private UIButton scienceLvUpBt;
	private UILabel battleScienceNum;
	
	public static BattleScienceWin Instance;
	
	/// <summary>
	/// nowUseSp is the number of points spent and allSp the total the server grants; the label
	/// shows allSp minus nowUseSp over allSp.
	/// </summary>
	private int nowUseSp;
	private int allSp;
	
	/// <summary>
	/// Filled only in getScienceList; checkIsLock and the prerequisite check in sendScienceUp
	/// search it for prerequisites.
	/// </summary>
	private List<ItemBattleScienceList> scienceList = new List<ItemBattleScienceList>();
	/// <summary>
	/// The node whose detail box was opened last; refreshScience uses it to redraw that box after
	/// an upgrade.
	/// </summary>
	public ItemBattleScienceList nowScienceItem;
	
	void Awake()
	{
		Instance = this;
		scienceUpBox = transform.Find("scienceUpBox").GetComponent<UIPanel>();
		scienceLvUpBt = (UIButton)scienceUpBox.transform.Find("scienceLvUpBt").GetComponent<UIButton>();
			
		sciencePanel = transform.Find("scienceBox/cutBox/sciencePanel").GetComponent<UIPanel>();	
		
		battleScienceNum = transform.Find("battleScienceNum").GetComponent<UILabel>();
		
		// Every direct child of the panel gets an item component here, before any data arrives.
		// The nodes are then filled by position rather than created.
		for(int i=0; i < sciencePanel.transform.childCount; i++){
			sciencePanel.transform.GetChild(i).gameObject.AddComponent<ItemBattleScienceList>();
		}
	}
	
	void Start()
	{
		UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(scienceUpBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(scienceUpBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(scienceLvUpBt.gameObject).onClick = sendScienceUp;
		UIEventListener.Get(transform.Find("refreshBt").gameObject).onClick = sendAskResetScience;
		
		scienceUpBox.gameObject.SetActive(false);
		
		send_science_science_list _gVo = new send_science_science_list();
		// Type 2 is sent both here and on a free reset, so the list is always reloaded the same
		// way.
		_gVo.type = 2;

		Net.send((ushort)MessageId.send_science_science_list, _gVo);
	}
	
	private void sendAskResetScience(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");

		send_reset_science _gVo = new send_reset_science();
		// is_ask true only asks for the reset price; resetSciencePoint decides from the reply
		// whether to reset now or ask the user.
		_gVo.is_ask = true;
		
		Net.send((ushort)MessageId.send_reset_science, _gVo);
	}
	
	private void sendResetSciencePoint(object obj)
	{

		send_reset_science _gVo = new send_reset_science();
		_gVo.is_ask = false;
		
		Net.send((ushort)MessageId.send_reset_science, _gVo);
	}
	
	private void sendScienceUp(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");

		// Nothing is sent while no node is selected or while the prerequisite or point checks
		// fail; a failed check shows tip 740 or 739.
		if(nowScienceItem == null){
			return;
		}
		// A node needs a prerequisite only when both _frontId and _frontLv are positive. The check
		// looks for the prerequisite node at level _frontLv or higher.
		if(nowScienceItem._frontId > 0 && nowScienceItem._frontLv > 0){
			ItemBattleScienceList temp = scienceList.Find(n=>n._scienceId == nowScienceItem._frontId && nowScienceItem._frontLv <= n._lv);
			if(temp == null){
				IncClass.tipTextWin(740);
				return;
			}
		}
		
		// This is an equality check: the request is blocked only when the used points exactly
		// equal the total.
		if(nowUseSp == allSp){
			IncClass.tipTextWin(739);
			return;
		}
		
		if(nowScienceItem){
			send_science_up_science _gVo = new send_science_up_science();
			_gVo.science_id = nowScienceItem._scienceId;
			Net.send((ushort)MessageId.send_science_up_science, _gVo);
		}
	}


	public void requestData(ServerData e)
	{
		ushort messageId = e.HeadData;
		object msgData = Net.recv(messageId, e._data);
		try{
			switch(messageId){
				case (ushort)MessageId.recv_science_science_list:
					getScienceList(msgData);
					break;
				case (ushort)MessageId.recv_reset_science:
					resetSciencePoint(msgData);
					break;
				case (ushort)MessageId.recv_science_ref:
					refreshScience(msgData);
					break;
				default:
					IncClass.getResult(msgData);
					break;
			}
		}catch(System.Exception ex){
			Debug.Log(ex.Message);
			BuglyAgent.ReportException(ex, name);
		}
	}
	
	private void refreshScience(object obj)
	{
		recv_science_ref _gVo = (recv_science_ref)obj;
	
		// Only the nodes in the reply are reinitialised, found again by position. scienceList
		// keeps the same components, so its entries show the new levels without being rebuilt.
		for(int i=0; i < _gVo.science_list.Count; i++){
			proto_science_info temp = _gVo.science_list[i];
			int pos = temp.position;
			ItemBattleScienceList _item = sciencePanel.transform.Find("scienceImg"+pos).GetComponent<ItemBattleScienceList>();
			
			
			
			if(_item){
				_item.initData(temp);
				if(nowScienceItem == _item){
					showScienceUpBox(_item);
				}
			}
		}
		checkIsLock();
		
		// The increment happens inside the expression, so the field is updated before the text is
		// built. With allSp 10 and nowUseSp 4, nowUseSp becomes 5 and the label reads "5/10".
		battleScienceNum.text = (allSp-(nowUseSp+=1)) + "/" + allSp;
	}
	
	private void resetSciencePoint(object obj)
	{
		recv_reset_science _gVo = (recv_reset_science)obj;
		
		// A price of 0 reloads the list at once; a positive price opens a confirm dialog that
		// calls sendResetSciencePoint; a negative price does nothing.
		if (_gVo.need_money == 0){
			send_science_science_list _temp = new send_science_science_list();
			_temp.type = 2;
			Net.send((ushort)MessageId.send_science_science_list, _temp);
		}else if(_gVo.need_money > 0){
			IncClass.confirmWin(string.Format(IncClass.Inter(727), _gVo.need_money), sendResetSciencePoint, null);
		}
	}
	
	private void getScienceList(object obj)
	{
		recv_science_science_list _gVo = (recv_science_science_list)obj;
		
		allSp = _gVo.battle_sp;
		
		// A new list replaces the old one, so nodes missing from this reply drop out of
		// prerequisite checks.
		scienceList = new List<ItemBattleScienceList>();
		
		nowUseSp= 0;
		for(int i=0; i < _gVo.science_list.Count; i++){
			proto_science_info temp = _gVo.science_list[i];
			int pos = temp.position;
			ItemBattleScienceList _item = sciencePanel.transform.Find("scienceImg"+pos).GetComponent<ItemBattleScienceList>();
			
			if(_item){
				_item.initData(temp);
				
				// Only nodes above level 0 count toward spent points; for example, nodes with
				// _useSp 2 and 3 at levels 1 and 0 give nowUseSp 2.
				if(_item._lv > 0){
					nowUseSp+= _item._useSp;
				}
				scienceList.Add(_item);
			}
			
		}
		checkIsLock();
		battleScienceNum.text = (allSp-nowUseSp) + "/" + allSp;
		
	}
	
	private void checkIsLock()
	{
		for(int i=0; i < scienceList.Count; i++){
			var _checkItem = scienceList[i];
			
			// Example: a node with _frontId 7 and _frontLv 3 stays locked while node 7 is at level
			// 2 and unlocks once it reaches level 3. Nodes without a prerequisite are always
			// unlocked.
			if(_checkItem._frontId > 0 && _checkItem._frontLv > 0){
				ItemBattleScienceList _item = scienceList.Find(n=>n._scienceId == _checkItem._frontId && _checkItem._frontLv <= n._lv);
				if(_item == null){
					_checkItem.checkIsLock(true);
				}else{
					_checkItem.checkIsLock(false);
				}
			}else{
				_checkItem.checkIsLock(false);
			}
		}
	}
	
	public void showScienceUpBox(ItemBattleScienceList __item)
	{
		nowScienceItem = __item;
		
		scienceUpBox.gameObject.SetActive(true);
		
		UISprite scienceImg = (UISprite)scienceUpBox.transform.Find("scienceImg").GetComponent<UISprite>();
		UILabel scienceName = (UILabel)scienceUpBox.transform.Find("scienceName").GetComponent<UILabel>();
		UILabel scienceLvNow = (UILabel)scienceUpBox.transform.Find("lvNumNow").GetComponent<UILabel>();
		UILabel scienceLvNext = (UILabel)scienceUpBox.transform.Find("lvNumNext").GetComponent<UILabel>();
		
		UILabel scienceEffect = (UILabel)scienceUpBox.transform.Find("scienceQuality").GetComponent<UILabel>();
		UILabel scienceEffectNow = (UILabel)scienceEffect.transform.Find("qualityNumNow").GetComponent<UILabel>();
		UILabel scienceEffectNext = (UILabel)scienceEffect.transform.Find("qualityNumNext").GetComponent<UILabel>();
		
		UILabel costBattleSciencePoint = (UILabel)scienceUpBox.transform.Find("costBattleSciencePoint").GetComponent<UILabel>();
		
		GameObject fullBox = scienceUpBox.transform.Find("fullLevel").gameObject;
		GameObject tips = scienceUpBox.transform.Find("tips").gameObject;
		// The cost always shows 1, matching the single point refreshScience adds. The button is
		// enabled and the cost drawn in the normal colour only while free points remain.
		costBattleSciencePoint.text = "1";
		costBattleSciencePoint.color = (allSp - nowUseSp > 0) ?  ColorType.NoColor : ColorType.RedColor;
		scienceLvUpBt.isEnabled = (allSp - nowUseSp > 0) ? true : false;
		
		scienceImg.spriteName = __item._pic;
		scienceName.text = __item._name;
		scienceLvNow.text = "Lv." + __item._lv;
		scienceLvNext.text = "Lv." +(__item._lv + 1);
		
		float nowEff = 0f;
		if(__item._effList != null && __item._effList.Count > 0){
			proto_eff_info temp =__item._effList[0];
			scienceEffect.text = temp.eff_name;
			nowEff = temp.eff_num;
			
			scienceEffectNow.text = nowEff.ToString("f0");
			
			// Values strictly between 0 and 1 are shown as percentages, so 0.05 becomes "5%";
			// anything else is rounded to a whole number, so 12.4 becomes "12".
			if(nowEff > 0 && nowEff < 1){
				scienceEffectNow.text = (nowEff*100).ToString("f0") + "%";
			}
			scienceEffectNow.gameObject.SetActive(true);
		}
		
		float nextEff = 0f;
		if(__item._effListNext != null && __item._effListNext.Count > 0){
			proto_eff_info temp = __item._effListNext[0];
			
			nextEff = temp.eff_num;
			
			scienceEffectNext.text = nextEff.ToString("f0");
			
			// The next value has no lower bound here, so 0 or a negative value is also shown as a
			// percentage, and 0 appears as "0%".
			if(nextEff < 1){
				scienceEffectNext.text = (nextEff*100).ToString("f0") + "%";
			}
			scienceEffectNext.gameObject.SetActive(true);
			
			costBattleSciencePoint.gameObject.SetActive(true);
			scienceLvUpBt.gameObject.SetActive(true);
			fullBox.gameObject.SetActive(false);
			
			scienceLvNext.gameObject.SetActive(true);
		}else{
			scienceEffectNext.gameObject.SetActive(false);
			scienceLvUpBt.gameObject.SetActive(false);
			costBattleSciencePoint.gameObject.SetActive(false);
			fullBox.gameObject.SetActive(true);
			
			scienceLvNext.gameObject.SetActive(false);
		}
		
		
		// For single-level nodes, each effect value is shown only when it is above zero.
		if(nowScienceItem._maxLv == 1){
			scienceEffectNow.gameObject.SetActive(nowEff >0 || nextEff > 0);
			scienceEffectNext.gameObject.SetActive(nextEff > 0);
		}
		
		tips.gameObject.SetActive(nowScienceItem._isLock);
		// Locking overrides the state set above: the tips are shown, and the button, the cost and
		// the full-level marker are all hidden.
		if(nowScienceItem._isLock){
			scienceLvUpBt.gameObject.SetActive(false);
			costBattleSciencePoint.gameObject.SetActive(false);
			fullBox.gameObject.SetActive(false);
		}
	}
	
	private void clickCloseWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		closeWin();
	}
	
	public void closeWin()
	{
		// Destroying the object triggers OnDestroy, which clears the static references.
		Destroy(gameObject);
	}
	
	void OnDestroy()
	{
		Instance = null;
		Common.NowWin = null;
	}
}
