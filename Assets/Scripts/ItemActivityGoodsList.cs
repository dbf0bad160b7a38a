/*
 * Shows one activity bundle that can be bought. Awake caches the child widgets. Start reads the
 * public fields once, so whoever creates the row must fill them before Start runs. Start then sets
 * up the price area and rebuilds the goods grid. A click on the pay button only opens a confirm
 * dialog; the purchase request is sent from the confirm callback doBuy.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemActivityGoodsList : MonoBehaviour {
	public int _activityId;
	public int _id;
	public int _state;
	
	public string _info;
	public int _price;
	public int _oldPrice;
	public int _lastNum;
	
	public List<proto_goods_info> _goodsList;
	
	private UIGrid dailyGoodsList;
	
	private UIButton payBt;
	private UILabel price;
	private UILabel oldPrice;
	private UILabel buyTip;
	
	private void Awake()
	{
		dailyGoodsList = transform.Find("dailyGoodsList").GetComponent<UIGrid>();
		
		payBt = transform.Find("payBt").GetComponent<UIButton>();
		price = payBt.transform.Find("price").GetComponent<UILabel>();
		oldPrice = payBt.transform.Find("oldPrice").GetComponent<UILabel>();
		buyTip = payBt.transform.Find("buyTip").GetComponent<UILabel>();
	}
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(payBt.gameObject).onClick = goBuy;
		 
		oldPrice.gameObject.SetActive(false);
		price.gameObject.SetActive(false);
		buyTip.gameObject.SetActive(false);
		// State 1 shows both prices and enables the button. State 2 disables the button and shows
		// the tip. Any other value leaves all three labels hidden and the button's enabled flag
		// untouched.
		if(_state==1)
		{
			payBt.isEnabled = true;
			oldPrice.gameObject.SetActive(true);
			price.gameObject.SetActive(true);
			
			// [s] and [-] are NGUI markup that wrap the old price.
			oldPrice.text = "[s]"+_oldPrice+"[-]";
			price.text = _price.ToString();
		}
		else if(_state==2)
		{
			payBt.isEnabled = false;
			buyTip.gameObject.SetActive(true);
		}
		
		// DestroyImmediate is needed here because Destroy is deferred to the end of the frame, so
		// childCount would never drop and this loop would not end.
		while(dailyGoodsList.transform.childCount>0)
		{
			DestroyImmediate(dailyGoodsList.transform.GetChild(0).gameObject);
		}
		for(int i=0;i<_goodsList.Count;i++)
		{
			ItemGoods item = NGUITools.AddChild(dailyGoodsList.gameObject,Data.itemGoodsPrefab).AddComponent<ItemGoods>();
			item.initData(_goodsList[i]);
			item.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
		}
		dailyGoodsList.repositionNow = true;
	}
	//购买去这个礼包
	private void goBuy(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		// The text is whatever IncClass.Inter(1006) returns, formatted with _price. doBuy runs
		// only when the dialog is confirmed.
		IncClass.confirmWin(string.Format(IncClass.Inter(1006),_price),doBuy,null);
	}
	
	private void doBuy(object obj)
	{
		send_activity_data_buy_shop sendObj = new send_activity_data_buy_shop();
		sendObj.activity_list_id = _id;
		sendObj.activity_type_id = _activityId;
		
		Net.send(14403,sendObj);
	}
}
