/*
 * Renders one entry of a special shop: goods icon and name, a price in one of two currencies, a
 * discount or special badge, and a bought state. The caller fills the public fields first and then
 * calls initData, which resets every optional widget before showing the ones that apply. buyItem
 * checks funds locally and sends the purchase request but does not mark the row bought. hideButton
 * switches the row to its bought state.
 */
using LitJson;
using UnityEngine;

public class ItemSpecialShopList : MonoBehaviour
{
    public int _id;
    public proto_goods_info _itemVo;
    public int _needMoney;
    public int _needGameMoney;
    public int _discount;
    public float _rebate;
    public bool _isBuy;

    private ItemGoods itemGoods;

    private UILabel goodsName;
    private UIButton moneyBuyBt;
    private UILabel costMoney;
    private UISprite moneyIcon;
    private UISprite gameMoneyIcon;
    private UISprite discountBg;
    private UILabel discountNum;
    private UISprite unusualBg;
    private UISprite haveBuyImg;

    void Awake()
    {
        // ItemGoods is added at runtime rather than looked up, so the prefab child needs no such
        // component of its own.
        itemGoods = transform.Find("itemGoods").gameObject.AddComponent<ItemGoods>();

        goodsName = transform.Find("goodsName").GetComponent<UILabel>();

        moneyBuyBt = transform.Find("moneyBuyBt").GetComponent<UIButton>();
        costMoney = moneyBuyBt.transform.Find("costMoney").GetComponent<UILabel>();
        moneyIcon = moneyBuyBt.transform.Find("moneyIcon").GetComponent<UISprite>();
        gameMoneyIcon = moneyBuyBt.transform.Find("gameMoneyIcon").GetComponent<UISprite>();

        discountBg = transform.Find("discountBg").GetComponent<UISprite>();
        discountNum = discountBg.transform.Find("discountNum").GetComponent<UILabel>();
        unusualBg = transform.Find("unusualBg").GetComponent<UISprite>();
        haveBuyImg = transform.Find("haveBuyImg").GetComponent<UISprite>();
    }

    void Start()
    {
        UIEventListener.Get(moneyBuyBt.gameObject).onClick = buyItem;
    }

    public void initData()
    {
        // Hiding everything first lets initData run again on the same row without stale widgets
        // staying visible.
        moneyBuyBt.gameObject.SetActive(false);
        moneyIcon.gameObject.SetActive(false);
        gameMoneyIcon.gameObject.SetActive(false);
        discountBg.gameObject.SetActive(false);
        unusualBg.gameObject.SetActive(false);
        haveBuyImg.gameObject.SetActive(false);

        itemGoods.initData(_itemVo);

        goodsName.text = itemGoods.goodsVo._name;
        itemGoods.showNum();

        // _needMoney takes priority: if both prices are positive, only the money price and icon
        // appear. If neither is positive, no price icon is shown.
        if (_needMoney > 0)
        {
            costMoney.text = _needMoney.ToString();
            // The price turns red when it exceeds the player's current balance, the same
            // comparison buyItem uses to block the purchase.
            costMoney.color = _needMoney > Common.userVo.money ? ColorType.RedColor : ColorType.NoColor;
            moneyIcon.gameObject.SetActive(true);
        }
        else if (_needGameMoney > 0)
        {
            costMoney.text = _needGameMoney.ToString();
            costMoney.color = _needGameMoney > Common.userVo.game_money ? ColorType.RedColor : ColorType.NoColor;
            gameMoneyIcon.gameObject.SetActive(true);
        }
        

        // _discount selects the badge: 2 shows the special background and 1 shows the percentage
        // badge. 0 or any other value shows neither.
        if (_discount == 2)
        {
            unusualBg.gameObject.SetActive(true);
        }
        else if (_discount == 1)
        {
            discountBg.gameObject.SetActive(true);
            // _rebate is a fraction scaled to a whole percentage and rounded up; e.g. 0.75 gives
            // 75 and 0.333 gives 34.
            discountNum.text = Mathf.CeilToInt(_rebate * 100).ToString();
        }
        else if (_discount == 0)
        {
            
        }

        haveBuyImg.gameObject.SetActive(_isBuy);
        moneyBuyBt.gameObject.SetActive(!_isBuy);
    }

    void buyItem(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        //buy
        if (_needMoney > 0 && _needMoney > Common.userVo.money)
        {
            // Not enough money opens the top-up prompt with the required amount. Not enough game
            // money shows a plain tip instead.
            IncClass.tipBuyRmbWin(_needMoney);
            return;
        }

        if (_needGameMoney > 0 && _needGameMoney > Common.userVo.game_money)
        {
            IncClass.tipTextWin(395);
            return;
        }


        send_mystery_buy_shop send = new send_mystery_buy_shop();
        // Only the shop id goes in the request; the price is not sent.
        send.shop_id = _id;
        Net.send(13601, send);
    }

    public void hideButton()
    {
        // Sets the flag and swaps the button for the bought image, the same pair of toggles
        // initData applies from _isBuy.
        _isBuy = true;
        haveBuyImg.gameObject.SetActive(_isBuy);
        moneyBuyBt.gameObject.SetActive(!_isBuy);
    }
}
