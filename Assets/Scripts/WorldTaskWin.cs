/*
 * Shows the world task window: a task list on the left and, for the selected task, its progress,
 * remaining time and rewards. Start requests the task list with message 16900; the decoded reply
 * reaches requestData, which builds one list item per task and selects the first. Selecting an
 * item fills either the ranked-reward panel or the plain-reward panel and starts a one-second
 * countdown over every task's last_time. The rank button asks for a ranking with message 16901 for
 * the selected task, and that reply fills rankList.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;


public class WorldTaskWin : BaseUI
{

    public static WorldTaskWin Instance = null;

    /// <summary>
    /// Null until the first task list arrives; showRankBox and showGoodsBox do nothing until then.
    /// </summary>
    private ItemWorldTaskWinTypeList nowChooseTypeItem;
    private UIGrid typeList;//左侧类型list
    /// <summary>
    /// Every item built by getTaskList; timer lowers last_time on all of them, not only the
    /// selected one.
    /// </summary>
    private List<ItemWorldTaskWinTypeList> taskVos = new List<ItemWorldTaskWinTypeList>();

    private GameObject taskRankBox;
    private GameObject rankBox;
    private UIGrid rankList;

    private GameObject taskGoodsBox;
    private UIGrid rankGoodsList;

    private GameObject noTaskRankBox;
    private UIGrid goodsList;

    public override void Awake()
    {

        base.Awake();
        Instance = this;
        typeList = transform.Find("typeListBox/typeListGridBox/typeList").GetComponent<UIGrid>();
        taskRankBox = transform.Find("taskRankBox").gameObject;
        rankBox = taskRankBox.transform.Find("rankBox").gameObject;
        rankList = rankBox.transform.Find("rankListBox/rankListGridBox/rankList").GetComponent<UIGrid>();
        taskGoodsBox = taskRankBox.transform.Find("taskGoodsBox").gameObject;
        rankGoodsList = taskGoodsBox.transform.Find("rankGoodsListBox/rankGoodsListGridBox/rankGoodsList").GetComponent<UIGrid>();
        noTaskRankBox = transform.Find("noTaskRankBox").gameObject;
        goodsList = noTaskRankBox.transform.Find("goodsList").GetComponent<UIGrid>();
    }

    public override void Start()
    {
        base.Start();

        UIEventListener.Get(taskRankBox.transform.Find("taskRankBt").gameObject).onClick = showRankBox;
        UIEventListener.Get(taskRankBox.transform.Find("taskGoodsBt").gameObject).onClick = showGoodsBox;

        UIEventListener.Get(rankBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
        UIEventListener.Get(taskGoodsBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

        // Every panel starts hidden; chooseTypeItem shows the right one once the task list has
        // arrived.
        taskRankBox.gameObject.SetActive(false);
        noTaskRankBox.gameObject.SetActive(false);
        taskGoodsBox.gameObject.SetActive(false);
        rankBox.gameObject.SetActive(false);


        Net.send(16900);
    }

    /// <summary>
    /// 显示排行榜
    /// </summary>
    /// <param name="go"></param>
    private void showRankBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");

        if (nowChooseTypeItem == null) return;

        rankBox.gameObject.SetActive(true);

        send_get_word_task_rank_list s = new send_get_word_task_rank_list();
        s.task_id = nowChooseTypeItem.dataVo.task_id;

        // The reply is handled by getUserRankList through requestData.
        Net.send(16901, s);


    }

    //显示可用的奖励
    private void showGoodsBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");

        if (nowChooseTypeItem == null) return;

        taskGoodsBox.gameObject.SetActive(true);

        // DestroyImmediate removes the child at once, so childCount drops on each pass and the
        // loop ends; a deferred Destroy would leave childCount unchanged within the frame.
        while (rankGoodsList.transform.childCount > 0)
        {
            DestroyImmediate(rankGoodsList.transform.GetChild(0).gameObject);
        }

        GameObject go1 = LoadRes.loadRes("ItemWorldTaskWinRankGoodsList");

        // Groups rewards by rank_min, one row per group, in ascending order. Example: goods with
        // rank_min 1, 1 and 4 give two rows, the first holding both rank-1 goods.
        var goods = nowChooseTypeItem.dataVo.goods_list.GroupBy(n => n.rank_min)
            .OrderBy(n => n.Key);

        foreach (var n in goods)
        {

            ItemWorldTaskWinRankGoodsList item = NGUITools.AddChild(rankGoodsList.gameObject, go1).AddComponent<ItemWorldTaskWinRankGoodsList>();
            item.initData(n);
        }
        rankGoodsList.repositionNow = true;
    }


    public void requestData(ServerData e)
    {
        ushort head = e.HeadData;
        // Decodes the payload according to the message head before dispatch.
        object data = Net.recv(head, e._data);

        // A failure in any handler is logged and reported under this window's name instead of
        // propagating.
        try
        {
            switch (head)
            {
                case 16900:
                    getTaskList(data);
                    break;
                case 16901:
                    getUserRankList(data);
                    break;
                default:
                    //操作结果提示
                    IncClass.getResult(data);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            BuglyAgent.ReportException(ex, name);
        }
    }

    //接受任务列表
    private void getTaskList(object obj)
    {
        recv_get_word_task_list s = (recv_get_word_task_list)obj;

        while (typeList.transform.childCount > 0)
        {
            DestroyImmediate(typeList.transform.GetChild(0).gameObject);
        }

        GameObject go = LoadRes.loadRes("ItemWorldTaskWinTypeList");

        for (int i = 0; i < s.task_list.Count; i++)
        {
            ItemWorldTaskWinTypeList item = NGUITools.AddChild(typeList.gameObject, go).AddComponent<ItemWorldTaskWinTypeList>();
            item.initData(s.task_list[i]);
            taskVos.Add(item);
            // The first task is selected while the list is built, so the detail panel is filled
            // without a click.
            if (i == 0)
            {
                chooseTypeItem(item);
            }
        }
        typeList.repositionNow = true;
    }


    //接受排行榜
    private void getUserRankList(object obj)
    {
        recv_get_word_task_rank_list s = (recv_get_word_task_rank_list)obj;

        while (rankList.transform.childCount > 0)
        {
            DestroyImmediate(rankList.transform.GetChild(0).gameObject);
        }

        GameObject go = LoadRes.loadRes("ItemWorldTaskWinRankList");
        for (int i = 0; i < s.rank_list.Count; i++)
        {
            ItemWorldTaskWinRankList item = NGUITools.AddChild(rankList.gameObject, go).AddComponent<ItemWorldTaskWinRankList>();
            item.initData(s.rank_list[i]);
        }
        rankList.repositionNow = true;
    }

    /// <summary>
    /// 点击某个内容
    /// </summary>
    /// <param name="__item"></param>
    public void chooseTypeItem(ItemWorldTaskWinTypeList __item)
    {
        // The bool test skips deselection on the first call, when nothing is selected yet.
        if (nowChooseTypeItem) nowChooseTypeItem.choose(false);

        nowChooseTypeItem = __item;
        nowChooseTypeItem.choose(true);

        // Only the first reward is checked: a rank_min above zero marks the task as ranked and
        // uses taskRankBox; an empty list or a zero rank_min uses noTaskRankBox.
        bool hasGoods = false;
        if (nowChooseTypeItem.dataVo.goods_list.Count > 0)
        {
            hasGoods = nowChooseTypeItem.dataVo.goods_list[0].rank_min > 0;
        }

        taskRankBox.gameObject.SetActive(false);
        noTaskRankBox.gameObject.SetActive(false);
        GameObject box = hasGoods ? taskRankBox : noTaskRankBox;
        box.gameObject.SetActive(true);

        box.transform.Find("titleLab").GetComponent<UILabel>().text = nowChooseTypeItem.taskConfigVo.StrTitle;
        box.transform.Find("infoLab").GetComponent<UILabel>().text = nowChooseTypeItem.taskConfigVo.StrDescription;
        box.transform.Find("numLab").GetComponent<UILabel>().text = nowChooseTypeItem.dataVo.now_num + "/" + nowChooseTypeItem.dataVo.need_num;
        // The 1f forces float division, so 3 of 10 gives a fill of 0.3 rather than integer 0.
        box.transform.Find("barImg").GetComponent<UISprite>().fillAmount = nowChooseTypeItem.dataVo.now_num * 1f / nowChooseTypeItem.dataVo.need_num;

        // Stops any countdown from a previous selection, so repeated selections do not stack
        // repeating invocations.
        CancelInvoke("timer");
        if (nowChooseTypeItem.dataVo.last_time > 0)
        {
            // The zero delay runs timer once straight away, so timeLab is filled before the first
            // second passes.
            InvokeRepeating("timer", 0, 1f);
        }
        else
        {
            box.transform.Find("timeLab").GetComponent<UILabel>().text = IncClass.Inter(763);
        }




        // The ranked panel lists its rewards through showGoodsBox instead, so only the plain panel
        // fills its goods grid here.
        if (!hasGoods)
        {
            UIGrid grid = box.transform.Find("goodsList").GetComponent<UIGrid>();
            while (grid.transform.childCount > 0)
            {
                DestroyImmediate(grid.transform.GetChild(0).gameObject);
            }

            for (int i = 0; i < nowChooseTypeItem.dataVo.goods_list.Count; i++)
            {
                ItemGoods item = NGUITools.AddChild(grid.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
                item.initData(nowChooseTypeItem.dataVo.goods_list[i]);
            }

            grid.repositionNow = true;
        }
    }

    /// <summary>
    /// Each call lowers last_time by one for every task and redraws the selected task's time.
    /// Example: with last_time 2, the first tick leaves 1 and shows the formatted time; the second
    /// leaves 0, cancels the repetition and shows the string from IncClass.Inter(763).
    /// </summary>
    private void timer()
    {
        for (int i = 0; i < taskVos.Count; i++)
        {
            taskVos[i].dataVo.last_time--;
        }
        bool hasGoods = false;
        if (nowChooseTypeItem.dataVo.goods_list.Count > 0)
        {
            hasGoods = nowChooseTypeItem.dataVo.goods_list[0].rank_min > 0;
        }

        // Both panels are hidden and the one matching the selected task is shown again, using the
        // same rule as chooseTypeItem.
        taskRankBox.gameObject.SetActive(false);
        noTaskRankBox.gameObject.SetActive(false);
        GameObject box = hasGoods ? taskRankBox : noTaskRankBox;
        if (nowChooseTypeItem && nowChooseTypeItem.dataVo.last_time > 0)
        {
            box.gameObject.SetActive(true);
            box.transform.Find("timeLab").GetComponent<UILabel>().text = string.Format(IncClass.Inter(1624), IncClass.secondToDayTime(nowChooseTypeItem.dataVo.last_time));
        }
        else
        {
            CancelInvoke("timer");
            box.gameObject.SetActive(true);
            box.transform.Find("timeLab").GetComponent<UILabel>().text = IncClass.Inter(763);
        }

    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        // Clearing Instance and Common.NowWin means code that checks them sees no open window once
        // this one is gone.
        Instance = null;
        Common.NowWin = null;
    }
}
