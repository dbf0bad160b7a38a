/*
 * Friend-request popup. initData copies the applicant's name, league, portrait, power and level
 * from an ItemData into the labels, and the two buttons answer the request with message 12511,
 * is_ok false for cancel and true for confirm, then close. Other replies go to IncClass.getResult,
 * and Instance and Common.NowWin are cleared on destroy.
 */
using UnityEngine;
using System;

public class ApplyFriendWin : BaseUI
{
    private UISprite userImg;
    private UILabel userNameLab,leagueNameLab;
    private UISprite leagueIconImg;
    private UILabel allBattlePoint;
    private UILabel lvNum;
    private UIButton cancelBt;
    private UIButton confirmBt;

    public static ApplyFriendWin Instance;

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        userImg = transform.Find("userImg").GetComponent<UISprite>();
        userNameLab = transform.Find("userNameLab").GetComponent<UILabel>();
        leagueNameLab = transform.Find("leagueNameLab").GetComponent<UILabel>();
        leagueIconImg = transform.Find("leagueIconImg").GetComponent<UISprite>();
        allBattlePoint = transform.Find("allBattlePoint").GetComponent<UILabel>();
        lvNum = transform.Find("lvNum").GetComponent<UILabel>();
        cancelBt = transform.Find("cancelBt").GetComponent<UIButton>();
        confirmBt = transform.Find("confirmBt").GetComponent<UIButton>();
    }

    public override void Start()
    {
        base.Start();
        UIEventListener.Get(cancelBt.gameObject).onClick = cancelAddFriend;
        UIEventListener.Get(confirmBt.gameObject).onClick = sendAddFriend;
    }

    /// <summary>
    /// Set by initData. Both button handlers read userId from it, so initData must run before
    /// either button is clicked.
    /// </summary>
    ItemData dataVo;
    public void initData(ItemData __itemData)
    {
        dataVo = __itemData;
        userNameLab.text = dataVo.userName;
        // An empty or null league name shows the text with id 476 instead.
        leagueNameLab.text = string.IsNullOrEmpty(dataVo.leagueName) ? IncClass.Inter(476) : dataVo.leagueName;
        userImg.spriteName = dataVo.userPic;
        // The league sprite name is "league" followed by the icon id, for example id 3 gives
        // "league3".
        leagueIconImg.spriteName = "league" + dataVo.leagueIconId;
        allBattlePoint.text = dataVo.firePower.ToString();
        lvNum.text = "Lv." + dataVo.userLv;
    }

    /// <summary>
    /// Declining still sends 12511, with is_ok false, so the server receives an answer either way;
    /// the window then closes.
    /// </summary>
    void cancelAddFriend(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        send_agree_user_friend_ask __info = new send_agree_user_friend_ask();
        __info.t_user_id = dataVo.userId;
        __info.is_ok = false;
        Net.send(12511, __info);
        closeWin();
    }
    void sendAddFriend(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        send_agree_user_friend_ask __info = new send_agree_user_friend_ask();
        __info.t_user_id = dataVo.userId;
        __info.is_ok = true;
        Net.send(12511, __info);
        closeWin();
    }

    /// <summary>
    /// Decodes any reply with Net.recv and passes it to IncClass.getResult; exceptions are logged
    /// and reported to Bugly.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort headData = e.HeadData;
        object result = Net.recv(headData, e._data);
        try
        {
            IncClass.getResult(result);
        }
        catch (Exception ex)
        {
            Exception exception = ex;
            Debug.Log(exception.Message);
            BuglyAgent.ReportException(exception, base.name);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}
