/*
 * Shows one activity row with a title, a large picture, a goods grid and a claim button. The
 * picture is loaded from Resources by the path in _rigBigPic. Awake attaches ItemGoods and
 * drag-scroll components to the four grid slots, and Start fills them from the public fields set
 * before it runs. Claiming switches the row to the finish image, refreshes ActivityWin's buttons
 * and sends the claim request with _id and _activityId.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemActivityRigList : MonoBehaviour,IActivityItem {
	public int _activityId;
	public int _needActivityNum;
	public int _nowActivityNum;
	public string _name;
	public int _id;
	public string _info;
	/// <summary>
	/// This is a path relative to a Resources folder, without file extension, and is read once in
	/// Start.
	/// </summary>
	public string _rigBigPic;
	
	public List<proto_goods_info> _goodsList;
	
	private UILabel rigName;
	private UITexture rigBigPic;
	private UIButton rewardBt;
	private GameObject finishImg;
	private UIGrid goodsList;
	private ItemGoods itemGoods1;
	private ItemGoods itemGoods2;
	private ItemGoods itemGoods3;
	private ItemGoods itemGoods4;
	
	public int _state { get; set;}
	
	private void Awake()
	{
		rigName = transform.Find("rigName").GetComponent<UILabel>();
		rigBigPic = transform.Find("rigBigPic").GetComponent<UITexture>();
		rewardBt = transform.Find("rewardBt").GetComponent<UIButton>();
		finishImg = transform.Find("finishImg").gameObject;
		goodsList = transform.Find("goodsList").GetComponent<UIGrid>();
		itemGoods1 = goodsList.transform.Find("itemGoods1").gameObject.AddComponent<ItemGoods>();
		itemGoods2 = goodsList.transform.Find("itemGoods2").gameObject.AddComponent<ItemGoods>();
		itemGoods3 = goodsList.transform.Find("itemGoods3").gameObject.AddComponent<ItemGoods>();
		itemGoods4 = goodsList.transform.Find("itemGoods4").gameObject.AddComponent<ItemGoods>();
		itemGoods1.gameObject.AddComponent<UIDragScrollView>();
		itemGoods2.gameObject.AddComponent<UIDragScrollView>();
		itemGoods3.gameObject.AddComponent<UIDragScrollView>();
		itemGoods4.gameObject.AddComponent<UIDragScrollView>();
	}
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(rewardBt.gameObject).onClick = rewardGift;
		
		finishImg.gameObject.SetActive(false);
		
		rigName.text = _info;
		// Resources.Load returns null for a missing path, and casting null gives a null texture.
		// An asset at that path that is not a Texture2D makes the cast throw.
		rigBigPic.mainTexture = (Texture2D)Resources.Load(_rigBigPic);
		
		itemGoods2.gameObject.SetActive(false);
		itemGoods3.gameObject.SetActive(false);
		itemGoods4.gameObject.SetActive(false);
		// Index 0 fills itemGoods1 through index 3 filling itemGoods4. Slots 2 to 4 are shown only
		// when their entry exists.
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
		// Setting repositionNow makes the UIGrid re-lay its slots after their active states have
		// changed above.
		goodsList.repositionNow = true;
		
		// State 1 enables the button. State 2 then hides it behind the finish image; any other
		// state leaves it visible but disabled.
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
		// _state is updated before ActivityWin.refreshBt runs, so the new value is already set
		// when the window refreshes.
		_state = 2;
		ActivityWin.Instance.refreshBt();
		
		send_activity_data_receive_goods sendObj = new send_activity_data_receive_goods();
		sendObj.activity_list_id = _id;
		sendObj.activity_type_id = _activityId;
		
		Net.send(14402,sendObj);
	}
}
