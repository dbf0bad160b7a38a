/*
 * Fills one position row with its name, a goods countdown shown as remaining over required time,
 * and the goods icons it yields. initData resets the timer and rebuilds the icon grid on each
 * call; timer then lowers _lastTime by one per second until it reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;

class ItemLeaguePositionList : MonoBehaviour
{
	UILabel positionName;
	UISprite positionImg;
	UILabel positionGoodsTime;
	UIGrid positionGoodsList;
	int _needTime;
	int _lastTime;

	void Awake ()
	{
		positionName = transform.Find ("positionName").GetComponent<UILabel> ();
		positionImg = transform.Find ("positionImg").GetComponent<UISprite> ();
		positionGoodsTime = transform.Find ("positionGoodsTime").GetComponent<UILabel> ();
		positionGoodsList = transform.Find ("positionGoodsListBox/positionGoodsGridBox/positionGoodsList").GetComponent<UIGrid> ();
	}

	public void initData (proto_index_map_info __obj)
	{
		positionName.text = __obj.name;
		_needTime = __obj.goods_time;
		_lastTime = __obj.goods_last_time;
		// Cancelling before the branch means a re-init with no time left also stops an older
		// countdown.
		CancelInvoke ("timer");
		if (_lastTime > 0) {
			// The first tick runs at once and already decrements, so goods_last_time 60 with
			// goods_time 300 first shows 59 over 300, each formatted by secondToTime.
			InvokeRepeating ("timer", 0.0f, 1.0f);
		} else {
			// Zero or negative time is shown once without ticking.
			positionGoodsTime.text = IncClass.secondToTime (_lastTime) + "/" + IncClass.secondToTime (_needTime);
		}
		while (positionGoodsList.transform.childCount > 0) {
			DestroyImmediate (positionGoodsList.transform.GetChild (0).gameObject);
		}
		List<proto_goods_info> goodsList = __obj.goods_list;
		// A null goods list leaves the grid empty.
		if (goodsList != null) {
			for (int j = 0; j < goodsList.Count; j++) {
				proto_goods_info temp = goodsList [j];
				GameObject goods = NGUITools.AddChild (positionGoodsList.gameObject, Data.itemGoodsPrefab);
				ItemGoods itemGoods = goods.AddComponent<ItemGoods> ();
				itemGoods.initData (temp);
				itemGoods.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
				// Lets a drag that starts on an icon scroll the surrounding scroll view.
				itemGoods.gameObject.AddComponent<UIDragScrollView> ();
			}
		}
		positionGoodsList.repositionNow = true;
	}

	void timer ()
	{
		if (_lastTime > 0) {
			_lastTime--;
			positionGoodsTime.text = IncClass.secondToTime (_lastTime) + "/" + IncClass.secondToTime (_needTime);
		} else {
			// At zero the label keeps its last value and the row stays, unlike the buff row.
			CancelInvoke ("timer");
		}
	}
}
