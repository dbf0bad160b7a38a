/*
 * Shows one tradeable goods entry in the trading window. The caller sets the public fields, most
 * of all _needLv and _refreshTime, before calling initData, which shows the icon and name and then
 * either a lock label or the refresh countdown. The countdown ticks once per second through
 * InvokeRepeating and keeps TradingWin's trading button hidden until it reaches zero, then shows
 * it. A click selects the entry through TradingWin.showPrice unless the entry is locked or already
 * current.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemTradingList : MonoBehaviour
{

    public int _goodsId;
    public int _refreshTime;
    public int _needLv;
    public int _cargoNum;
    public int _itemNum;
    public List<proto_planet_price> _priceList;
    private UILabel tradingTime;
    private UILabel tradingName;
    private UISprite tradingImg;
    private UILabel tradingReady;
    private UILabel lockLv;
    private UISprite tradingImgBg;
    public Goods goodsVo;

    void Awake()
    {
        this.tradingImg = this.transform.Find("tradingImg").GetComponent<UISprite>();
        this.tradingTime = this.transform.Find("tradingTime").GetComponent<UILabel>();
        this.tradingName = this.transform.Find("tradingName").GetComponent<UILabel>();
        this.tradingReady = this.transform.Find("tradingReady").GetComponent<UILabel>();
        this.lockLv = this.transform.Find("lockLv").GetComponent<UILabel>();
        tradingImgBg = transform.Find("bg").GetComponent<UISprite>();
        UIEventListener.Get(gameObject).onClick = chooseItem;
    }
    public void initData(proto_goods_info __dataVo)
    {
        goodsVo = IncClass.getGoodsVo(__dataVo.goods_sort_id, (int)__dataVo.goods_id);
        tradingImg.spriteName = goodsVo._icon;
        tradingName.text = goodsVo._name;
        // A _needLv of 0 means the entry is open; any positive value shows the lock label and
        // returns before the timer starts.
        tradingTime.gameObject.SetActive(_needLv == 0);
        tradingReady.gameObject.SetActive(_needLv == 0);
        lockLv.text = string.Format(IncClass.Inter(574),_needLv);
        lockLv.gameObject.SetActive(_needLv > 0);
        tradingImgBg.spriteName = "Choose0";
        if (_needLv > 0)
        {
            return;
        }
        refreshTimer();
    }

    public void refreshTimer()
    {
        // Cancelling first keeps repeated calls from stacking several timers on the same item.
        CancelInvoke("timer");
        if (_refreshTime > 0)
        {
            tradingTime.gameObject.SetActive(true);
            tradingReady.gameObject.SetActive(false);
            TradingWin.Instance.timerShowTradingBt(false);
            // With zero delay the first tick comes at once: _refreshTime 3 shows 2, then 1, then
            // 0, and the fourth tick switches to the ready state.
            InvokeRepeating("timer", 0f, 1f);
        }
        else
        {
            tradingTime.gameObject.SetActive(false);
            tradingReady.gameObject.SetActive(true);
            TradingWin.Instance.timerShowTradingBt(true);
        }
    }
    void timer()
    {
        if (_refreshTime > 0)
        {
            _refreshTime--;
            tradingTime.text = IncClass.secondToTime(_refreshTime);
        }
        else
        {
            // The countdown has ended, so the timer stops and the window's trading button is shown
            // again.
            CancelInvoke("timer");
            tradingTime.gameObject.SetActive(false);
            tradingReady.gameObject.SetActive(true);
            TradingWin.Instance.timerShowTradingBt(true);
        }
    }
    public void chooseItem(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Clicking the entry that is already current only plays the sound.
        if (TradingWin.Instance.nowCargo == this)
        {
            return;
        }
        if (_needLv > 0)
        {
            IncClass.tipTextWin(578);
            return;
        }
        // The highlight sprite is set here, and cancelChoose restores the unselected "Choose0"
        // sprite.
        tradingImgBg.spriteName = "Choose1";
        TradingWin.Instance.showPrice(this);
    }
    public void cancelChoose()
    {
        tradingImgBg.spriteName = "Choose0";
    }
}
