/*
 * Shows one activity reward row with an info text, up to four goods slots and a claim button.
 * Awake finds the four fixed slots and adds ItemGoods and drag-scroll components to them. Start
 * fills the slots from _goodsList and sets the button from _state. Claiming switches the row to
 * its finished look, asks ActivityWin to refresh its buttons, then sends the claim request with
 * the row and activity ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemActivityHeroList : MonoBehaviour,IActivityItem {
	public int _needActivityNum;

	public  int _nowActivityNum;
	public int _activityId;
	public string _name;
	public int _id;
	public string _info;
	
	public List<proto_goods_info> _goodsList;
	
	public int _state { get; set;}
	
	private UILabel heroInfo;
	private UIButton rewardBt;
	private GameObject finishImg;
	private UIGrid goodsList;
	private ItemGoods itemGoods1;
	private ItemGoods itemGoods2;
	private ItemGoods itemGoods3;
	private ItemGoods itemGoods4;
	
	private void Awake()
	{
		heroInfo = transform.Find("heroInfo").GetComponent<UILabel>();
		rewardBt = transform.Find("rewardBt").GetComponent<UIButton>();
		finishImg =  transform.Find("finishImg").gameObject;
		goodsList = transform.Find("goodsList").GetComponent<UIGrid>();
		itemGoods1 = goodsList.transform.Find("itemGoods1").gameObject.AddComponent<ItemGoods>();
		itemGoods2 = goodsList.transform.Find("itemGoods2").gameObject.AddComponent<ItemGoods>();
		itemGoods3 = goodsList.transform.Find("itemGoods3").gameObject.AddComponent<ItemGoods>();
		itemGoods4 = goodsList.transform.Find("itemGoods4").gameObject.AddComponent<ItemGoods>();
		// UIDragScrollView on each slot lets a drag that starts on a goods icon still move the
		// enclosing scroll view.
		itemGoods1.gameObject.AddComponent<UIDragScrollView>();
		itemGoods2.gameObject.AddComponent<UIDragScrollView>();
		itemGoods3.gameObject.AddComponent<UIDragScrollView>();
		itemGoods4.gameObject.AddComponent<UIDragScrollView>();
	}
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(rewardBt.gameObject).onClick = rewardGift;

		finishImg.gameObject.SetActive(false);
		
		heroInfo.text = _info;
		
		// Slot 1 is left active and slots 2 to 4 start hidden. An empty list therefore still shows
		// slot 1, without initData having been called on it.
		itemGoods2.gameObject.SetActive(false);
		itemGoods3.gameObject.SetActive(false);
		itemGoods4.gameObject.SetActive(false);
		// Entries map to slots by index: 0 to itemGoods1 through 3 to itemGoods4. No slot exists
		// for a fifth entry.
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
			else if(i==3)
			{
				item = itemGoods4;
			}
			item.gameObject.SetActive(true);
			item.initData(_goodsList[i]);
		}
		goodsList.repositionNow = true;
		
		// Only state 1 enables claiming. State 2 then replaces the button with the finish image;
		// other states show the button disabled.
		if(_state==1)
		{
			rewardBt.isEnabled = true;
		}
		else{
			rewardBt.isEnabled = false;
		}
		
		if(_state==2)
		{
			rewardBt.gameObject.SetActive(false);
			finishImg.gameObject.SetActive(true);
		}
	}
	private void rewardGift(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");

		rewardBt.gameObject.SetActive(false);
		finishImg.gameObject.SetActive(true);
		// _state is updated before ActivityWin.refreshBt is called, so the new value is already in
		// place when that runs.
		_state = 2;
		ActivityWin.Instance.refreshBt();
		
		send_activity_data_receive_goods sendObj = new send_activity_data_receive_goods();
		sendObj.activity_list_id = _id;
		sendObj.activity_type_id = _activityId;
		
		Net.send(14402,sendObj);
	}
}
