/*
 * Shows a dialogue box with an NPC portrait, story text and a countdown label. Other code can fill
 * it directly through initData, or it can be fed by a server story sequence. When Common.talkStep
 * is positive at Start, the box is hidden and request 14300 is sent; requestData passes the reply
 * to getTalkInfo, which shows the line, stores next_step in Common.talkStep and starts a
 * countdown. Closing, by click or when the countdown runs out, requests the next step while
 * talkStep stays positive; otherwise it clears battle talk and destroys the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class TalkWin : MonoBehaviour
{

    //界面对象
    private UILabel talkInfo; //文本
    private UILabel talkTime; //倒计时
    private GameObject talkBg; //对话框

    //头像图片
    private UITexture talkNpc;//头像

    //私有定时器
    private int _time;
    /// <summary>
    /// Set when a next-step request goes out and cleared when its reply arrives, so a click and the
    /// timer expiring before the reply don't send 14300 twice.
    /// </summary>
    private bool _isLockClick;

    //剧情文本数组
    private List<string> strArr;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is non-null only while this window exists.
    /// </summary>
    public static TalkWin Instance;
    void Awake()
    {
        Instance = this;
        talkBg = transform.Find("talkBg").gameObject;
        talkNpc = transform.Find("talkNpc").GetComponent<UITexture>();
        talkInfo = transform.Find("talkInfo").GetComponent<UILabel>();
        talkTime = transform.Find("talkTime").GetComponent<UILabel>();
        this.talkNpc.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        //注册
        UIEventListener.Get(this.transform.Find("clickBox").gameObject).onClick = clickCloseWin;

        // A positive step means a story sequence is running, so the box stays hidden until the
        // server reply fills it.
        if (Common.talkStep > 0)
        {
            this.talkBg.gameObject.SetActive(false);
            this.talkNpc.gameObject.SetActive(false);
            send_story_lib_now_new_guide vo = new send_story_lib_now_new_guide();
            vo.battle_id = Common.battleId;
            vo.step = Common.talkStep;
            vo.step_sort = Common.talkStepSortId;
            Net.send(14300, vo);
        }
    }

    //数据传入
    public void initData(int __keyId)
    {
        // The looked-up entry is split on '|': "npc3|Hello" gives portrait npc3 and text Hello,
        // and a single part is text only with the default npc0 portrait. With three or more parts
        // the text stays empty and npc0 is kept.
        this.talkNpc.gameObject.SetActive(true);
        string str = IncClass.Inter(__keyId);

        if (str == string.Empty || str == null)
        {
            Debug.Log("miss:" + __keyId);
        }
        string[] strArr = str.Split('|');
        string n = "npc0"; //图片资源

        string s = string.Empty; //文本
        if (strArr.Length == 1)
        {
            s = strArr[0];
        }
        else if (strArr.Length == 2)
        {
            n = strArr[0];
            s = strArr[1];
        }

        Texture2D d = (Texture2D)Resources.Load(n);
        this.talkNpc.mainTexture = d;
        this.talkInfo.text = s;
    }
    /// <summary>
    /// Shows the given text as is, always with the default npc0 portrait.
    /// </summary>
    public void initData(string __str)
    {
        this.talkNpc.gameObject.SetActive(true);
        string n = "npc0";
        Texture2D d = (Texture2D)Resources.Load(n);
        this.talkNpc.mainTexture = d;
        this.talkInfo.text = __str;
    }

    //数据处理
    public void requestData(ServerData e)
    {
        // Decodes the payload by header; 14300 goes to getTalkInfo and anything else to
        // IncClass.getResult, and exceptions are logged and reported rather than thrown.
        ushort head = e.HeadData;
        object vo = Net.recv(head, e._data);
        try
        {
            switch (head)
            {
                case 14300://设置新手指引
                    getTalkInfo(vo);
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

    //拿到下一条剧情信息
    private void getTalkInfo(object obj)
    {
        recv_story_lib_now_new_guide vo = (recv_story_lib_now_new_guide)obj;
   
        talkBg.gameObject.SetActive(true); //对话框
        talkNpc.gameObject.SetActive(true);
        // The reply has arrived, so the next close may request the following step.
        _isLockClick = false;

        // closeWin reads this value: once it is zero or less, the next close ends the dialogue
        // instead of asking for more.
        Common.talkStep = vo.next_step;

        //切换NPC图标和对应剧情
        Texture2D d = (Texture2D)Resources.Load(vo.head_pic);
        this.talkNpc.mainTexture = d;
        this.talkInfo.text = vo.story_info;

        //判断是否高亮指定兵种
        if (Battle.Instance && Battle.Instance.isActiveAndEnabled)
        {
            Battle.Instance.chooseRig(vo.army_id);
        }

        //倒计时
        _time = 5;
        talkTime.text = _time.ToString();
        // Cancelling first keeps a single countdown if a reply lands mid-countdown. With zero
        // delay the first tick comes right away, so 5 becomes 4 at once and then 3, 2, 1, 0,
        // closing after about four seconds.
        CancelInvoke("closeTimer");
        InvokeRepeating("closeTimer", 0, 1f);
    }

    //倒计时
    private void closeTimer()
    {
        _time--;
        talkTime.text = _time.ToString();

        // Only the exact value zero stops the repeat and closes.
        if (_time == 0)
        {
            CancelInvoke("closeTimer");
            closeWin();
        }
    }

    private void clickCloseWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        closeWin();
    }

    //关闭界面
    private void closeWin()
    {

        //剧情没结束，点击跳到下一个
        if (Common.talkStep > 0)
        {
            // Clicks while a request is pending are ignored until getTalkInfo clears the lock.
            if (!_isLockClick)
            {
                _isLockClick = true;
                send_story_lib_now_new_guide vo = new send_story_lib_now_new_guide();
                vo.battle_id = Common.battleId;
                vo.step = Common.talkStep;
                vo.step_sort = Common.talkStepSortId;
                Net.send(14300, vo);
            }
        }
        else
        {
            if (Battle.Instance && Battle.Instance.isActiveAndEnabled)//如果是战场
            {
                Battle.Instance.cancelAllTalk();
                // The guide window is opened only when isServerStep is false.
                if (!Common.isServerStep)
                {
                    IncClass.openNewGuideWin();
                }
            }
            // Destroying runs OnDestroy, which clears Instance and Common.NowWin.
            Destroy(this.gameObject);
        }
    }
    void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}
