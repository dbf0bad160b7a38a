/*
 * Shows one promotion offer. initData sets the price label and buy button, rebuilds the reward
 * grid and starts a once-a-second timer that shows PromotionWin's countdown until it reaches zero.
 * Close shuts the promotion window, and buy starts payment with the offer's ids.
 */
using UnityEngine;

public class ItemPromotionWinPromotionBox1 : MonoBehaviour
{
	private UIGrid goodsList;
	private UILabel timeLab;
	private UIButton buyBt;
	private UILabel priceLab;
	public proto_pay_info dataVo;
	
	void Awake ()
	{
		goodsList = transform.Find ("goodsList").GetComponent<UIGrid> ();
		timeLab = transform.Find ("timeLab").GetComponent<UILabel> ();
		buyBt = transform.Find ("buyBt").GetComponent<UIButton> ();
		priceLab = buyBt.transform.Find ("priceLab").GetComponent<UILabel> ();

		UIEventListener.Get (transform.Find ("closeBt").gameObject).onClick = closePromotionWin;
		
		UIEventListener.Get (buyBt.gameObject).onClick = gotoBuy;
	}

	public void initData (proto_pay_info __dataVo)
	{
		dataVo = __dataVo;

		// A bought offer shows a fixed text and disables the button. Otherwise the price text key
		// is 100000 + need_rmb, so need_rmb 30 uses 100030.
		priceLab.text = dataVo.isbuy ? IncClass.Inter (1560) : IncClass.Inter (100000 + dataVo.need_rmb);
		buyBt.isEnabled = !dataVo.isbuy;


		// DestroyImmediate lowers childCount on each pass; a deferred Destroy would leave the
		// count unchanged and the loop would not end.
		while (goodsList.transform.childCount > 0) {
			DestroyImmediate (goodsList.transform.GetChild (0).gameObject);
		}
		for (int i = 0; i < dataVo.goods_info.goods_list.Count; i++) {
			proto_goods_info _goodsVo = dataVo.goods_info.goods_list [i];
			ItemGoods itemGoods = NGUITools.AddChild (goodsList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods> ();
			itemGoods.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
			itemGoods.initData (_goodsVo);
		}



		goodsList.repositionNow = true;
		
		// Cancelling first stops repeated initData calls from stacking timers.
		CancelInvoke ("timer");
		InvokeRepeating ("timer", 0f, 1f);
	}

	/// <summary>
	/// The timer only reads the shared countdown and never decreases it.
	/// </summary>
	void timer ()
	{
		if (PromotionWin.Instance.refreshTimeNum > 0) {
			timeLab.text = IncClass.secondToTime (PromotionWin.Instance.refreshTimeNum);
		} else {
			CancelInvoke ("timer");
		}
	}

	void closePromotionWin (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		
		PromotionWin.Instance.closeWin ();
	}

	void gotoBuy (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		IncClass.gotoPay (dataVo.pay_game_id, dataVo.need_rmb);
	}
}
