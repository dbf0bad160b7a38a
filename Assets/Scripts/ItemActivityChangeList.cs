/*
 * An exchange row that shows the required goods, the reward, and the remaining and maximum
 * exchange counts. The fields are set before Start, which computes _isEnable. The button is
 * enabled only when exchanges remain and the player holds enough of every required item. Clicking
 * sends the row id and activity id to the server.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ItemActivityChangeList : MonoBehaviour, IActivityItem {
	public int _activityId;
	public int _id;
	public int _state {get;set;}//-2:过期 -1：未开始  0：不可兑换 1：可兑换 2:已兑换完
	public int _maxNum;
	public int _lastNum;
	public List<proto_goods_info> _needGoodsList;
	public List<proto_goods_info> _goodsList;
	
	private UIGrid beforeGoodsList;
	private ItemGoods afterGoods;
	private UIButton changeBt;
	private UILabel changeNum;
	
	private bool _isEnable = true;	// 是否可换（条件不足为否）
	
	void Awake () {
		beforeGoodsList = transform.Find("beforeGoodsList").GetComponent<UIGrid>();
		afterGoods = transform.Find("afterGoods").gameObject.AddComponent<ItemGoods>();
		changeBt = transform.Find("changeBt").GetComponent<UIButton>();
		changeNum = transform.Find("changeNum").GetComponent<UILabel>();
	}
	
	void Start () {
		UIEventListener.Get(changeBt.gameObject).onClick = doChange;
		// With no exchanges left, the button is disabled whatever goods the player holds.
		if(_lastNum == 0){
			_isEnable = false;
		}
		// beforeGoods
		while (beforeGoodsList.transform.childCount > 0) {
			DestroyImmediate(beforeGoodsList.transform.GetChild (0).gameObject);
		}
		for(int i=0;i<_needGoodsList.Count;i++){
			proto_goods_info pgInfo = _needGoodsList[i];
			ItemGoods thisItemGoods = NGUITools.AddChild(beforeGoodsList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
			thisItemGoods.initData(pgInfo);
			thisItemGoods.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			// Each required item is initialised, given its required count, and initialised again
			// from its own goodsVo. Its _nowNum is then compared with _needNum, and any shortfall
			// disables the button.
			thisItemGoods.goodsVo._needNum = pgInfo.num;
			thisItemGoods.initData(thisItemGoods.goodsVo);
			if(thisItemGoods.goodsVo._nowNum < thisItemGoods.goodsVo._needNum){
				_isEnable = false;
			}
		}
		beforeGoodsList.repositionNow = true;
		// afterGoods
		if(_goodsList != null && _goodsList.Count > 0){
			afterGoods.initData(_goodsList[0]);
		}
		changeBt.isEnabled = _isEnable;
		changeNum.text = _lastNum + "/" + _maxNum;
	}

	// 兑换
	private void doChange(object obj){
		send_activity_data_receive_goods data = new send_activity_data_receive_goods();
		data.activity_list_id = _id;
		data.activity_type_id = _activityId;
		Net.send((UInt16)14402, data);
	}
}
