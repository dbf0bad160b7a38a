/*
 * Lets the player report another player. initData sets the target and the name label. Four choose
 * buttons pick a category, and only the fourth shows the free-text input. Confirm fills
 * Common.AddReportUrl with the target id, own user id, server id, category and escaped text,
 * starts a WWW request and closes the window.
 */
using System;
using UnityEngine;

public class ReportWin : BaseUI
{
    private UIButton chooseBt1;                      //  类型1
    private UIButton chooseBt2;                      //  类型2
    private UIButton chooseBt3;                      //  类型3
    private UIButton chooseBt4;                      //  类型4
    private UILabel nameLab; //  玩家昵称
    private UIInput inputTxt;                      //  输入
    public static ReportWin Instance;
    private long _userId;
    private string _userName;
    /// <summary>
    /// Category number parsed from the clicked button name; it stays 0 until a choose button is
    /// clicked.
    /// </summary>
    private int _type;
    private string _info = string.Empty;            //  内容
    public override void Awake()
    {
        base.Awake();
        Instance = this;
        chooseBt1 = transform.Find("chooseB1").GetComponent<UIButton>();
        chooseBt2 = transform.Find("chooseB2").GetComponent<UIButton>();
        chooseBt3 = transform.Find("chooseB3").GetComponent<UIButton>();
        chooseBt4 = transform.Find("chooseB4").GetComponent<UIButton>();
        nameLab = transform.Find("nameLab").GetComponent<UILabel>();
        inputTxt = transform.Find("inputTxt").GetComponent<UIInput>();
    }
    public override void Start()
    {
        base.Start();
        UIEventListener.Get(transform.Find("confirmBt").gameObject).onClick = sendReport;
        UIEventListener.Get(transform.Find("cancelBt").gameObject).onClick = clickCloseWin;
        UIEventListener.Get(chooseBt1.gameObject).onClick = chooseType;
        UIEventListener.Get(chooseBt2.gameObject).onClick = chooseType;
        UIEventListener.Get(chooseBt3.gameObject).onClick = chooseType;
        UIEventListener.Get(chooseBt4.gameObject).onClick = chooseType;
        inputTxt.gameObject.SetActive(false);
    }
    public void initData(long __userId, string __userName)
    {
        _userId = __userId;
        _userName = __userName;
        // The text input is hidden each time a new target is set.
        inputTxt.gameObject.SetActive(false);
        nameLab.text = string.Format(IncClass.Inter(1607), __userName);
    }
    private void sendReport(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Text is sent only for category 4; every other category sends an empty string, even if
        // the input holds text.
        _info = _type == 4 ? (inputTxt.value ?? string.Empty) : string.Empty;
        // The fourth button's sprite stands in as its selected state, since chooseType gives
        // "ChooseTypeBt1_1" only to the clicked button.
        if (chooseBt4.normalSprite == "ChooseTypeBt1_1" && string.IsNullOrEmpty(inputTxt.value))
        {
            IncClass.tipTextWin(1608);     //  填写举报内容
            return;
        }
        // The format must hold placeholders {0} to {4}; only the free text is escaped, so spaces
        // or "&" can't break the query, while the ids go in as numbers.
        string url = string.Format(Common.AddReportUrl, _userId, Common.userId, Common.serverId, _type, WWW.EscapeURL(_info));
        // Constructing WWW starts the request; its response is never read, and the window closes
        // straight away.
        WWW www =new WWW(url);
        IncClass.tipTalkWin(1614);
        closeWin();
    }

    private void chooseType(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // The category number is the digit left after "chooseB" is stripped from the clicked
        // object's name, so button names must keep that pattern.
        _type = int.Parse(go.name.Replace("chooseB", string.Empty));
        inputTxt.gameObject.SetActive(go.name == "chooseB4");
        // Every button is reset to the unselected sprite, then the clicked one is marked, so
        // exactly one shows as chosen.
        chooseBt1.normalSprite = "ChooseTypeBt1_0";
        chooseBt2.normalSprite = "ChooseTypeBt1_0";
        chooseBt3.normalSprite = "ChooseTypeBt1_0";
        chooseBt4.normalSprite = "ChooseTypeBt1_0";
        go.GetComponent<UIButton>().normalSprite = "ChooseTypeBt1_1";
    }

    /// <summary>
    /// No command gets special handling here; every reply goes to IncClass.getResult, and failures
    /// are logged and reported.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort commandID = e.HeadData;
        object obj = Net.recv(commandID, e._data);
        try
        {
            switch (commandID)
            {
                default:
                    IncClass.getResult(obj);
                    break;
            }
            
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            BuglyAgent.ReportException(ex, name);
        }
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}
