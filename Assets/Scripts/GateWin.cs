/*
 * Shows the gate list window. Awake attaches an ItemGate to each of the seven gate images and
 * caches the buttons, the label and the tip box. Start wires the click handlers and sends protocol
 * 13300, and requestData passes that protocol's reply to getGateInfo. getGateInfo fills the star
 * gate slot and the numbered slots in list order, stores the begin time and the reward permission,
 * and picks which reward button to show. While the star gate is open, a coroutine counts down to
 * the begin time once a second, and destroying the window clears the static Instance and
 * Common.NowWin.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GateWin : MonoBehaviour
{
    /// <summary>
    /// First of six numbered slots. getGateInfo fills them in list order for every gate whose id is
    /// not 49, and hideButton calls hideAtk on each.
    /// </summary>
    private ItemGate gateBaseImg1;

    private ItemGate gateBaseImg2;

    private ItemGate gateBaseImg3;

    private ItemGate gateBaseImg4;

    private ItemGate gateBaseImg5;

    private ItemGate gateBaseImg6;

    //星光矿场
    private ItemGate starGateImg;

    /// <summary>
    /// Both reward buttons share rewardGift. getGateInfo makes exactly one of them visible and
    /// disables both once the reward has been received.
    /// </summary>
    private UIButton gateBoxBt;
    private UIButton baseBoxBt;
    private UILabel battleTime;
    private GameObject tipBox;
    /// <summary>
    /// 界面唯一对象
    /// </summary>
    public static GateWin Instance;

    /// <summary>
    /// 攻打开始时间（yyyy-MM-dd HH:mm:ss）
    /// </summary>
    private string _beginTime;

    /// <summary>
    /// Copied from is_ok in the last gate list reply. Until a reply arrives it stays false, so
    /// rewardGift only shows a tip.
    /// </summary>
    private bool _isAllow;
    /// <summary>
    /// 加载启动函数。
    /// </summary>
    void Awake()
    {
        // Set before anything else so the static handle points at this window; OnDestroy clears it
        // again.
        Instance = this;
        // Adding the components here is what lets getGateInfo later reach these slots with
        // GetComponent<ItemGate> by child name.
        gateBaseImg1 = transform.Find("gateBaseImg1").gameObject.AddComponent<ItemGate>();
        gateBaseImg2 = transform.Find("gateBaseImg2").gameObject.AddComponent<ItemGate>();
        gateBaseImg3 = transform.Find("gateBaseImg3").gameObject.AddComponent<ItemGate>();
        gateBaseImg4 = transform.Find("gateBaseImg4").gameObject.AddComponent<ItemGate>();
        gateBaseImg5 = transform.Find("gateBaseImg5").gameObject.AddComponent<ItemGate>();
        gateBaseImg6 = transform.Find("gateBaseImg6").gameObject.AddComponent<ItemGate>();
        starGateImg = transform.Find("starGateImg").gameObject.AddComponent<ItemGate>();
        gateBoxBt = transform.Find("gateBoxBt").GetComponent<UIButton>();
        baseBoxBt = transform.Find("baseBoxBt").GetComponent<UIButton>();
        battleTime = transform.Find("battleTime").GetComponent<UILabel>();
        tipBox = transform.Find("tipBox").gameObject;
    }

    // Use this for initialization  
    void Start()
    {
        // Close listens to onPress rather than onClick, so clickCloseWin receives both the press
        // and the release and acts only on the press.
        UIEventListener.Get(transform.Find("closeBt").gameObject).onPress = clickCloseWin;
        UIEventListener.Get(baseBoxBt.gameObject).onClick = rewardGift;
        UIEventListener.Get(gateBoxBt.gameObject).onClick = rewardGift;
        UIEventListener.Get(transform.Find("tipBt").gameObject).onClick = showTipBox;
        UIEventListener.Get(tipBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
        UIEventListener.Get(tipBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
        tipBox.gameObject.SetActive(false);
        // Asks for the gate list; requestData dispatches the reply under protocol 13300.
        Net.send((ushort)13300);
    }

    /// <summary>
    /// 显示弹出框按钮
    /// </summary>
    /// <param name="go">Go.</param>
    void showTipBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        tipBox.gameObject.SetActive(true);
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="go">Go.</param>
    void rewardGift(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (!_isAllow)
        {
            IncClass.tipTextWin(668);
            return;
        }
        // Both reward buttons send the same request, so which of them was clicked makes no
        // difference.
        Net.send((ushort)13301);
    }

    /// <summary>
    /// 服务器协议请求数据。
    /// </summary>
    public void requestData(ServerData SD)
    {
        ushort protocol = SD.HeadData;
        // Decoding runs before the try block, so only the handler calls below are covered by the
        // catch, which logs the message and reports the exception.
        object obj = Net.recv(protocol, SD._data);
        try
        {
            switch (protocol)
            {
                case 13300:
                    getGateInfo(obj);
                    break;
                default:
                    // Every protocol other than 13300 goes to the shared result handler.
                    IncClass.getResult(obj);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            BuglyAgent.ReportException(ex, this.name);
        }
    }

    /// <summary>
    /// 获取矿场信息
    /// </summary>
    /// <param name="obj">Object.</param>
    private void getGateInfo(object obj)
    {
        recv_get_stargate_list r = (recv_get_stargate_list)obj;
        _beginTime = IncClass.convertLongToDateTimeStr(r.begin_time);
        bool userPrize = r.is_receive;
        bool isAllow = r.is_ok;
        _isAllow = isAllow;
        // A received reward only disables the buttons; nothing in this method enables them again.
        if (userPrize)
        {
            baseBoxBt.isEnabled = false;
            gateBoxBt.isEnabled = false;
        }
        bool isStar = false;//是不是星光矿场
        List<proto_map_info> gateList = r.gate_list;
        // Counter for the numbered slots. The first gate that is not 49 fills gateBaseImg1, the
        // second fills gateBaseImg2, and so on, so the order of gate_list decides the layout.
        int gateMore = 1;
        for (int i = 0; i < gateList.Count; i++)
        {
            proto_map_info item = gateList[i];
            long gateId = item.id;
            long leaugeId = item.user_guild_id;
            ItemGate gateImg = null;
            // Gate id 49 always fills starGateImg. isStar becomes true when that gate's guild id
            // equals the player's league id.
            if (gateId == 49L)
            {
                gateImg = transform.Find("starGateImg").GetComponent<ItemGate>();
                if (leaugeId == Common.userVo.league_id)
                {
                    isStar = true;
                }
            }
            else
            {
                gateImg = transform.Find("gateBaseImg" + gateMore++).GetComponent<ItemGate>();
            }
            gateImg._id = gateId;
            gateImg._mapSort = item.sort_id;
            gateImg._leagueIcon = "league" + item.guild_icon_id;
            gateImg._leagueId = leaugeId;
            gateImg._leagueName = item.guild_name;
            gateImg._mapX = item.x;
            gateImg._mapY = item.y;
            // All fields are set before initData runs, and _isOpen is read only after it.
            gateImg.initData();

            if (gateId == 49L)
            {
                if (gateImg._isOpen)
                {
                    battleTime.gameObject.SetActive(true);
                    // Stopping by name first keeps a repeated reply from running two countdown
                    // loops on the same label.
                    StopCoroutine("timer");
                    StartCoroutine("timer");
                }
                else
                {
                    battleTime.gameObject.SetActive(false);
                }
            }
        }
        // Only one reward button is visible: gateBoxBt when the player's league holds gate 49,
        // baseBoxBt otherwise.
        if (isStar)
        {
            gateBoxBt.gameObject.SetActive(true);
            baseBoxBt.gameObject.SetActive(false);
        }
        else
        {
            gateBoxBt.gameObject.SetActive(false);
            baseBoxBt.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Rewrites battleTime each second with the time left from Common.systemTime until _beginTime.
    /// For example, 1 day 2 h 3 min 4 s left passes 1, 2, 3 and 4 to format text 522. Once the
    /// difference turns negative it writes four dashes and ends the loop.
    /// </summary>
    System.Collections.IEnumerator timer()
    {
        while (true)
        {
            TimeSpan ts = DateTime.Parse(_beginTime) - Common.systemTime;
            if (ts.TotalSeconds < 0)
            {
                battleTime.text = string.Format(IncClass.Inter(522), "-", "-", "-", "-");
                break;
            }
            else
            {
                battleTime.text = string.Format(IncClass.Inter(522), ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
            }
            yield return new WaitForSeconds(1F);
        }
    }

    /// <summary>
    /// 设置按钮只有数据
    /// </summary>
    public void hideButton()
    {

        // Calls hideAtk on all seven slots, the star gate included.
        starGateImg.hideAtk();
        gateBaseImg1.hideAtk();
        gateBaseImg2.hideAtk();
        gateBaseImg3.hideAtk();
        gateBaseImg4.hideAtk();
        gateBaseImg5.hideAtk();
        gateBaseImg6.hideAtk();
    }

    void clickCloseWin(GameObject go, bool s)
    {
        // Release events arrive with s false and are ignored.
        if (!s) { return; }
        SoundAction.PlayUISound("buttonAll");
        closeWin();
    }

    /// <summary>
    /// 关闭窗口。
    /// </summary>
    public void closeWin()
    {
        // Destroying the object triggers OnDestroy, which clears the static references.
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}
