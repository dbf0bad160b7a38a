/*
 * Shows one league shop entry and sends either button click to LeagueWin.showBuyInfo with this
 * item, so the window reads dataVo and goodsVo from it. initData builds goodsVo from the shop
 * data, then picks the icon, background, count and price control by price_goods_sort.
 */
using UnityEngine;

public class ItemLeagueShopList : MonoBehaviour {
    private UILabel goodsName;
    private ItemGoods itemGoods;
    private UIButton buyBt;
    private UIButton exchangeBt;
    private long _orderId;

    public proto_shop_info dataVo;
    public Goods goodsVo;

    void Awake() {
        //获取控件
        goodsName = transform.Find("goodsName").GetComponent<UILabel>();
        itemGoods=transform.Find("itemGoods").gameObject.AddComponent<ItemGoods>();
        buyBt = transform.Find("buyBt").GetComponent<UIButton>();
        exchangeBt = transform.Find("exchangeBt").GetComponent<UIButton>();
    }

    void Start() {
        UIEventListener.Get(buyBt.gameObject).onClick = showBuyInfo;
        UIEventListener.Get(exchangeBt.gameObject).onClick = showBuyInfo;
    }

    //初始化数据
    public void initData(proto_shop_info __dataVo) {
        dataVo = __dataVo;
        goodsVo = IncClass.getGoodsVo(dataVo.goods_info);
        goodsVo._num = dataVo.num;
        // For sort 15 the icon is the configured picture plus "1" while num is above zero and "0"
        // at zero. The item's own event is removed before initData. shop_config is expected to
        // hold an entry for this id.
        if(dataVo.price_goods_sort == 15) {
            shop_config __cVo = shop_config.GetList().Find(n => n.Id == dataVo.id);
            goodsVo._icon = __cVo.Pic + (dataVo.num > 0 ? "1" : "0");
            itemGoods.removeEvent();
        }
        itemGoods.initData(goodsVo);
        if (dataVo.price_goods_sort ==15) {
            itemGoods.goodsBg.spriteName = "goodsBg_2_5";
        } else {
            itemGoods.goodsNum.text = goodsVo._num.ToString();
        }
        goodsName.text = IncClass.rankColor(goodsVo._name, goodsVo._rank);
        UILabel __cost = null;
        // Only sorts 15 and 18 set __cost: 15 uses the buy button's price label, 18 the exchange
        // button's.
        if (dataVo.price_goods_sort == 15) {
            buyBt.gameObject.SetActive(true);
            exchangeBt.gameObject.SetActive(false);
            __cost = buyBt.transform.Find("costLeagueMoney").GetComponent<UILabel>();
        } else if(dataVo.price_goods_sort==18) {
            buyBt.gameObject.SetActive(false);
            exchangeBt.gameObject.SetActive(true);
            __cost = exchangeBt.transform.Find("costLeagueHonor").GetComponent<UILabel>();
        }
        __cost.text = dataVo.price.ToString();
    }

    void showBuyInfo(GameObject go) {
        LeagueWin.Instance.showBuyInfo(this);
    }
}
