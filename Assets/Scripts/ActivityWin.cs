/*
 * Runs the activity window. Start creates a sign-in tab button and seven reward slots, then
 * requests the activity list (14400); requestData routes each reply by head code to rebuild the
 * tab buttons, the reward rows of the chosen activity, or the sign-in panel. _activityType and
 * _activityId, set from outside, decide which row prefab is built and whether the rank label
 * shows. _nowWeekDay and _signNeedMoney are filled by the sign-in reply and read when a day slot
 * is clicked.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActivityWin : MonoBehaviour
{
    private UIScrollView activityGridBox;
    private UIGrid activityList;
    public UIGrid activityBtList;
    public GameObject activityListBox;
    public GameObject payBox;
    public GameObject shopBox;
    public GameObject signBox;
    public UILabel activityName;
    public UILabel activityTime;
    public UILabel activityInfo;
    private UILabel myRankNum;
    public UISprite topBg;

    public static ActivityWin Instance;
    public ItemActivityBt nowBt;
    /// <summary>
    /// Cleared when an activity-info or sign-in reply arrives.
    /// </summary>
    public bool _isLoading;

    public int _activityId;
    public int _activityType;
    private int _nowWeekDay;          //当前签到天数
    private int _signNeedMoney;       //补签需要的钻石

    /// <summary>
    /// Public fields are still overwritten here with children found by path, so the prefab
    /// hierarchy must contain every named node.
    /// </summary>
    void Awake()
    {
        Instance = this;
        topBg = transform.Find("topBg").GetComponent<UISprite>();
        activityName = topBg.transform.Find("activityName").GetComponent<UILabel>();
        activityTime = topBg.transform.Find("activityTime").GetComponent<UILabel>();
        activityInfo = topBg.transform.Find("activityInfo").GetComponent<UILabel>();
        activityBtList = transform.Find("activityBtBox/activityBtGridBox/activityBtList").GetComponent<UIGrid>();
        activityListBox = transform.Find("activityListBox").gameObject;
        activityGridBox = activityListBox.transform.Find("activityGridBox").GetComponent<UIScrollView>();
        activityList = activityGridBox.transform.Find("activityList").GetComponent<UIGrid>();
        myRankNum = transform.Find("myRankNum").GetComponent<UILabel>();
        payBox = transform.Find("payBox").gameObject;
        shopBox = transform.Find("shopBox").gameObject;
        signBox = transform.Find("signBox").gameObject;
    }
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
        UIEventListener.Get(payBox.transform.Find("payBt").gameObject).onClick = openPayShopWin;
        UIEventListener.Get(shopBox.transform.Find("payBt").gameObject).onClick = openShopWin;
        // Visibility depends only on _activityType, not on the argument: the rank label shows for
        // types 4 and 6 and is hidden otherwise.
        setTipState(0);

        // The sign-in tab is added before any server list arrives; its _activeTypeId of -1 sets it
        // apart from the server-sent activities.
        GameObject refreshBtObj = LoadRes.loadRes("ItemActivityWinSignBt");
        ItemActivityBt refreshBt = NGUITools.AddChild(activityBtList.gameObject, refreshBtObj).AddComponent<ItemActivityBt>();
        refreshBt._activeTypeId = -1;
        refreshBt.name = "ItemActivityWinSignBt";

        // Slots are named day0 to day6. getSignInfo later looks them up as "day" + week_day, so
        // the server's week_day values must fall in 0..6.
        for (int i = 0; i < 7; i++)
        {
            ItemData __signVo = signBox.transform.Find("day" + i).gameObject.AddComponent<ItemData>();
            ItemGoods _goods = __signVo.transform.Find("itemGoods").gameObject.AddComponent<ItemGoods>();
            _goods.removeCollider();
            UIEventListener.Get(__signVo.gameObject).onClick = pickSignReward;
        }
        // The sign-in tab is chosen first, then every content panel is hidden before the list
        // request goes out.
        refreshBt.doChoose();
        activityListBox.gameObject.SetActive(false);
        payBox.gameObject.SetActive(false);
        shopBox.gameObject.SetActive(false);
        signBox.gameObject.SetActive(false);

        Net.send(14400);
    }

    private void pickSignReward(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        ItemData signVo = go.GetComponent<ItemData>();
        // Days that are already claimed ignore clicks.
        if (signVo.signVo.is_rec) //已领取
        {
            return;
        }
        // An earlier unclaimed day above 0 asks for a paid make-up sign-in, and today's slot
        // claims directly with 14405. For example, with _nowWeekDay 4, day 2 opens the confirm,
        // day 4 sends 14405, and day 5 or day 0 does nothing.
        if (signVo.signVo.week_day < _nowWeekDay && signVo.signVo.week_day > 0)
        {
            IncClass.confirmWin(string.Format(IncClass.Inter(1619), _signNeedMoney), confirmSign, signVo.signVo.week_day);
        }
        else if (signVo.signVo.week_day == _nowWeekDay)
        {
            Net.send(14405);
        }
    }

    /// <summary>
    /// Runs when the make-up dialog is confirmed. The unboxing cast only succeeds if the object
    /// passed in is a boxed sbyte, so the week_day handed over in pickSignReward must keep that
    /// type.
    /// </summary>
    private void confirmSign(object obj)
    {
        send_repair_rec __info = new send_repair_rec();
        __info.week_day = (sbyte)obj;
        Net.send(14406, __info);
    }

    private void openPayShopWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // shopType is assigned before ShopWin is opened: 1 for the pay button here and 2 for the
        // shop button below.
        Common.shopType = 1;
        Main.Instance.OpenWindow("ShopWin");
    }
    private void openShopWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        Common.shopType = 2;
        Main.Instance.OpenWindow("ShopWin");
    }

    public void setTipState(int __state)
    {
        if (_activityType == 4 || _activityType == 6)
        {
            myRankNum.gameObject.SetActive(true);
        }
        else
        {
            myRankNum.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Dispatches replies: 14400 to the tab list, 14401 to activity details, 14404 to sign-in info,
    /// and anything else to IncClass.getResult. An exception inside any handler is caught, its
    /// stack trace logged and reported to Bugly.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort headData = e.HeadData;
        object result = Net.recv(headData, e._data);
        try
        {
            switch(headData)
            {
                case 14400:
                {
                    getActivityWinList(result);
                    break;
                }
                case 14401:
                {
                    getActivityInfo(result);
                    break;
                }
                case 14404:
                {
                    getSignInfo(result);
                    break;
                }
                default:
                {
                    IncClass.getResult(result);
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            Exception exception = ex;
            Debug.Log(exception.StackTrace);
            BuglyAgent.ReportException(exception, gameObject.name);
        }
    }

    /// <summary>
    /// For each reward entry, fills the matching day slot. The slot for today gets the ListState1
    /// background and shows its effect only while unclaimed. Claimed slots show the pick image.
    /// Earlier unclaimed days above 0 show the make-up label, and any one of them turns on the
    /// shared tips label. For example, with week_day 3, an unclaimed day 1 is marked for make-up
    /// and day 3 is highlighted.
    /// </summary>
    private void getSignInfo(object obj)
    {
        _isLoading = false;
        recv_rec_lib_get_activity_rec_info __sendInfo = (recv_rec_lib_get_activity_rec_info)obj;
        _nowWeekDay = __sendInfo.week_day;
        _signNeedMoney = __sendInfo.need_money;
        bool hasSupplement = false;
        for (int i = 0; i < __sendInfo.rec_list.Count; i++)
        {
            proto_rec_info __signVo = __sendInfo.rec_list[i];
            // A week_day with no matching slot makes Find return null and throws here; requestData
            // catches it and the rest of the list is skipped.
            ItemData signItem = signBox.transform.Find("day" + __signVo.week_day).GetComponent<ItemData>();
            UISprite boxBg = signItem.transform.Find("boxBg").GetComponent<UISprite>();
            UISprite pickImg = signItem.transform.Find("pickImg").GetComponent<UISprite>();
            UILabel goodsName = signItem.transform.Find("goodsName").GetComponent<UILabel>();
            ItemGoods itemGoods = signItem.transform.Find("itemGoods").GetComponent<ItemGoods>();
            UILabel supplementLab = signItem.transform.Find("supplementLab").GetComponent<UILabel>();
            GameObject signEffImg = signItem.transform.Find("nowEffImg").gameObject;
            signItem.signVo = __signVo;
            boxBg.spriteName = __signVo.week_day == __sendInfo.week_day ? "ListState1" : "ListState0";
            signEffImg.gameObject.SetActive(__signVo.week_day == __sendInfo.week_day && !__signVo.is_rec);
            pickImg.gameObject.SetActive(__signVo.is_rec);
            itemGoods.initData(__signVo.goods_info);
            itemGoods.hideNum();
            supplementLab.gameObject.SetActive(__signVo.week_day < __sendInfo.week_day && __signVo.week_day > 0 && !__signVo.is_rec);
            if (__signVo.week_day < __sendInfo.week_day && __signVo.week_day > 0 && !__signVo.is_rec)
            {
                hasSupplement = true;
            }
            // The slot's caption comes from the config row with the same WeekDay. If none matches,
            // the label keeps its previous text.
            activity_rec_config _config = activity_rec_config.GetList(false).Find(delegate(activity_rec_config n)
            {
                return n.WeekDay == __signVo.week_day;
            });
            if (_config != null)
            {
                goodsName.text = _config.Info;
            }
        }
        signBox.transform.Find("supplementTipsLab").gameObject.SetActive(hasSupplement);
    }

    /// <summary>
    /// Merges the server's activity list into the tab buttons. A button whose _id matches is reused
    /// (the last match wins); otherwise a new one is created. Each is then given its data and a
    /// state.
    /// </summary>
    private void getActivityWinList(object obj)
    {
        recv_get_activity_type_list __sendInfo = (recv_get_activity_type_list)obj;
        GameObject addItem = LoadRes.loadRes("ItemActivityBt");
        for (int i = 0; i < __sendInfo.activity_list.Count; i++)
        {
            proto_activity_type_info __itemVo = __sendInfo.activity_list[i];
            int _id = __itemVo.id;
            int _activityTypeId = __itemVo.active_type_id;
            string _name = __itemVo.name;
            string _icon = __itemVo.pic;
            string _info = __itemVo.info;
            long _beginTime = __itemVo.begin_time;
            long _endTime = __itemVo.end_time;
            bool _isHave = __itemVo.is_have;
            ItemActivityBt item = null;       //如果已有，就不增加
            for (int j = 0; j < activityBtList.transform.childCount; j++)
            {
                ItemActivityBt _item = activityBtList.transform.GetChild(j).GetComponent<ItemActivityBt>();
                if(_item._id == _id)
                {
                    item = _item;
                }
            }
            if(item == null)
            {
                item = NGUITools.AddChild(activityBtList.gameObject, addItem).AddComponent<ItemActivityBt>();
            }

            item._id = _id;
            item._activeTypeId = _activityTypeId;
            item._pic = _icon;
            item._name = _name;
            item._info = _info;
            item._beginTime = _beginTime;
            item._endTime = _endTime;
            item._isHave = _isHave;
            DateTime BeginDateTime = Convert.ToDateTime(IncClass.convertLongToDateTimeStr(_beginTime));
            DateTime EndDateTime = Convert.ToDateTime(IncClass.convertLongToDateTimeStr(_endTime));
            // State 0 means not yet begun, 1 means begun and before the end, and 2 covers every
            // other case. For example, with begin 10:00 and end 12:00, a system time of 9:00 gives
            // 0, 11:00 gives 1 and 13:00 gives 2.
            int _state = 0;
            if ((Common.systemTime - BeginDateTime).TotalSeconds < 0)
            {
                _state = 0;
            }
            else if ((Common.systemTime - BeginDateTime).TotalSeconds > 0)
            {
                if ((Common.systemTime - EndDateTime).TotalSeconds < 0)
                {
                    _state = 1;
                }
                else
                {
                    _state = 2;
                }
            }
            else
            {
                _state = 2;
            }
            item._state = _state;
            item.initData();
        }
        // Choosing the current tab again refreshes it after the buttons change. A destroyed nowBt
        // compares as false through Unity's object check and is skipped.
        if (nowBt)
        {
            nowBt.doChoose();
        }
        activityBtList.repositionNow = true;
    }

    /// <summary>
    /// Rebuilds the reward rows of the chosen activity, using the prefab that matches
    /// _activityType. Types 1,2,3,10,13,14 use the general row, 4,6,19,20 the rank row, 5 the rig
    /// row, 7 and 18 the hero row, 8 the buy row and 15 the exchange row. Any other type adds no
    /// row.
    /// </summary>
    private void getActivityInfo(object obj)
    {
        recv_get_activity_list __sendInfo = (recv_get_activity_list)obj;
        _isLoading = false;
        int _myRank = __sendInfo.my_rank;
        myRankNum.text = _myRank.ToString();
        GameObject addItem = LoadRes.loadRes("ItemActivityList");
        GameObject addItem2 = LoadRes.loadRes("ItemActivityRankList");
        GameObject addItem3 = LoadRes.loadRes("ItemActivityHeroList");
        GameObject addItem4 = LoadRes.loadRes("ItemActivityRigList");
        GameObject addItem5 = LoadRes.loadRes("ItemActivityGoodsList");
        GameObject addItem6 = LoadRes.loadRes("ItemActivityChangeList");
        GameObject addItem7 = LoadRes.loadRes("ItemActivityBuyList");
        while (activityList.transform.childCount > 0)
        {
            DestroyImmediate(activityList.transform.GetChild(0).gameObject);
        }
        List<proto_activity_info> BtList = __sendInfo.active_list;
        for (int i = 0; i < BtList.Count; i++)
        {
            proto_activity_info __itemVo = BtList[i];

            int _id = __itemVo.id;
            // The server's info text is a format string filled with info_para. For example, "Reach
            // {0}" with params ["10"] becomes "Reach 10".
            string _info = string.Format(__itemVo.info, __itemVo.info_para.ToArray());
            int _needActivityNum = __itemVo.need_activity_num;
            int _nowActivityNum = __itemVo.now_activity_num;
            string _rigBigPic = __itemVo.rig_big_pic;
            sbyte _state = __itemVo.state;
            List<proto_goods_info> _goodsList = __itemVo.goods_list;
            if (_activityType == 1 || _activityType == 2 || _activityType == 3 ||
                _activityType == 10 || _activityType == 13 || _activityType == 14)
            {
                ItemActivityList item = NGUITools.AddChild(activityList.gameObject, addItem).AddComponent<ItemActivityList>();
                item._needActivityNum = _needActivityNum;
                item._nowActivityNum = _nowActivityNum;
                item._info = _info;
                item._id = _id;
                item._state = _state;
                item._goodsList = _goodsList;
                item._activityId = _activityId;
            }
            else if (_activityType == 4 || _activityType == 6 || _activityType == 19 || _activityType == 20)   //排行榜活动列表
            {
                ItemActivityRankList item = NGUITools.AddChild(activityList.gameObject, addItem2).AddComponent<ItemActivityRankList>();
                item._info = _info;
                item._id = _id;
                item._state = _state;
                item._goodsList = _goodsList;
            }
            else if (_activityType == 5)     //改造活动表
            {
                ItemActivityRigList item = NGUITools.AddChild(activityList.gameObject, addItem4).AddComponent<ItemActivityRigList>();
                item._info = _info;
                item._id = _id;
                item._state = _state;
                item._rigBigPic = _rigBigPic;
                item._goodsList = _goodsList;
                item._activityId = _activityId;

            }
            else if (_activityType == 7 || _activityType == 18)         //英雄召唤活动列表
            {
                ItemActivityHeroList item = NGUITools.AddChild(activityList.gameObject, addItem3).AddComponent<ItemActivityHeroList>();
                item._info = _info;
                item._id = _id;
                item._state = _state;
                item._goodsList = _goodsList;
                item._activityId = _activityId;
            }
            else if (_activityType == 8)         //购买活动列表
            {
                ItemActivityBuyList item = NGUITools.AddChild(activityList.gameObject, addItem7).AddComponent<ItemActivityBuyList>();
                item._info = _info;
                item._activityId = _activityId;
                item._id = _id;
                item._state = _state;
                item._lastNum = __itemVo.last_num;
                item._goodsList = _goodsList;
                item._price = __itemVo.price;
                item._oldPrice = __itemVo.old_price;
            }
            else if (_activityType == 15)
            {
                ItemActivityChangeList item = NGUITools.AddChild(activityList.gameObject, addItem6).AddComponent<ItemActivityChangeList>();
                item._id = _id;
                item._activityId = _activityId;
                item._needGoodsList = __itemVo.need_list;
                item._goodsList = _goodsList;
                // Remaining exchanges are max_num minus now_num; max 5 and now 2 give 3.
                item._lastNum = __itemVo.max_num - __itemVo.now_num;
                item._maxNum = __itemVo.max_num;
            }
        }
        // Moves rows with state 2 to the end while keeping their order. After a move, the next
        // child slides into index i, so i is stepped back, and n shrinks so the moved rows are not
        // visited again. States [A2,B0,C2,D1] become B,D,A,C. Every row needs a component that
        // implements IActivityItem.
        for (int i = 0, n = activityList.transform.childCount; i < n; i++)
        {
            GameObject child = activityList.transform.GetChild(i).gameObject;
            IActivityItem item = child.GetComponent<IActivityItem>();
            if (item._state == 2)
            {
                child.transform.SetAsLastSibling();
                i--;
                n--;
            }
        }
        // The grid lays the rows out again and the scroll view returns to the top.
        activityList.repositionNow = true;
        activityGridBox.ResetPosition();
    }

    public void refreshBt()
    {
    }

    void clickCloseWin(GameObject go)
    {
        closeWin();
    }
    /// <summary>
    /// Plays the button sound before destroying the window, so clickCloseWin gets the sound through
    /// this path.
    /// </summary>
    public void closeWin()
    {
        SoundAction.PlayUISound("buttonAll");
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Clears the static handle and the current-window reference so nothing keeps pointing at the
    /// destroyed window.
    /// </summary>
    void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}
