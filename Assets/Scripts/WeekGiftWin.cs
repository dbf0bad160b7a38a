/*
 * Shows a seven-day weekly reward panel. Awake hides every day's markers, and Start wires the day
 * clicks and asks the server for the list (12603). requestData sends each reply to a handler: the
 * list reply fills each day's item and picks the one claimable day, shown by tipsImg0. The claim
 * reply (12604) marks the returned day as claimed, shown by tipsImg1. The methods share no state
 * except the visibility of these markers on the day objects.
 */
using System;
using UnityEngine;
//周礼包窗口

//一周奖励窗口
//每天跟服务器每天的标志一样
//最多每天一个
//物品
//图标
//名字
//数量
//状态
//领取过
//未领取过
//未开启
//服务器请求 12603  12604
public class WeekGiftWin : BaseUI
{
    public static WeekGiftWin Instance;	//单例模式

    public override void Awake()
    {
        base.Awake();
        Instance = this;

        // Children are named day1..day7, so i runs 1 to 7; all markers start hidden until the
        // 12603 reply says which to show.
        for (int i = 1; i < 8; i++)
        {
            GameObject _go = transform.Find("day" + i).gameObject;
            _go.transform.Find("tipsImg0").gameObject.SetActive(false);
            _go.transform.Find("tipsImg1").gameObject.SetActive(false);
            _go.transform.Find("numLab").gameObject.SetActive(false);
        }
    }

    public override void Start()
    {
        base.Start();

        for (int i = 1; i < 8; i++)
        {
            GameObject _go = transform.Find("day" + i).gameObject;
            UIEventListener.Get(_go.gameObject).onClick = clickGetReward;
        }

        Net.send((ushort)12603);
    }

    //点击获得奖励
    void clickGetReward(GameObject go)
    {
        // A visible tipsImg0 means claimable, so clicks on claimed or locked days do nothing. The
        // markers flip before any reply arrives, and the 12604 request carries only its header,
        // with no day number.
        if (!go.transform.Find("tipsImg0").gameObject.activeInHierarchy) { return; }
        SoundAction.PlayUISound("buttonAll");
        go.transform.Find("tipsImg0").gameObject.SetActive(false);
        go.transform.Find("tipsImg1").gameObject.SetActive(true);
        Net.send((ushort)12604);
    }

    public void requestData(ServerData e)
    {
        ushort head = e.HeadData;
        // Decoding runs outside the try, so only exceptions thrown in the handlers below are
        // logged and reported.
        object _obj = Net.recv(head, e._data);
        try
        {

            switch (head)
            {
                //一周奖励列表
                case 12603:
                    {
                        getGiftList(_obj);
                    }
                    break;

                //领取一周奖励
                case 12604:
                    {
                        refreshGiftList(_obj);
                    }
                    break;
                default:
                    IncClass.getResult(_obj);
                    break;
            }
        }
        catch (Exception e1)
        {
            Debug.Log(e1.StackTrace);
            BuglyAgent.ReportException(e1, name);
        }
    }

    //刷新礼包列表
    void refreshGiftList(object obj)
    {
        recv_activity_receive_day giftList = (recv_activity_receive_day)obj;
        // A failed result returns here, leaving the markers as clickGetReward set them.
        if (!IncClass.getBackResult(giftList.result)) { return; }
        SoundAction.PlayUISound("weekGift");
        GameObject _go = transform.Find("day" + giftList.day_num).gameObject;
        _go.transform.Find("tipsImg0").gameObject.SetActive(false);
        _go.transform.Find("tipsImg1").gameObject.SetActive(true);
    }

    //得到礼包列表
    void getGiftList(object obj)
    {
        bool _leftDay = true;
        recv_get_activity_day_info giftList = (recv_get_activity_day_info)obj;
        bool _willClick = true;//能够去领取的礼包

        for (int i = 0; i < giftList.activity_day_info_list.Count; i++)
        {
            proto_activity_day_info _father = giftList.activity_day_info_list[i];
            int _dayId = _father.day_num;
            bool _isPast = _father.is_receive;
            proto_goods_info _infoVo = _father.goods_info;
            Goods _goodsvo = IncClass.getGoodsVo(_infoVo.goods_sort_id, (int)_infoVo.goods_id);

            GameObject _go = transform.Find("day" + _dayId).gameObject;
            UISprite iconSprite = _go.transform.Find("goodsImg").GetComponent<UISprite>();
            UILabel nameLab = _go.transform.Find("goodsName").GetComponent<UILabel>();
            UILabel numLab = _go.transform.Find("numLab").GetComponent<UILabel>();

            // The count label shows only for stacks above one.
            numLab.gameObject.SetActive(_infoVo.num > 1);

            iconSprite.spriteName = _goodsvo._icon;
            nameLab.text = _goodsvo._name;
            numLab.text = "X" + _infoVo.num;
            // _leftDay never changes from true, so only the first unclaimed entry in list order
            // gets tipsImg0. With days 1-2 claimed and 3-4 not, day 3 shows tipsImg0, day 4 shows
            // neither marker and days 1-2 show tipsImg1.
            _go.transform.Find("tipsImg0").gameObject.SetActive(!_isPast && _willClick == _leftDay);
            _go.transform.Find("tipsImg1").gameObject.SetActive(_isPast);

            if (!_isPast)
            {
                _willClick = false;
            }
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Clears the static handles so later lookups see no open window.
        Instance = null;
        Common.NowWin = null;
    }
}
