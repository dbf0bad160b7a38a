/*
 * Renders one task row whose button is either go-to, for an unfinished task, or claim, for a
 * finished one. Clicks on the row itself go to whichever button is showing. Claiming plays an
 * effect, sends the task id and removes the row at once.
 */
using UnityEngine;
using LitJson;

public class ItemSysWinTaskList : MonoBehaviour
{
    private UISprite gotoBt;
    private UISprite pickBt;
    private UILabel taskInfo;
    private UISprite bg;

    public proto_task_info dataVo;
    public task_config taskConfigVo;

    void Awake()
    {
        gotoBt = transform.Find("gotoBt").GetComponent<UISprite>();
        pickBt = transform.Find("pickBt").GetComponent<UISprite>();
        taskInfo = transform.Find("taskInfo").GetComponent<UILabel>();
        bg = GetComponent<UISprite>();

        UIEventListener.Get(this.gameObject).onClick = clickItem;
        UIEventListener.Get(gotoBt.gameObject).onClick = gotoTask;
        UIEventListener.Get(pickBt.gameObject).onClick = getReward;
    }

    public void initData(proto_task_info __dataVo)
    {
        dataVo = __dataVo;
        taskConfigVo = task_config.GetObj(dataVo.task_id);
        // After this branch exactly one of the two buttons is active.
        if (dataVo.is_finish)
        {
            gotoBt.gameObject.SetActive(false);
            pickBt.gameObject.SetActive(true);
        }
        else
        {
            gotoBt.gameObject.SetActive(true);
            pickBt.gameObject.SetActive(false);

            // The redirect happens inside initData, so simply displaying such an unfinished task
            // triggers navigation.
            if (dataVo.task_sort_id == 43)//探索星球任务自动跳转至星球战场
            {
                gotoTask();
            }
        }

        // Progress is shown as now over need, e.g. "(3/5)".
        taskInfo.text = IncClass.getTaskTitle(dataVo, taskConfigVo) + "(" + dataVo.now_num + "/" + dataVo.need_num + ")";
    }

    /// <summary>
    /// The optional parameter lets the row click and initData call this without a GameObject.
    /// </summary>
    void gotoTask(GameObject go = null)
    {
        SoundAction.PlayUISound("buttonAll");
        IncClass.setFalseAllTip();
        IncClass.gotoTask(dataVo.task_sort_id, dataVo.tool_id);
    }

    void getReward(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        IncClass.loadParticleMovie("TaskFinishEffect", "rigLvUpSound", 1f, 2f);
        send_task_receive send = new send_task_receive();
        send.task_id = dataVo.task_id;
        Net.send(10501, send);
        Destroy(this.gameObject);
    }

    void clickItem(GameObject go)
    {
        // isActiveAndEnabled reflects the buttons initData activated, so a row click does the same
        // as pressing the visible button.
        if(gotoBt.isActiveAndEnabled)
        {
            gotoTask();
        }
        else if (pickBt.isActiveAndEnabled)
        {
            getReward(null);
        }
    }
}
