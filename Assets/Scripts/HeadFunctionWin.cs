/*
 * Shows a popup with another player's head picture, name and league, plus a grid of action buttons
 * for that player. Awake finds the child widgets and Start binds each button's click handler. One
 * of two initData overloads must run before any click: it stores the target _userId, optionally
 * the list row it came from, and decides which buttons are visible. Each handler plays a sound,
 * sends a Net request built from _userId, may update or refresh SocialWin's player list, and then
 * closes the popup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HeadFunctionWin : BaseUI
{
    private UISprite userHeadImg;
    private UILabel userNameLab;
    private UILabel leagueNameLab;
    private UISprite leagueIconImg;
    private UIGrid functionList;
    private UIButton sendChatBt;
    private UIButton inviteLeagueBt;
    private UIButton removeListBt;
    private UIButton addFriendBt;
    private UIButton delFriendBt;
    private UIButton addBlackBt;
    private UIButton reportBt;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is non-null only while a popup exists; it
    /// refers to the most recently awakened one.
    /// </summary>
    public static HeadFunctionWin Instance;

    /// <summary>
    /// Row in SocialWin's player list that opened the popup; it is null when opened through the
    /// id-based initData. Handlers destroy this row's GameObject after sending.
    /// </summary>
    private ItemSocialWinPlayerList nowFriendItem;

    /// <summary>
    /// Target player id, read by every click handler and by openReportWin.
    /// </summary>
    private long _userId;

    public HeadFunctionWin()
    {

    }
    public override void Awake()
    {
        base.Awake();
        Instance = this;
        userHeadImg = transform.Find("userHeadImg").GetComponent<UISprite>();
        userNameLab = transform.Find("userNameLab").GetComponent<UILabel>();
        leagueNameLab = transform.Find("leagueNameLab").GetComponent<UILabel>();
        leagueIconImg = transform.Find("leagueIconImg").GetComponent<UISprite>();
        functionList = transform.Find("functionList").GetComponent<UIGrid>();
        // The buttons are looked up under functionList rather than the root, so they must be
        // children of the grid for these Find calls to succeed.
        sendChatBt = functionList.transform.Find("sendChatBt").GetComponent<UIButton>();
        inviteLeagueBt = functionList.transform.Find("inviteLeagueBt").GetComponent<UIButton>();
        removeListBt = functionList.transform.Find("removeListBt").GetComponent<UIButton>();
        addFriendBt = functionList.transform.Find("addFriendBt").GetComponent<UIButton>();
        delFriendBt = functionList.transform.Find("delFriendBt").GetComponent<UIButton>();
        addBlackBt = functionList.transform.Find("addBlackBt").GetComponent<UIButton>();
        reportBt = functionList.transform.Find("reportBt").GetComponent<UIButton>();
    }
    // Use this for initialization
    public override void Start()
    {
        base.Start();
        // Plain assignment replaces any onClick delegate already on the listener instead of adding
        // to it.
        UIEventListener.Get(sendChatBt.gameObject).onClick = sendChat;
        UIEventListener.Get(inviteLeagueBt.gameObject).onClick = sendInvite;
        UIEventListener.Get(removeListBt.gameObject).onClick = sendRemoveList;
        UIEventListener.Get(addFriendBt.gameObject).onClick = sendAddFriend;
        UIEventListener.Get(delFriendBt.gameObject).onClick = sendDelFriend;
        UIEventListener.Get(addBlackBt.gameObject).onClick = sendAddBlack;
        UIEventListener.Get(reportBt.gameObject).onClick = openReportWin;
    }

    /// <summary>
    /// Fills the popup from a list row: is_my_friend picks add or delete, the remove button is
    /// always shown, and invite appears only when the local user's league_id is above zero.
    /// </summary>
    public void initData(ItemSocialWinPlayerList __item)
    {
        nowFriendItem = __item;
        proto_friend_info vo = __item.dataVo;
        _userId = vo.user_id;
        userHeadImg.spriteName = vo.user_pic;
        userNameLab.text = vo.user_name;
        leagueNameLab.text = vo.guild_name;
        // Icon name is built by concatenation, e.g. guild_icon_id 3 gives "league3"; the next line
        // hides the icon when the id is 0 or below.
        leagueIconImg.spriteName = "league" + vo.guild_icon_id;
        leagueIconImg.gameObject.SetActive(vo.guild_icon_id > 0);

        addFriendBt.gameObject.SetActive(!vo.is_my_friend);
        delFriendBt.gameObject.SetActive(vo.is_my_friend == true);
        removeListBt.gameObject.SetActive(true);
        inviteLeagueBt.gameObject.SetActive(Common.userVo.league_id > 0);
        // Asks the grid to lay out its children again after the visibility changes above.
        functionList.repositionNow = true;
    }

    /// <summary>
    /// Fills the popup without a list row: friendship comes from Common.myFriendVos, and the remove
    /// button is hidden because there is no row to delete. The icon sprite is cleared, but its
    /// active state is left as the previous initData set it.
    /// </summary>
    public void initData(long __userId, string __userName,string __leagueName, string __headPic)
    {
        nowFriendItem = null;
        _userId = __userId;
        userHeadImg.spriteName = __headPic;
        userNameLab.text = __userName;
        leagueNameLab.text = __leagueName;
        leagueIconImg.spriteName = string.Empty;

        bool isFriend = Common.myFriendVos.Contains(__userId);
        addFriendBt.gameObject.SetActive(!isFriend);
        delFriendBt.gameObject.SetActive(isFriend == true);
        removeListBt.gameObject.SetActive(false);
        inviteLeagueBt.gameObject.SetActive(Common.userVo.league_id > 0);
        functionList.repositionNow = true;
    }

    /// <summary>
    /// Sends the same 12505 message as sendRemoveList but with state 0, and records the target in
    /// Common.friendUserId. It then opens SocialWin if it is absent, otherwise sends 12504, and
    /// closes any ChatWin.
    /// </summary>
    private void sendChat(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        SoundAction.PlayUISound("buttonAll");
        send_add_friend sdata = new send_add_friend();
        sdata.user_id = _userId;
        sdata.type = 2;
        sdata.state = 0;
        Net.send(12505, sdata);
        Common.friendUserId = _userId;
        if (SocialWin.Instance == null)
        {
            Main.Instance.OpenWindow("SocialWin");
        }
        else
        {
            Net.send(12504);
        }
        if (ChatWin.Instance)
        {
            ChatWin.Instance.closeWin();
        }
        closeWin();
    }

    private void sendInvite(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        send_guild_ask sdata = new send_guild_ask();
        sdata.t_user_id = _userId;
        Net.send(13105, sdata);
        closeWin();
    }

    /// <summary>
    /// Sends type 2 with state 1. When a row exists, it destroys the row and repositions
    /// SocialWin's grid so no gap is left.
    /// </summary>
    private void sendRemoveList(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        SoundAction.PlayUISound("buttonAll");
        send_add_friend sdata = new send_add_friend();
        sdata.user_id = _userId;
        sdata.type = 2;
        sdata.state = 1;
        Net.send(12505, sdata);
        if (nowFriendItem)
        {
            Destroy(nowFriendItem.gameObject);
            if (SocialWin.Instance)
            {
                SocialWin.Instance.playerList.repositionNow = true;
            }
        }
        closeWin();
    }

    private void sendAddFriend(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        send_add_friend sdata = new send_add_friend();
        sdata.user_id = _userId;
        sdata.type = 0;
        sdata.state = 0;
        Net.send(12505, sdata);
        if (SocialWin.Instance)
        {
            Net.send(12504);
        }
        closeWin();
    }

    /// <summary>
    /// Sends type 0 with state 1. Only when both the row and SocialWin exist does it destroy the
    /// row and remove the first friendVos entry whose user_id matches the row's.
    /// </summary>
    private void sendDelFriend(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        send_add_friend sdata = new send_add_friend();
        sdata.user_id = _userId;
        sdata.type = 0;
        sdata.state = 1;
        Net.send(12505, sdata);
        if (nowFriendItem && SocialWin.Instance)
        {
            Destroy(nowFriendItem.gameObject);
            SocialWin.Instance.playerList.repositionNow = true;
            for (int i = 0; i < SocialWin.Instance.friendVos.Count; i++)
            {
                proto_friend_info fVo = SocialWin.Instance.friendVos.Find(n => n.user_id == nowFriendItem.dataVo.user_id);
                if (fVo != null)
                {
                    SocialWin.Instance.friendVos.Remove(fVo);
                    break;
                }
            }
        }
        closeWin();
    }

    /// <summary>
    /// Sends type 1 with state 0, sends 12504 if SocialWin is open, then removes the source row
    /// like sendRemoveList does.
    /// </summary>
    private void sendAddBlack(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        send_add_friend sdata = new send_add_friend();
        sdata.user_id = _userId;
        sdata.type = 1;
        sdata.state = 0;
        Net.send(12505, sdata);
        if (SocialWin.Instance)
        {
            Net.send(12504);
        }
        if (nowFriendItem)
        {
            Destroy(nowFriendItem.gameObject);
            if (SocialWin.Instance)
            {
                SocialWin.Instance.playerList.repositionNow = true;
            }
        }
        closeWin();
    }

    private void openReportWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        Main.Instance.OpenWindow("ReportWin");
        // Relies on OpenWindow having set ReportWin.Instance synchronously. The name passed is
        // whatever initData last put in the label.
        ReportWin.Instance.initData(_userId, userNameLab.text);
        closeWin();
    }

    /// <summary>
    /// Decodes the payload chosen by the header and hands the result to IncClass.getResult. Any
    /// exception is logged and reported to BuglyAgent under this object's name, not rethrown.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort head = e.HeadData;
        object result = Net.recv(head, e._data);
        try
        {
            IncClass.getResult(result);
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            BuglyAgent.ReportException(ex,this.name);
        }
    }
    /// <summary>
    /// Clears the static Instance and Common.NowWin so later callers do not reach this destroyed
    /// popup.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}
