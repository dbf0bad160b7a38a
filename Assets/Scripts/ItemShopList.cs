/*
 * Fills one shop row from a proto_shop_info. The goods entry from IncClass.getGoodsVo supplies the
 * rank-colored name and the icon, and the row also shows the price. Clicking buy passes this row
 * to ShopWin.showBuyInfo.
 */
using UnityEngine;

public class ItemShopList : MonoBehaviour 
{
	public proto_shop_info dataVo=null;
	public Goods goodsVo;
	
	private ItemGoods itemGoods;
	private UILabel goodsName;
	private UIButton moneyBuyBt;
	private UILabel costMoney;
	private UISprite moneyIcon;
	private UISprite honorIcon;
	private UILabel numLab;

	void Awake()
	{
		goodsName=transform.Find("goodsName").GetComponent<UILabel>();
		itemGoods=transform.Find("itemGoods").gameObject.AddComponent<ItemGoods>();
		moneyBuyBt=transform.Find("moneyBuyBt").GetComponent<UIButton>();
		costMoney=moneyBuyBt.transform.Find("costMoney").GetComponent<UILabel>();
		moneyIcon=moneyBuyBt.transform.Find("moneyIcon").GetComponent<UISprite>();
		honorIcon=moneyBuyBt.transform.Find("honorIcon").GetComponent<UISprite>();
		numLab=moneyBuyBt.transform.Find("numLab").GetComponent<UILabel>();
		numLab.gameObject.SetActive(false);

		UIEventListener.Get(moneyBuyBt.gameObject).onClick=showBuyInfo;
	}

	public void initData(proto_shop_info __dataVo)
	{
		// Re-runs Awake so the widget references and the click handler are in place before the row
		// is filled.
		Awake();
		dataVo=__dataVo;
		goodsVo=IncClass.getGoodsVo(dataVo.goods_info);
		
		goodsName.text=IncClass.rankColor(goodsVo._name,goodsVo._rank);
		itemGoods.initData(goodsVo);
		itemGoods.hideNum();
		
		costMoney.text=dataVo.price.ToString();
		// For price sort 6 with a discount below 1, shows the list price grey and struck through,
		// then goodsVo._buyPrice on a new line.
		if(dataVo.price_goods_sort==6 && Common.discount<1)
		{
			costMoney.text="[B3B3B3][s]"+dataVo.price+"[/s][-]\n"+goodsVo._buyPrice;
		}
		
		// Sort 6 shows the money icon and sort 12 the honor icon; any other sort shows neither.
		moneyIcon.gameObject.SetActive(dataVo.price_goods_sort==6);
		honorIcon.gameObject.SetActive(dataVo.price_goods_sort==12);
	}

	void showBuyInfo(GameObject go)
	{
		ShopWin.Instance.showBuyInfo(this);
	}
}
