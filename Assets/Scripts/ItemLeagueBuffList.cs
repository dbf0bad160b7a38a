/*
 * Shows one timed buff as a goods icon with a countdown label that ticks once per second and
 * destroys the row when it runs out. initData stores the data, takes the icon from the shop config
 * entry matching both goods id and sort id, and starts the repeating timer. If Awake has not yet
 * set the icon component, it retries one second later through reInitData, which reuses the stored
 * data.
 */
using UnityEngine;

public class ItemLeagueBuffList : MonoBehaviour
{
	int _timeNum;
	ItemGoods itemGoods;
	UILabel buffTime;
	proto_goods_info dataVo;
	Goods goodsVo;

	void Awake ()
	{
		itemGoods = transform.Find ("itemGoods").gameObject.AddComponent<ItemGoods> ();
		buffTime = transform.Find ("buffTime").GetComponent<UILabel> ();
	}

	public void initData (proto_goods_info __gVo)
	{
		dataVo = __gVo;
		if (itemGoods == null) {
			// itemGoods is only null before Awake has run, so the call is deferred instead of
			// failing.
			Invoke ("reInitData", 1);
			return;
		}
		goodsVo = IncClass.getGoodsVo (__gVo);
		shop_config leagueBuffVo = shop_config.GetList ().Find (n => n.GoodsId == dataVo.goods_id && n.GoodsSortId == dataVo.goods_sort_id);
		if (leagueBuffVo != null) {
			// The icon name is the config Pic with "1" appended; with no matching entry the icon
			// is left uninitialised but the countdown still runs.
			goodsVo._icon = leagueBuffVo.Pic + "1";
			itemGoods.initData (goodsVo);
			itemGoods.hideNum ();
		}
		_timeNum = __gVo.last_time;
		if (_timeNum > 0) {
			// Cancelling first keeps a repeated initData from stacking two timers.
			CancelInvoke ("timer");
			InvokeRepeating ("timer", 0.0f, 1.0f);
		} else {
			Destroy (gameObject);
		}
	}

	void reInitData ()
	{
		if (dataVo != null) {
			initData (dataVo);
		}
	}

	void timer ()
	{
		if (_timeNum > 0) {
			// Pre-decrement means last_time 3 shows 2, 1, 0 on the first three ticks, and the
			// fourth tick destroys the row.
			buffTime.text = IncClass.secondToTime (--_timeNum);
		} else {
			CancelInvoke ("timer");
			Destroy (gameObject);
		}
	}
}
