/*
 * Fills one paid shop row from a proto_shop_info and the pay_game_config looked up by its
 * pay_game_id. State 1 rows show the money amount, and state 5 rows show a resized image and the
 * medal name. Clicking the row or its button either opens MedalWin or starts payment.
 */
using UnityEngine;

public class ItemShopRmbList : MonoBehaviour
{
	public proto_shop_info dataVo=null;
	public pay_game_config payGameConfig;
	
	private GameObject firstPayImg;
	private UILabel moneyNumLab;
	private UISprite goodsImg;
	private UILabel freeMoneyNumLab;
	private UILabel medalNameLab;
	private UIButton rmbBuyBt;
	private UILabel costMoney;
	private Purchaser purchaser;
	private long _orderId=0;
	
	void Awake()
	{
		firstPayImg=transform.Find("firstPayImg").gameObject;
		moneyNumLab=transform.Find("moneyNumLab").GetComponent<UILabel>();
		goodsImg=transform.Find("goodsImg").GetComponent<UISprite>();
		freeMoneyNumLab=transform.Find("freeMoneyNumLab").GetComponent<UILabel>();
		medalNameLab=transform.Find("medalNameLab").GetComponent<UILabel>();
		rmbBuyBt=transform.Find("rmbBuyBt").GetComponent<UIButton>();
		costMoney=rmbBuyBt.transform.Find("costMoney").GetComponent<UILabel>();
		purchaser=rmbBuyBt.gameObject.AddComponent<Purchaser>();
		
		UIEventListener.Get(gameObject).onClick=showBuyInfo;
		UIEventListener.Get(rmbBuyBt.gameObject).onClick=showBuyInfo;
	}

	public void initData(proto_shop_info __dataVo)
	{
		Awake();
		dataVo=__dataVo;
		payGameConfig=pay_game_config.GetObj(dataVo.pay_game_id);
		
		goodsImg.gameObject.SetActive(true);
		goodsImg.spriteName=payGameConfig.Pic;
		if(payGameConfig.State==5)
		{
			goodsImg.width=210;
			goodsImg.height=120;
		}
		
		firstPayImg.gameObject.SetActive(!dataVo.is_first && dataVo.day_num==0);
		// The price text is IncClass.Inter of 100000 plus NeedRMB, e.g. 30 gives 100030.
		costMoney.text=IncClass.Inter(100000+payGameConfig.NeedRMB);
		moneyNumLab.gameObject.SetActive(payGameConfig.State==1);
		moneyNumLab.text=dataVo.get_money.ToString();
		medalNameLab.gameObject.SetActive(payGameConfig.State==5);
		medalNameLab.text=payGameConfig.Name;
		
		// The bonus label uses IncClass.Inter(787) as its format string and shows only when
		// day_num is 0 and ext_money is positive.
		freeMoneyNumLab.gameObject.SetActive(dataVo.day_num==0 && dataVo.ext_money>0);
		freeMoneyNumLab.text=string.Format(IncClass.Inter(787),dataVo.ext_money);
	}

	void showBuyInfo(GameObject go)
	{
		// A positive day_num sends the player to MedalWin and closes the shop. Otherwise the buy
		// box is hidden and IncClass.gotoPay gets the pay id and the RMB amount.
		if(dataVo.day_num>0)
		{
			Main.Instance.OpenWindow("MedalWin");
			ShopWin.Instance.closeWin();
		}
		else
		{
			ShopWin.Instance.buyInfoBox.gameObject.SetActive(false);
			IncClass.gotoPay(dataVo.pay_game_id, dataVo.need_rmb);
		}
	}
}
