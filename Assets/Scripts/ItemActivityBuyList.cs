/*
 * A purchasable activity row. Its public fields, _state included, are filled before Start runs.
 * Start enables the buy button and shows the price only when _state is 1, shows the remaining
 * count, and rebuilds the goods grid at 0.7 scale. Buying asks for confirmation with the price,
 * then sends the row id and activity id to the server.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ItemActivityBuyList : MonoBehaviour, IActivityItem {
	
	public int _activityId;
	public int _id;
	public int _state {get;set;}//-2:过期 -1：未开始  0：不可兑换 1：可兑换 2:已兑换完
	public string _info;
	public int _price;
	public int _oldPrice;
	public int _lastNum;
	public List<proto_goods_info> _goodsList;

	private UIGrid goodsList;
	private UIButton buyBt;
	private UILabel price;
	private UILabel buyNum;

	void Awake () {
		goodsList = transform.Find("goodsList").GetComponent<UIGrid>();
		buyBt = transform.Find("buyBt").GetComponent<UIButton>();
		price = buyBt.transform.Find("price").GetComponent<UILabel>();
		buyNum = transform.Find("buyNum").GetComponent<UILabel>();
	}
	
	void Start () {
		UIEventListener.Get(buyBt.gameObject).onClick = goBuy;
		price.gameObject.SetActive(false);
		// Every other state (expired, not started, not exchangeable, sold out) leaves the button
		// disabled and the price hidden.
		if(_state == 1){
			buyBt.isEnabled = true;
			price.gameObject.SetActive(true);
			price.text = _price.ToString();
		}else{
			buyBt.isEnabled = false;
		}
		buyNum.text = _lastNum.ToString();
		// goods
		while (goodsList.transform.childCount > 0) {
			DestroyImmediate(goodsList.transform.GetChild (0).gameObject);
		}
		// _goodsList must be assigned before Start; it is read here without a null check.
		for(int i=0;i<_goodsList.Count;i++){
			ItemGoods thisItemGoods = NGUITools.AddChild(goodsList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
			thisItemGoods.initData(_goodsList[i]);
			thisItemGoods.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		}
		goodsList.repositionNow = true;
	}

	//开始兑换
	private void goBuy(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		IncClass.confirmWin(string.Format(IncClass.Inter(1006), _price), doBuy);
	}
	/// <summary>
	/// Reached only through the confirm window; sends request 14403.
	/// </summary>
	private void doBuy(object obj){
		send_activity_data_buy_shop data = new send_activity_data_buy_shop();
		data.activity_list_id = _id;
		data.activity_type_id = _activityId;
		Net.send((UInt16)14403, data);
	}
}
