/*
 * Shows a limited-time pay offer built from Common.limitPayVo, with a remaining time taken from
 * SysWin.Instance. Start closes the window at once if either is missing, because getDayGift reads
 * both. getDayGift stores the pay id and price, fills the labels and goods grid, and starts a
 * once-a-second countdown when time remains. When the countdown ends, protocol 13102 is sent. The
 * pay button passes the stored id and price to IncClass.gotoPay and closes the window.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;


public class PushGiftWin : BaseUI
{
    //变量



    UIGrid goodsList;
    UIButton payBt;
    UILabel nowPriceLab;
    UILabel oldPriceLab;
    UILabel timeLab;

    /// <summary>
    /// payGameId and needRMB are set by getDayGift and read by gotoPay, so paying before getDayGift
    /// has run would send their default values.
    /// </summary>
    int payGameId;
    float needRMB;

    int lastTime;

    public static PushGiftWin Instance;

    public override void Awake()
    {
        base.Awake();


        Instance = this;


        goodsList = transform.Find("goodsList").GetComponent<UIGrid>();
        payBt = transform.Find("payBt").GetComponent<UIButton>();
        nowPriceLab = payBt.transform.Find("nowPriceLab").GetComponent<UILabel>();
        oldPriceLab = payBt.transform.Find("oldPriceLab").GetComponent<UILabel>();
        timeLab = transform.Find("timeLab").GetComponent<UILabel>();
    }

    public override void Start()
    {
        base.Start();

        UIEventListener.Get(payBt.gameObject).onClick = gotoPay;

        if (Common.limitPayVo == null || SysWin.Instance == null)
            closeWin();
        else
            getDayGift();

    }

    void gotoPay(GameObject go) { SoundAction.PlayUISound("buttonAll");
        IncClass.gotoPay(payGameId, needRMB);
        closeWin();
    }
    

    
    public void getDayGift()
    {
        proto_pay_info data = Common.limitPayVo;

        payGameId = data.pay_game_id;
        needRMB = data.need_rmb;

        // Copies the seconds left from SysWin. If this is 0 or less, no timer starts and the time
        // label is not updated here.
        lastTime = SysWin.Instance.limitTimeNum;

        if (lastTime > 0)
        {
            CancelInvoke("timer");
            InvokeRepeating("timer", 0, 1);
        }

        nowPriceLab.text = IncClass.Inter(100000 + data.need_rmb);

        
        // Shows the old price as five times needRMB with two decimals, so 6 becomes "30.00".
        oldPriceLab.text = (needRMB * 5).ToString("f2");

        // Uses DestroyImmediate so the loop sees childCount fall; deferred Destroy would leave it
        // unchanged.
        while(goodsList.transform.childCount > 0)
            DestroyImmediate(goodsList.transform.GetChild(0).gameObject);


        List<proto_goods_info> t = data.goods_info.goods_list;
        for (int i = 0; i < t.Count; i++)
        {
            proto_goods_info a = t[i];


            ItemGoods m = NGUITools.AddChild(goodsList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
            m.initData(a);
        }
        goodsList.repositionNow = true;
    }


    /// <summary>
    /// Counts down and shows the time on each tick. With lastTime at 3, the label shows 2, 1 and 0,
    /// and the fourth call cancels the timer and sends 13102.
    /// </summary>
    void timer()
    {
        if (lastTime > 0)
        {
            lastTime--;

            timeLab.text = IncClass.secondToTime(lastTime);
        }
        else
        {
            CancelInvoke("timer");
            Net.send(13102);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}
