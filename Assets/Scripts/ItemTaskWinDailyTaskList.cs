/*
 * Fills one daily-task row with its title, progress and two reward counts, and wires a go button
 * and a receive button. After initData the row is in one of three states: unfinished shows go,
 * finished but unclaimed shows receive, and claimed shows the receive tip. Claiming sends message
 * 10501 with the task id and switches the row to the claimed state locally instead of destroying
 * it.
 */
using UnityEngine;
            
public class ItemTaskWinDailyTaskList : MonoBehaviour
{
    private UIButton gotoBt;
    private UIButton receiveBt;
    private GameObject receiveTip;

    private UILabel taskDesLab;
    private UILabel taskProgressLab;
    private UILabel gameMoneyNumLab;
    private UILabel metalNumLab;
    
    public proto_task_info dataVo;
    public task_config taskConfigVo;
    
    void Awake()
    {
        this.gotoBt = this.transform.Find("gotoBt").GetComponent<UIButton>();
        this.receiveBt = this.transform.Find("receiveBt").GetComponent<UIButton>();
        this.receiveTip = this.transform.Find("receiveTip").gameObject;

        this.taskDesLab = this.transform.Find("taskDesLab").GetComponent<UILabel>();
        this.taskProgressLab = this.transform.Find("taskProgressLab").GetComponent<UILabel>();
        this.gameMoneyNumLab = this.transform.Find("gameMoneyNumLab").GetComponent<UILabel>();
        this.metalNumLab = this.transform.Find("metalNumLab").GetComponent<UILabel>();

        // Lets drags that begin on the buttons scroll the containing list.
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
        // Receive appears only when the task is finished and not yet claimed, while the tip
        // depends on is_receive alone.
        this.receiveBt.gameObject.SetActive(dataVo.is_finish == true && dataVo.is_receive == false);
        this.receiveTip.gameObject.SetActive(dataVo.is_receive == true);
        this.taskDesLab.text = IncClass.getTaskTitle(dataVo, taskConfigVo);
        this.taskProgressLab.text = dataVo.now_num + "/" + dataVo.need_num;
        // Two separate goods types are summed from the reward list by getGoodsNum, and appending
        // "" turns each count into label text.
        this.gameMoneyNumLab.text = IncClass.getGoodsNum(dataVo.goods_list, 4) + "";
        this.metalNumLab.text = IncClass.getGoodsNum(dataVo.goods_list, 8) + "";
    }
    void getReward(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        send_task_receive vo = new send_task_receive();
        vo.task_id = dataVo.task_id;
        Net.send((ushort)10501, vo);
        // These two lines reproduce what initData would show once is_receive is true, so the row
        // looks claimed without being refilled.
        this.receiveBt.gameObject.SetActive(false);
        this.receiveTip.gameObject.SetActive(true);
    }
    void goTask(GameObject go)
    {
        IncClass.gotoTask(dataVo.task_sort_id, dataVo.tool_id);
    }
}
