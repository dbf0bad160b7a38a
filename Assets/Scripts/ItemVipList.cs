/*
 * Shows one VIP tier entry whose public fields the caller sets before initData. initData compares
 * the player's vip_lv with this tier's _vipLv: the current tier shows its day count, higher tiers
 * show the price, and tiers already passed show neither.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemVipList : MonoBehaviour
{
    public int _pic;
    public int _vipLv;
    public int _day;
    public int _needMoney;
    public int _refund;
    public int _state;
    public string _vipPower;
    public int _buyNum;
    public int _buyDay;
    public List<proto_goods_info> _itemGoodsVos;


    public UIButton thisBt;
    private UILabel money;
    private UILabel vipDayNum;

    private void Awake()
    {
        this.thisBt = this.gameObject.GetComponent<UIButton>();
        this.money = this.transform.Find("money").GetComponent<UILabel>();
        this.vipDayNum = this.transform.Find("vipDayNum").GetComponent<UILabel>();
        this.vipDayNum.gameObject.SetActive(false);
        this.money.gameObject.SetActive(false);
    }
    public void initData()
    {
        // Both labels are hidden first, so each branch only has to turn one of them on.
        vipDayNum.gameObject.SetActive(false);
        money.gameObject.SetActive(false);
        if (Common.userVo.vip_lv == _vipLv)
        {
            vipDayNum.gameObject.SetActive(true);
        }
        else if (Common.userVo.vip_lv > _vipLv)
        {
            vipDayNum.gameObject.SetActive(false);
            money.gameObject.SetActive(false);
        }
        else if (Common.userVo.vip_lv < _vipLv)
        {
            money.gameObject.SetActive(true);
        }
        // Both texts are written on every call, even when their labels stay hidden.
        money.text = _needMoney.ToString();
        vipDayNum.text = string.Format(IncClass.Inter(564),_day);
    }
}
