/*
 * Shows one activity task row with an optional info label, a current/needed progress label, up to
 * four goods slots and a claim button. Awake attaches ItemGoods and drag-scroll components to the
 * fixed slots. Start fills everything from the public fields and _state. Claiming switches to the
 * finished look, refreshes ActivityWin's buttons and sends the claim request carrying _id and
 * _activityId.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemActivityList : MonoBehaviour, IActivityItem {
	public int _activityId;
	public int _needActivityNum;
	public int _nowActivityNum;
	public string _name;
	public int _id;
	public string _info;
	
	public List<proto_goods_info> _goodsList;

	public int _state { get; set;}
	
	private UILabel needActivityNum;
	private UILabel activityNum;
	private UIButton rewardBt;
	private GameObject finishImg;
	private ItemGoods itemGoods1;
	private ItemGoods itemGoods2;
	private ItemGoods itemGoods3;
	private ItemGoods itemGoods4;
	
	private void Awake()
	{
		needActivityNum = transform.Find("needActivityNum").GetComponent<UILabel>();
		activityNum = transform.Find("activityNum").GetComponent<UILabel>();
		rewardBt = transform.Find("rewardBt").GetComponent<UIButton>();
		finishImg = transform.Find("finishImg").gameObject;
		itemGoods1 = transform.Find("itemGoods1").gameObject.AddComponent<ItemGoods>();
		itemGoods2 = transform.Find("itemGoods2").gameObject.AddComponent<ItemGoods>();
		itemGoods3 = transform.Find("itemGoods3").gameObject.AddComponent<ItemGoods>();
		itemGoods4 = transform.Find("itemGoods4").gameObject.AddComponent<ItemGoods>();
		itemGoods1.gameObject.AddComponent<UIDragScrollView>();
		itemGoods2.gameObject.AddComponent<UIDragScrollView>();
		itemGoods3.gameObject.AddComponent<UIDragScrollView>();
		itemGoods4.gameObject.AddComponent<UIDragScrollView>();
	}
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(rewardBt.gameObject).onClick = rewardGift;

		finishImg.gameObject.SetActive(false);
		
		// A null or empty _info hides the label rather than showing blank text.
		if(string.IsNullOrEmpty(_info))
		{
			needActivityNum.gameObject.SetActive(false);
		}
		else{
			needActivityNum.gameObject.SetActive(true);
			needActivityNum.text = _info;
		}
		// For example, 3 and 5 give "3/5". The label does no clamping, so 7 and 5 give "7/5".
		activityNum.text = _nowActivityNum + "/" + _needActivityNum;
		
		itemGoods2.gameObject.SetActive(false);
		itemGoods3.gameObject.SetActive(false);
		itemGoods4.gameObject.SetActive(false);
		// Unlike the sibling rows, the final else sends index 3 and every later index to
		// itemGoods4. A fifth entry therefore overwrites the fourth slot's data.
		for(int i=0;i<_goodsList.Count;i++)
		{
			ItemGoods item = null;
			if(i==0)
			{
				item = itemGoods1;
			}
			else if(i==1)
			{
				item = itemGoods2;
			}
			else if(i==2)
			{
				item = itemGoods3;
			}
			else{
				item = itemGoods4;
			}
			item.gameObject.SetActive(true);
			item.initData(_goodsList[i]);
		}
		
		// Only state 1 enables the button. States other than 1 and 2 leave it visible but
		// disabled.
		rewardBt.isEnabled = _state==1;
		
		if(_state==2)
		{
			rewardBt.gameObject.SetActive(false);
			finishImg.gameObject.SetActive(true);
			
			// Moving a finished row to the last sibling puts it after its siblings in the parent.
			// rewardGift does not do this, so a row claimed now keeps its place until it is
			// rebuilt.
			transform.SetAsLastSibling();
		}
	}
	private void rewardGift(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		rewardBt.gameObject.SetActive(false);
		finishImg.gameObject.SetActive(true);
		_state = 2;
		ActivityWin.Instance.refreshBt();
		
		send_activity_data_receive_goods sendObj = new send_activity_data_receive_goods();
		sendObj.activity_list_id = _id;
		sendObj.activity_type_id = _activityId;
		
		Net.send(14402,sendObj);
	}
}
