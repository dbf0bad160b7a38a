/*
 * Builds one achievement-task row in a scrolling list. Awake caches the child widgets by path,
 * attaches an ItemGoods to the goods slot and wires both buttons, so initData must run afterwards
 * with a task record to fill the row. An unfinished task shows the go button and a finished one
 * shows the receive button. Receiving sends message 10501 with the task id and removes the row at
 * once, without waiting for a reply.
 */
using UnityEngine;
            
public class ItemTaskWinAchieveTaskList : MonoBehaviour
{
    private UIButton gotoBt;
    private UIButton receiveBt;
    private UILabel taskDesLab;
    private UISprite starImg;
    private ItemGoods itemGoods;
    private UILabel taskProgressLab;
    private UISprite progressBar;
    
    public proto_task_info dataVo;
    public task_config taskConfigVo;

    void Awake()
    {
        this.gotoBt = this.transform.Find("gotoBt").GetComponent<UIButton>();
        this.receiveBt = this.transform.Find("receiveBt").GetComponent<UIButton>();
        this.taskDesLab = this.transform.Find("taskDesLab").GetComponent<UILabel>();
        this.taskProgressLab = this.transform.Find("progressBox/taskProgressLab").GetComponent<UILabel>();
        this.progressBar = this.transform.Find("progressBox/progressBar").GetComponent<UISprite>();
        this.starImg = this.transform.Find("starImg").GetComponent<UISprite>();

        this.itemGoods = this.transform.Find("itemGoods").gameObject.AddComponent<ItemGoods>();

        // UIDragScrollView lets a drag that starts on a button still scroll the parent list
        // instead of being taken by the button.
        this.gotoBt.gameObject.AddComponent<UIDragScrollView>();
        this.receiveBt.gameObject.AddComponent<UIDragScrollView>();

        UIEventListener.Get(gotoBt.gameObject).onClick = this.goTask;
        UIEventListener.Get(receiveBt.gameObject).onClick = this.getReward;
    }
    public void initData(proto_task_info __dataVo)
    {
        dataVo = __dataVo;
        taskConfigVo = task_config.GetObj(dataVo.task_id);
        this.gotoBt.gameObject.SetActive(!dataVo.is_finish);
        this.receiveBt.gameObject.SetActive(dataVo.is_finish == true);
        this.taskDesLab.text = IncClass.getTaskTitle(dataVo, taskConfigVo);
        // Progress is the ratio of current to needed count, for example now_num 3 and need_num 4
        // give a fill of 0.75.
        this.progressBar.fillAmount = (float)(float)dataVo.now_num / (float)(float)dataVo.need_num;
        this.taskProgressLab.text = dataVo.now_num + "/" + dataVo.need_num;

        // Every reward entry is passed to the same single itemGoods slot, so after the loop the
        // slot shows the last entry; an empty list leaves the slot untouched.
        for (int i = 0; i < dataVo.goods_list.Count; i++)
        {
            Goods goodsVo = IncClass.getGoodsVo(dataVo.goods_list[i]);
            this.itemGoods.initData(goodsVo);
            this.itemGoods.goodsNum.text = "x" + goodsVo._num;
        }
        // The star sprite name is built from the rank, so rank 2 selects "Star2".
        this.starImg.spriteName = "Star" + dataVo.rank;
    }
    void getReward(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        send_task_receive vo = new send_task_receive();
        vo.task_id = dataVo.task_id;
        Net.send((ushort)10501, vo);
        // The row is destroyed locally right after the request is sent, so the list drops it
        // without a server round trip.
        Destroy(this.gameObject);
    }
    void goTask(GameObject go)
    {
        IncClass.gotoTask(dataVo.task_sort_id, dataVo.tool_id);
    }
}
