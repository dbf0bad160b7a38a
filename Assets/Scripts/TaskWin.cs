/*
 * Task window with two tabs, achievements (type 1) and daily tasks (type 2), plus three daily
 * activity reward chests. Start and each tab press send request 10500 with the current taskType.
 * requestData sends the replies on: 10500 rebuilds the lists in getTaskList, 10502 updates
 * existing rows in refreshTask, and 10503 goes to getActivityBack. allActiveNum is summed from
 * claimed daily tasks and compared with the thresholds in _needActiveNumArr to enable the chests,
 * and the isAllow flags gate claim presses. doTaskSort reorders rows by finish and claim state for
 * the current tab.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TaskWin : BaseUI
{

    #region Values

    private GameObject achieveTaskListBox;
    private GameObject taskBox;

    public UIGrid achieveTaskList;
    public UIGrid dailyTaskList;

    private UIScrollView achieveScrollView;
    private UIScrollView dailyScrollView;

    public UIButton achieveTaskBt;
    public UIButton dailyTaskBt;

    private UILabel activeNum;
    private UISprite dailyPro;

    private UIButton dailyGoodsBt1;
    private UIButton dailyGoodsBt2;
    private UIButton dailyGoodsBt3;

    private UILabel needNum1;
    private UILabel needNum2;
    private UILabel needNum3;

    private UILabel moneyNum1;
    private UILabel moneyNum2;
    private UILabel moneyNum3;

    private GameObject pickLab1;
    private GameObject pickLab2;
    private GameObject pickLab3;

    private GameObject redPoint1;
    private GameObject redPoint2;
    private GameObject redPoint3;

    /// <summary>
    /// Sum of active_num over claimed daily tasks. getTaskList resets it to zero, refreshTask adds
    /// to it, and the progress bar fills to this value divided by 100, so 45 gives 0.45.
    /// </summary>
    private int allActiveNum;//日常任务总进度

    /// <summary>
    /// 1:成就任务，2:日常任务，默认为2
    /// </summary>
    private sbyte taskType = 2;//任务类型

    /// <summary>
    /// Thresholds of the three chests in order, filled from task_active_list; getDailyReward sends
    /// the pressed chest's threshold back as active_num.
    /// </summary>
    private int[] _needActiveNumArr = new int[3];//需要的活跃需求数组

    /// <summary>
    /// True while a chest may be claimed; getDailyReward ignores presses while the flag is false.
    /// </summary>
    private bool isAllow1;
    private bool isAllow2;
    private bool isAllow3;
    /// <summary>
    /// Assigned in Start rather than Awake and cleared in OnDestroy.
    /// </summary>
    public static TaskWin Instance;
    
    #endregion

    #region BaseAPI

    override public void Awake()
    {
        base.Awake();

        // Children are found by fixed paths, so renaming a node in the prefab makes Find return
        // null here.
        achieveTaskListBox = transform.Find("achieveTaskListBox").gameObject;
        taskBox = transform.Find("taskBox").gameObject;

        achieveScrollView = achieveTaskListBox.transform.Find("achieveTaskGridBox").GetComponent<UIScrollView>();
        achieveTaskList = achieveScrollView.transform.Find("achieveTaskList").GetComponent<UIGrid>();

        dailyScrollView = taskBox.transform.Find("dailyTaskListBox/dailyTaskGridBox").GetComponent<UIScrollView>();
        dailyTaskList = dailyScrollView.transform.Find("dailyTaskList").GetComponent<UIGrid>();

        activeNum = taskBox.transform.Find("dailyBg/activeBall/activeNum").GetComponent<UILabel>();
        dailyPro = taskBox.transform.Find("dailyBg/activeBall/dailyPro").GetComponent<UISprite>();

        achieveTaskBt = transform.Find("mainTaskBt").GetComponent<UIButton>();
        dailyTaskBt = transform.Find("dailyTaskBt").GetComponent<UIButton>();

        dailyGoodsBt1 = taskBox.transform.Find("dailyBg/dailyGoodsBt1").GetComponent<UIButton>();
        dailyGoodsBt2 = taskBox.transform.Find("dailyBg/dailyGoodsBt2").GetComponent<UIButton>();
        dailyGoodsBt3 = taskBox.transform.Find("dailyBg/dailyGoodsBt3").GetComponent<UIButton>();

        moneyNum1 = dailyGoodsBt1.transform.Find("moneyNum").GetComponent<UILabel>();
        moneyNum2 = dailyGoodsBt2.transform.Find("moneyNum").GetComponent<UILabel>();
        moneyNum3 = dailyGoodsBt3.transform.Find("moneyNum").GetComponent<UILabel>();

        pickLab1 = dailyGoodsBt1.transform.Find("pickLab").gameObject;
        pickLab2 = dailyGoodsBt2.transform.Find("pickLab").gameObject;
        pickLab3 = dailyGoodsBt3.transform.Find("pickLab").gameObject;

        needNum1 = dailyGoodsBt1.transform.Find("needNum").GetComponent<UILabel>();
        needNum2 = dailyGoodsBt2.transform.Find("needNum").GetComponent<UILabel>();
        needNum3 = dailyGoodsBt3.transform.Find("needNum").GetComponent<UILabel>();

        redPoint1 = dailyGoodsBt1.transform.Find("redPoint").gameObject;
        redPoint2 = dailyGoodsBt2.transform.Find("redPoint").gameObject;
        redPoint3 = dailyGoodsBt3.transform.Find("redPoint").gameObject;
    }
    override public void Start()
    {
        base.Start();
        Instance = this;

        // onPress fires on both press and release, so each handler returns early unless the
        // pressed flag is true.
        UIEventListener.Get(achieveTaskBt.gameObject).onPress = chooseTaskType;
        UIEventListener.Get(dailyTaskBt.gameObject).onPress = chooseTaskType;
        UIEventListener.Get(dailyGoodsBt1.gameObject).onPress = getDailyReward;
        UIEventListener.Get(dailyGoodsBt2.gameObject).onPress = getDailyReward;
        UIEventListener.Get(dailyGoodsBt3.gameObject).onPress = getDailyReward;

        achieveTaskListBox.gameObject.SetActive(false); //选项框：成就
        taskBox.gameObject.SetActive(true); //选项框：任务

        //初始化
        dailyPro.fillAmount = 0;
        // The sprite name doubles as state: refreshTask only re-enables a chest whose sprite is
        // still "BoxClose".
        dailyGoodsBt1.normalSprite = "BoxClose";
        dailyGoodsBt2.normalSprite = "BoxClose";
        dailyGoodsBt3.normalSprite = "BoxClose";

        redPoint1.gameObject.SetActive(false);
        redPoint2.gameObject.SetActive(false);
        redPoint3.gameObject.SetActive(false);

        //请求任务列表
        send_task_list vo = new send_task_list();
        // The first request uses the default type 2, matching the daily tab shown above.
        vo.task_type_id = taskType;
        Net.send(10500, vo);
    }


    #endregion

    #region 按钮method

    /// <summary>
    /// Claims one chest: the button is picked by object name, and its threshold is sent. If the
    /// second threshold is 60, the request carries 60.
    /// </summary>
    private void getDailyReward(GameObject go, bool s)
    {
        if (!s) return;

        send_receive_active vo = new send_receive_active();
        UIButton btn = null;

        if (go.name == "dailyGoodsBt1")
        {
            if (!isAllow1) return;

            redPoint1.gameObject.SetActive(false);
            btn = dailyGoodsBt1;
            vo.active_num = (short)_needActiveNumArr[0];

        }
        else if (go.name == "dailyGoodsBt2")
        {
            if (!isAllow2) return;

            redPoint2.gameObject.SetActive(false);
            btn = dailyGoodsBt2;
            vo.active_num = (short)_needActiveNumArr[1];
        }
        else if (go.name == "dailyGoodsBt3")
        {
            if (!isAllow3) return;

            redPoint3.gameObject.SetActive(false);
            btn = dailyGoodsBt3;
            vo.active_num = (short)_needActiveNumArr[2];
        }

        // The chest is shown as opened and disabled as soon as the request is sent, without
        // waiting for the 10503 reply; the "BoxOpen" sprite then keeps refreshTask from
        // re-enabling it.
        Net.send(10503, vo);

        btn.normalSprite = "BoxOpen";
        btn.isEnabled = false;
    }


    //切换 成就 or 日常
    private void chooseTaskType(GameObject go, bool s)
    {
        // Only the press, not the release, switches tabs.
        if (!s)
        {
            return;
        }
        SoundAction.PlayUISound("buttonAll");
        if (go.name == achieveTaskBt.name)
        {
            achieveTaskBt.normalSprite = "TaskChoose1";
            dailyTaskBt.normalSprite = "TaskChoose0";
            taskType = 1;
            achieveTaskListBox.gameObject.SetActive(true); //选项框：成就
            taskBox.gameObject.SetActive(false); //选项框：任务

        }
        else if (go.name == dailyTaskBt.name)
        {
            achieveTaskBt.normalSprite = "TaskChoose0";
            dailyTaskBt.normalSprite = "TaskChoose1";
            taskType = 2;
            achieveTaskListBox.gameObject.SetActive(false); //选项框：成就
            taskBox.gameObject.SetActive(true); //选项框：任务
        }

        // The tab objects must be switched before this request, because getTaskList only builds
        // rows for the tab active in the hierarchy.
        send_task_list vo = new send_task_list();
        vo.task_type_id = taskType;
        Net.send(10500, vo);
    }

    #endregion

    /// <summary>
    /// 获取数据 
    /// </summary>
    public void requestData(ServerData e)
    {
        // Decodes by header and sends each known reply to its handler; other headers go to
        // IncClass.getResult, and exceptions are logged and reported rather than thrown.
        ushort head = e.HeadData;
        object vo = Net.recv(head,e._data);
        try
        {
            switch (head)
            {
                case 10500: //拿到任务列表
                    getTaskList(vo);
                    break;
                case 10502://任务自动刷新
                    refreshTask(vo);
                    break;
                case 10503://领取活跃度
                    getActivityBack(vo);
                    break;
                default:
                    IncClass.getResult(vo);
                    break;
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex,this.name);
        }
    }

    /// <summary>
    /// 领取活跃度
    /// </summary>
    /// <param name="obj"></param>
    private void getActivityBack(object obj)
    {
        // Only passes the result code to IncClass.getBackResult; the success branch does nothing
        // further.
        recv_receive_active vo = (recv_receive_active)obj;

        if (IncClass.getBackResult(vo.result))
        {

        }
    }

    /// <summary>
    /// 刷新任务
    /// </summary>
    /// <param name="obj"></param>
    private void refreshTask(object obj)
    {
        // Updates rows in place. An achievement with an unknown task_id gets a new row, while an
        // unknown daily task is skipped.
        recv_ref_task vo = (recv_ref_task)obj;

        SoundAction.PlayUISound("openTaskWin");

        //获取任务列表信息
        List<proto_task_info> vo1 = vo.task_list;

        for (int i = 0; i < vo1.Count; i++)
        {
            proto_task_info newVo = vo1[i];

            if (newVo.task_type_id == 1) //成就
            {
                bool isAdd = true;

                for (int j = 0; j < achieveTaskList.transform.childCount; j++)
                {
                    ItemTaskWinAchieveTaskList item = achieveTaskList.transform.GetChild(j).gameObject.GetComponent<ItemTaskWinAchieveTaskList>();
                    if (item != null && item.dataVo.task_id == newVo.task_id)
                    {
                        isAdd = false;
                        item.initData(newVo);
                        break;
                    }
                }

                if (isAdd)
                {
                    GameObject go = LoadRes.loadRes("ItemTaskWinAchieveTaskList");
                    ItemTaskWinAchieveTaskList item = NGUITools.AddChild(achieveTaskList.gameObject, go).AddComponent<ItemTaskWinAchieveTaskList>();
                    item.initData(newVo);
                }


            }
            else if (newVo.task_type_id == 2) //日常
            {
                for (int j = 0; j < dailyTaskList.transform.childCount; j++)
                {

                    ItemTaskWinDailyTaskList item = dailyTaskList.transform.GetChild(j).gameObject.GetComponent<ItemTaskWinDailyTaskList>();
                    if (item != null && item.dataVo.task_id == newVo.task_id)
                    {
                        // Captured before initData replaces dataVo, so the change from unclaimed
                        // to claimed can be detected.
                        bool wasReceived = item.dataVo.is_receive;
                        item.initData(newVo);

                        if (item.dataVo.is_receive)
                        {
                            // The total only grows when a task becomes claimed, so a claimed task
                            // reported again is not counted twice.
                            if (!wasReceived)
                            {
                                this.allActiveNum += item.dataVo.active_num;
                            }
                            item.transform.SetAsLastSibling();
                        }
                        else if (item.dataVo.is_finish)
                        {
                            // Finished but unclaimed rows move to the top, and claimed rows move
                            // to the bottom; doTaskSort reorders them again after the loop.
                            item.transform.SetAsFirstSibling();
                        }

                        this.activeNum.text = this.allActiveNum.ToString();
                        // Bar and label are updated for each matched daily task, so the last match
                        // leaves the final total.
                        TweenFill.Begin(dailyPro.gameObject, 0.3f, this.allActiveNum / 100f);

                        break;
                    }
                }
            }
        }
        doTaskSort();

        //这里为了刷新已领取或可领取的奖品
        for (int i = 0; i < 3; i++)
        {
            // A chest becomes claimable when its threshold is reached and its sprite is still
            // "BoxClose". With thresholds 30, 60 and 90 and a total of 65, the first two unopened
            // chests are enabled and red-dotted, and the third is not.
            int needActiveNum = _needActiveNumArr[i];
            if (i == 0)
            {
                isAllow1 = needActiveNum <= this.allActiveNum && dailyGoodsBt1.normalSprite == "BoxClose";
                dailyGoodsBt1.isEnabled = isAllow1;
                redPoint1.gameObject.SetActive(isAllow1);
            }
            else if (i == 1)
            {
                isAllow2 = needActiveNum <= this.allActiveNum && dailyGoodsBt2.normalSprite == "BoxClose";
                dailyGoodsBt2.isEnabled = isAllow2;
                redPoint2.gameObject.SetActive(isAllow2);
            }
            else if (i == 2)
            {
                isAllow3 = needActiveNum <= this.allActiveNum && dailyGoodsBt3.normalSprite == "BoxClose";
                dailyGoodsBt3.isEnabled = isAllow3;
                redPoint3.gameObject.SetActive(isAllow3);
            }
        }
    }

    /// <summary>
    /// 拿到任务列表
    /// </summary>
    /// <param name="obj"></param>
    private void getTaskList(object obj)
    {
        // Rebuilds both lists from scratch, so allActiveNum is summed again from zero.
        recv_task_list vo = (recv_task_list)obj;
        this.allActiveNum = 0; //进度重0开始计算

        //清空所有任务
        while (achieveTaskList.transform.childCount > 0)
        {
            // DestroyImmediate removes the child at once, so childCount drops each pass; a
            // deferred Destroy would leave the count unchanged and the loop would never end.
            DestroyImmediate(achieveTaskList.transform.GetChild(0).gameObject);
        }

        while (dailyTaskList.transform.childCount > 0)
        {
            DestroyImmediate(dailyTaskList.transform.GetChild(0).gameObject);
        }

        SoundAction.PlayUISound("openTaskWin");

        //获取任务列表信息
        List<proto_task_info> vo1 = vo.task_list;
        for (int i = 0; i < vo1.Count; i++)
        {
            proto_task_info newVo = vo1[i];

            // Rows are built only for the tab active in the hierarchy. While the achievement tab
            // is open, daily tasks are skipped and allActiveNum stays zero for the chest checks
            // below.
            if (newVo.task_type_id == 2 && taskBox.activeInHierarchy) //日常
            {

                GameObject go = LoadRes.loadRes("ItemTaskWinDailyTaskList");
                ItemTaskWinDailyTaskList item = NGUITools.AddChild(dailyTaskList.gameObject, go).AddComponent<ItemTaskWinDailyTaskList>();
                // The suffix is the 1-based position in the server list, not in the grid.
                item.name = "ItemTaskWinDailyTaskList" + (i + 1);
                item.initData(newVo);

                //重新计算总进度
                if (item.dataVo.is_receive)
                {
                    // Only claimed tasks add to the total; finished but unclaimed tasks don't.
                    this.allActiveNum += item.dataVo.active_num;
                    item.transform.SetAsLastSibling();
                }
                else if (item.dataVo.is_finish)
                {
                    item.transform.SetAsFirstSibling();
                }

                this.activeNum.text = this.allActiveNum.ToString();
                TweenFill.Begin(dailyPro.gameObject, 0.3f, this.allActiveNum / 100f);
            }
            else if (newVo.task_type_id == 1 && achieveTaskListBox.activeInHierarchy) //成就
            {
                GameObject go = LoadRes.loadRes("ItemTaskWinAchieveTaskList");
                ItemTaskWinAchieveTaskList item = NGUITools.AddChild(achieveTaskList.gameObject, go).AddComponent<ItemTaskWinAchieveTaskList>();

                item.initData(newVo);
            }
        }
        doTaskSort();


        // The chest checks below compare against allActiveNum, so this block must come after the
        // daily rows are summed.
        List<proto_task_active_info> vo2 = vo.task_active_list;

        //可能会收到协议同一时间刷新的问题，做个判断
        if (vo2 != null)
        {
            for (int i = 0; i < vo2.Count; i++)
            {
                // Only the first three entries are used, one per chest.
                if (i > 2) break;

                proto_task_active_info newVo = vo2[i];

                bool isGet = newVo.is_get; //是否领取
                int needActive = newVo.need_active; //需求活跃度

                List<proto_goods_info> goodsList = newVo.goods_list;

                // Stored for getDailyReward's request and for refreshTask's re-check.
                _needActiveNumArr[i] = needActive;

                // A claimed chest gets the opened sprite and stays disabled. Otherwise it is
                // enabled only when allActiveNum has reached its threshold: threshold 50 with
                // total 50 is allowed, with total 49 it is not.
                if (i == 0)
                {
                    if (isGet)
                    {
                        dailyGoodsBt1.normalSprite = "BoxOpen";
                        dailyGoodsBt1.isEnabled = false;
                        this.isAllow1 = false;
                    }
                    else
                    {
                        if (needActive > this.allActiveNum)
                        {
                            dailyGoodsBt1.isEnabled = false;
                            this.isAllow1 = false;
                        }
                        else
                        {
                            this.isAllow1 = true;
                            dailyGoodsBt1.isEnabled = true;
                        }
                    }

                    // The "picked" label shows for a claimed chest and the reward amount for an
                    // unclaimed one.
                    pickLab1.gameObject.SetActive(isGet);
                    moneyNum1.gameObject.SetActive(!isGet);
                    redPoint1.gameObject.SetActive(isAllow1);


                    needNum1.text = needActive.ToString();
                    // Only the first goods entry's amount is shown.
                    moneyNum1.text = goodsList[0].num.ToString();
                }
                else if (i == 1)
                {
                    // Same rules as the first chest, for the second.
                    if (isGet)
                    {
                        dailyGoodsBt2.normalSprite = "BoxOpen";
                        dailyGoodsBt2.isEnabled = false;
                        this.isAllow2 = false;
                    }
                    else
                    {
                        if (needActive > this.allActiveNum)
                        {
                            dailyGoodsBt2.isEnabled = false;
                            this.isAllow2 = false;
                        }
                        else
                        {
                            this.isAllow2 = true;
                            dailyGoodsBt2.isEnabled = true;
                        }
                    }

                    pickLab2.gameObject.SetActive(isGet);
                    moneyNum2.gameObject.SetActive(!isGet);
                    redPoint2.gameObject.SetActive(isAllow2);

                    needNum2.text = needActive.ToString();
                    moneyNum2.text = goodsList[0].num.ToString();
                }
                else if (i == 2)
                {
                    // Same rules as the first chest, for the third.
                    if (isGet)
                    {
                        dailyGoodsBt3.normalSprite = "BoxOpen";
                        dailyGoodsBt3.isEnabled = false;
                        this.isAllow3 = false;
                    }
                    else
                    {
                        if (needActive > this.allActiveNum)
                        {
                            this.isAllow3 = false;
                            dailyGoodsBt3.isEnabled = false;
                        }
                        else
                        {
                            this.isAllow3 = true;
                            dailyGoodsBt3.isEnabled = true;
                        }
                    }

                    pickLab3.gameObject.SetActive(isGet);
                    moneyNum3.gameObject.SetActive(!isGet);
                    redPoint3.gameObject.SetActive(isAllow3);

                    needNum3.text = needActive.ToString();
                    moneyNum3.text = goodsList[0].num.ToString();
                }

            }
        }
    }


    /// <summary>
    /// 任务列表排序
    /// </summary>
    private void doTaskSort()
    {
        // Only the list of the current taskType is reordered.
        if (taskType == 2)
        {
            List<ItemTaskWinDailyTaskList> itemList = new List<ItemTaskWinDailyTaskList>();

            for (int i = 0; i < dailyTaskList.transform.childCount; i++)
            {
                ItemTaskWinDailyTaskList item = dailyTaskList.gameObject.transform.GetChild(i).GetComponent<ItemTaskWinDailyTaskList>();
                itemList.Add(item);
            }

            //已完成，未领取
            int doneTask_receive = itemList.FindAll(n => {

                // Counts rows that are finished but not yet claimed.
                if (n.dataVo.is_finish && n.dataVo.is_receive == false)
                    return true;
                else
                    return false;

            }).Count; //查找目标数量

            //未完成（未领取）
            int doneTask_notreceive = itemList.FindAll(n => {
                // Counts rows whose is_finish is false.
                if (n.dataVo.is_finish == false && n.dataVo.is_finish == false)
                    return true;
                else
                    return false;

            }).Count; //查找目标数量

            // Finished and unclaimed rows go to the front. Other unclaimed rows go to the index
            // equal to the first count, and claimed rows to the index equal to the second count.
            // With 2 finished and unclaimed rows and 3 unfinished ones, unfinished rows go to
            // index 2 and claimed rows to index 3.
            for (int i = 0; i < dailyTaskList.transform.childCount; i++)
            {
                ItemTaskWinDailyTaskList item = dailyTaskList.gameObject.transform.GetChild(i).GetComponent<ItemTaskWinDailyTaskList>();

                if (item.dataVo.is_finish && item.dataVo.is_receive == false)
                {
                    item.transform.SetAsFirstSibling();
                }
                else if (item.dataVo.is_receive == false)
                {
                    item.transform.SetSiblingIndex(doneTask_receive);
                }
                else
                {
                    item.transform.SetSiblingIndex(doneTask_notreceive);
                }
            }
            // Makes the grid lay out its children again in the new order.
            dailyTaskList.repositionNow = true;
        }
        else if (taskType == 1)
        {
            for (int i = 0; i < achieveTaskList.transform.childCount; i++)
            {
                ItemTaskWinAchieveTaskList item = achieveTaskList.gameObject.transform.GetChild(i).GetComponent<ItemTaskWinAchieveTaskList>();
                // Achievement rows only move finished and unclaimed entries to the front; the
                // others keep their order.
                if (item.dataVo.is_finish && item.dataVo.is_receive == false)
                {
                    item.transform.SetAsFirstSibling();
                }
            }
            achieveTaskList.repositionNow = true;
        }

    }


    /// <summary>
    /// Clears the static handle and Common.NowWin when the window is destroyed.
    /// </summary>
    override public void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }

}
