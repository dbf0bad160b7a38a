/*
 * Display-only rank reward row with no buttons. Awake attaches ItemGoods and drag-scroll
 * components to four fixed slots. Start writes _info to the rank label and shows one slot per
 * goods entry. _state comes from IActivityItem and is not read here.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemActivityRankList : MonoBehaviour, IActivityItem {
	public int _id;
	public string _info;
	public List<proto_goods_info> _goodsList;
	
	public int _state { get; set;}
	
	private UILabel rankNum;
	private ItemGoods itemGoods1;
	private ItemGoods itemGoods2;
	private ItemGoods itemGoods3;
	private ItemGoods itemGoods4;
	
	private void Awake()
	{
		rankNum = transform.Find("rankNum").GetComponent<UILabel>();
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
		rankNum.text = _info;
		
		// All four slots start hidden here, unlike the other activity rows, so an empty goods list
		// shows no slots at all.
		itemGoods1.gameObject.SetActive(false);
		itemGoods2.gameObject.SetActive(false);
		itemGoods3.gameObject.SetActive(false);
		itemGoods4.gameObject.SetActive(false);
		// Index 0 fills itemGoods1 through index 3 filling itemGoods4. No slot exists beyond the
		// fourth entry.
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
	}
}
