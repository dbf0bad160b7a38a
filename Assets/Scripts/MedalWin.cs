/*
 * Shows four purchasable packs, each with a buy button and a claim button. Awake caches the slot
 * widgets and adds an ItemData to every button. Start hides all buttons, saves the opening time
 * and requests the list with 15400. getMedalInfo maps each server entry to a slot, writes the pay
 * id and price into both of its buttons' ItemData, and shows either the buy or the claim button.
 * The click handlers then read that ItemData to start payment or to send 15401.
 */
using System;
using UnityEngine;

public class MedalWin : BaseUI
{
    private UIButton buyMedalBt1 = null;
    private UIButton pickBt1 = null;
    private UILabel medalInfo1 = null;
    private UILabel dayNum1 = null;
    private UILabel price1 = null;
    private UIButton buyMedalBt2 = null;
    private UIButton pickBt2 = null;
    private UILabel medalInfo2 = null;
    private UILabel dayNum2 = null;
    private UILabel price2 = null;
    private UIButton buyMedalBt3 = null;
    private UIButton pickBt3 = null;
    private UILabel medalInfo3 = null;
    private UILabel dayNum3 = null;
    private UILabel price3 = null;
    private UIButton buyMedalBt4 = null;
    private UIButton pickBt4 = null;
    private UILabel medalInfo4 = null;
    private UILabel dayNum4 = null;
    private UILabel price4 = null;
    private GameObject getBox = null;
    /// <summary>
    /// ItemData of the most recently clicked button, set by buyMedal and pickReward.
    /// </summary>
    private ItemData nowItem = null;
    public static MedalWin Instance = null;

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        getBox = transform.Find("getBox").gameObject;
        // ItemData is added before the UIButton is fetched. This lets getMedalInfo store the pay
        // id and price on the button object, and lets the click handlers read them back.
        buyMedalBt1 = transform.Find("buyMedalBt1").gameObject.AddComponent<ItemData>().gameObject.GetComponent<UIButton>();
        buyMedalBt2 = transform.Find("buyMedalBt2").gameObject.AddComponent<ItemData>().gameObject.GetComponent<UIButton>();
        buyMedalBt3 = transform.Find("buyMedalBt3").gameObject.AddComponent<ItemData>().gameObject.GetComponent<UIButton>();
        buyMedalBt4 = transform.Find("buyMedalBt4").gameObject.AddComponent<ItemData>().gameObject.GetComponent<UIButton>();
        pickBt1 = transform.Find("pickBt1").gameObject.AddComponent<ItemData>().gameObject.GetComponent<UIButton>();
        pickBt2 = transform.Find("pickBt2").gameObject.AddComponent<ItemData>().gameObject.GetComponent<UIButton>();
        pickBt3 = transform.Find("pickBt3").gameObject.AddComponent<ItemData>().gameObject.GetComponent<UIButton>();
        pickBt4 = transform.Find("pickBt4").gameObject.AddComponent<ItemData>().gameObject.GetComponent<UIButton>();
        medalInfo1 = transform.Find("medalInfo1").GetComponent<UILabel>();
        medalInfo2 = transform.Find("medalInfo2").GetComponent<UILabel>();
        medalInfo3 = transform.Find("medalInfo3").GetComponent<UILabel>();
        medalInfo4 = transform.Find("medalInfo4").GetComponent<UILabel>();
        dayNum1 = transform.Find("dayNum1").GetComponent<UILabel>();
        dayNum2 = transform.Find("dayNum2").GetComponent<UILabel>();
        dayNum3 = transform.Find("dayNum3").GetComponent<UILabel>();
        dayNum4 = transform.Find("dayNum4").GetComponent<UILabel>();
        price1 = buyMedalBt1.transform.Find("price").GetComponent<UILabel>();
        price2 = buyMedalBt2.transform.Find("price").GetComponent<UILabel>();
        price3 = buyMedalBt3.transform.Find("price").GetComponent<UILabel>();
        price4 = buyMedalBt4.transform.Find("price").GetComponent<UILabel>();
    }

    public override void Start()
    {
        base.Start();
        UIEventListener.Get(buyMedalBt1.gameObject).onClick = buyMedal;
        UIEventListener.Get(buyMedalBt2.gameObject).onClick = buyMedal;
        UIEventListener.Get(buyMedalBt3.gameObject).onClick = buyMedal;
        UIEventListener.Get(buyMedalBt4.gameObject).onClick = buyMedal;
        UIEventListener.Get(pickBt1.gameObject).onClick = pickReward;
        UIEventListener.Get(pickBt2.gameObject).onClick = pickReward;
        UIEventListener.Get(pickBt3.gameObject).onClick = pickReward;
        UIEventListener.Get(pickBt4.gameObject).onClick = pickReward;
        UIEventListener.Get(getBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
        // Every slot starts hidden, and getMedalInfo reveals only the slots present in the 15400
        // reply.
        buyMedalBt1.gameObject.SetActive(false);
        buyMedalBt2.gameObject.SetActive(false);
        buyMedalBt3.gameObject.SetActive(false);
        buyMedalBt4.gameObject.SetActive(false);
        pickBt1.gameObject.SetActive(false);
        pickBt2.gameObject.SetActive(false);
        pickBt3.gameObject.SetActive(false);
        pickBt4.gameObject.SetActive(false);
        getBox.gameObject.SetActive(false);
        // Records, per user, the time this window last opened.
        PlayerPrefs.SetString("MedalDate" + Common.userId, Common.systemTime.ToString("yyyy-M-d HH:mm:ss"));
        Net.send((ushort)15400);
    }

    /// <summary>
    /// 购买礼包
    /// </summary>
    /// <param name="go"></param>
    private void buyMedal(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        nowItem = go.GetComponent<ItemData>();
        // A button without ItemData does nothing. Otherwise payment starts with the pay id and
        // price written by getMedalInfo.
        if (nowItem)
        {
            IncClass.gotoPay(nowItem.payGameId, nowItem.needRMB);
        }
    }

    /// <summary>
    /// 领取礼包奖品
    /// </summary>
    /// <param name="go"></param>
    private void pickReward(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        nowItem = go.GetComponent<ItemData>();
        send_receive_month_goods sendObj = new send_receive_month_goods();
        // The claim is made by pay id. A 15401 reply that reaches requestData goes to the generic
        // result handler.
        sendObj.shop_id = nowItem.payGameId;
        Net.send((ushort)15401, sendObj);
    }

    public void requestData(ServerData e)
    {
        ushort key = e.HeadData;
        object retObj = Net.recv(key, e._data);
        // Net.recv is outside the try, so only errors inside the handlers are logged and reported.
        try
        {
            if (key == 15400)
            {
                getMedalInfo(retObj);
            }
            else
            {
                IncClass.getResult(retObj);
            }
        }
        catch (Exception err)
        {
            Debug.Log(err.Message);
            BuglyAgent.ReportException(err, name);
        }
    }
    /// <summary>
    /// 获取礼包信息
    /// </summary>
    /// <param name="obj"></param>
    private void getMedalInfo(object obj)
    {
        recv_get_month_list data = (recv_get_month_list)obj;
        // Entries are handled in list order. Slots absent from the list stay as Start left them.
        for (int i = 0; i < data.pay_list.Count; i++)
        {
            proto_pay_info payInfo = data.pay_list[i];
            Goods goodsVo = IncClass.getGoodsVo(payInfo.goods_info.goods_sort_id, (int)payInfo.goods_info.goods_id);//显示第一个
            pay_game_config payGameObj = pay_game_config.GetObj(payInfo.pay_game_id);
            string medalName = payGameObj.Name;
            string medalInfo = payGameObj.Info;
            int dayNum = payInfo.loss_day_num;
            bool hasReceive = payInfo.is_receive;
            int payGameId = payInfo.pay_game_id;
            float price = payInfo.need_rmb;
            string _spriteSp = string.Empty;
            UIButton _buyBt = null;
            UIButton _pickBt = null;
            UILabel _dayNum = null;
            UILabel _medalInfo = null;
            UILabel _price = null;
            // Pay ids 37, 38, 39 and 45 map to slots 1 to 4. Any other id leaves the slot
            // variables null, so the next GetComponent throws. The catch in requestData then logs
            // and reports it, and entries handled before it stay applied.
            if (payGameId == 37)
            {
                _buyBt = buyMedalBt1;
                _pickBt = pickBt1;
                _dayNum = dayNum1;
                _medalInfo = medalInfo1;
                _price = price1;
                _spriteSp = "Medal1";
            }
            else if (payGameId == 38)
            {
                _buyBt = buyMedalBt2;
                _pickBt = pickBt2;
                _dayNum = dayNum2;
                _medalInfo = medalInfo2;
                _price = price2;
                _spriteSp = "Medal2";

            }
            else if (payGameId == 39)
            {
                _buyBt = buyMedalBt3;
                _pickBt = pickBt3;
                _dayNum = dayNum3;
                _medalInfo = medalInfo3;
                _price = price3;
                _spriteSp = "Medal3";
            }
            else if (payGameId == 45)
            {
                _buyBt = buyMedalBt4;
                _pickBt = pickBt4;
                _dayNum = dayNum4;
                _medalInfo = medalInfo4;
                _price = price4;
                _spriteSp = "Medal4";
            }
            // Both buttons get the same pay id and price, so either click handler can act on the
            // slot.
            ItemData _buyItem = _buyBt.GetComponent<ItemData>();
            _buyItem.payGameId = payGameId;
            _buyItem.needRMB = price;
            ItemData _pickItem = _pickBt.GetComponent<ItemData>();
            _pickItem.payGameId = payGameId;
            _pickItem.needRMB = price;
            // A positive remaining day count shows the claim button. It is enabled with text 765
            // until is_receive is true, then disabled with text 766. Zero or less shows the buy
            // button instead.
            if (dayNum > 0)//设置显示按钮
            {
                _dayNum.gameObject.SetActive(true);
                _buyBt.gameObject.SetActive(false);
                _pickBt.gameObject.SetActive(true);
                UILabel lab = _pickBt.transform.Find("label").GetComponent<UILabel>();
                if (hasReceive)
                {
                    _pickBt.isEnabled = false;
                    lab.text = IncClass.Inter(766);
                }
                else
                {
                    _pickBt.isEnabled = true;
                    lab.text = IncClass.Inter(765);
                }
            }
            else
            {
                _dayNum.gameObject.SetActive(false);
                _buyBt.gameObject.SetActive(true);
                _pickBt.gameObject.SetActive(false);
            }
            // The day label is filled even when it is hidden.
            _dayNum.text = string.Format(IncClass.Inter(767), dayNum);
            _medalInfo.text = medalInfo;
            // Price text comes from the Inter table at 100000 plus need_rmb. For example, a
            // need_rmb of 30 looks up 100030.
            _price.text = IncClass.Inter(100000 + payInfo.need_rmb);
            // The reply's pay_game_id picks which pack's name and medal sprite appear in getBox.
            // If it matches no entry, getBox stays hidden.
            if (data.pay_game_id == payInfo.pay_game_id)
            {
                getBox.gameObject.SetActive(true);
                getBox.transform.Find("nameLab").GetComponent<UILabel>().text = medalName;
                getBox.transform.Find("medalImg").GetComponent<UISprite>().spriteName = _spriteSp;
            }
        }
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}
