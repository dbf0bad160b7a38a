/*
 * Runs a social window with four tabs: recent chats, friends, mail and support questions. Server
 * traffic goes out through Net.send with numeric message ids, and replies come back into
 * requestData, which routes each one to a handler that rebuilds an NGUI grid from prefab rows.
 * Question data instead travels over HTTP with WWW and is parsed as JSON. Several fields hold the
 * current selection: nowChoosePlayer, nowChooseMailItem and nowChooseQuestionItem. The row
 * components call back into them through the static Instance, so Instance must be set before any
 * row is clicked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using LitJson;

/// <summary>
/// Each tab is a child box that is shown or hidden. Popups (black list, add friend, add question)
/// are child boxes closed through IncClass.closeMiniWin.
/// </summary>
public class SocialWin : BaseUI
{
	GameObject chatBox;
	GameObject mailBox;
    GameObject questionBox;

    UIButton newestBt;
    UIButton friendBt;
    UIButton mailBt;
    UIButton questionBt;

	public UIGrid playerList;

	GameObject chatInfoBox;
	UIScrollView chatListGridBox;
	UISprite chatList;
    UIButton deleteInfoBt;

    UIInput inputChatTxt;
    UIButton sendChatBt;

	GameObject blackListBox;
	public UIGrid blackList;

	GameObject addFriendBox;
	public UIGrid findPlayerList;

	public UIScrollView mailGridBox;
	public UIGrid mailList;

    GameObject noMailTips;

    UIButton pickAllBt;
    UIButton pickBt;
    UIButton deleteBt;

	GameObject mailInfoBox;
    
    GameObject noChooseTips;
	UILabel mailTitle;
	UILabel mailTime;
	UILabel mailInfo;
	ItemGoods mailGoods1;
	ItemGoods mailGoods2;
	ItemGoods mailGoods3;

    GameObject addQuestionBox;
    UIInput inputTitleLab;
    UIInput inputInfoLab;

    GameObject questionInfoBox;
    UIScrollView questionInfoGridBox;
    UILabel questionInfo;
    UIInput questionInputBackLab;

    GameObject questionListBox;
    UIScrollView questionListGridBox;
    UIGrid questionList;

    /// <summary>
    /// Current selections. Each is replaced through chooseFriend, chooseMail or
    /// showQuestionInfoBox, which first turn off the previous row's highlight.
    /// </summary>
    ItemSocialWinPlayerList nowChoosePlayer;
    ItemSocialWinMailList nowChooseMailItem;
    ItemSocialWinQuestionList nowChooseQuestionItem;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no window is alive.
    /// </summary>
    public static SocialWin Instance;
    /// <summary>
    /// getFriendList replaces these lists wholesale with the server's lists. loadFriend reads
    /// friendVos to decide each row's is_my_friend flag, whichever list is being shown.
    /// </summary>
    public List<proto_friend_info> friendVos = new List<proto_friend_info>();
    List<proto_friend_info> blackVos = new List<proto_friend_info>();
    public List<proto_friend_info> newestVos = new List<proto_friend_info>();
    /// <summary>
    /// Chat throttle flag. sendChat clears it and setAllowSend restores it one second later.
    /// </summary>
    bool isAllowSend = true;

    /// <summary>
    /// Resolves every widget by a fixed child path. Transform.Find returns null for a missing path,
    /// so a renamed prefab child fails here with a NullReferenceException. The three goods slots
    /// get ItemGoods added at runtime rather than read from the prefab.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        Instance = this;

        chatBox = transform.Find("chatBox").gameObject;
        mailBox = transform.Find("mailBox").gameObject;
        questionBox = transform.Find("questionBox").gameObject;

        newestBt = transform.Find("newestBt").GetComponent<UIButton>();
        friendBt = transform.Find("friendBt").GetComponent<UIButton>();
        mailBt = transform.Find("mailBt").GetComponent<UIButton>();
        questionBt = transform.Find("questionBt").GetComponent<UIButton>();

        playerList = chatBox.transform.Find("playerListBox/playerListGridBox/playerList").GetComponent<UIGrid>();

        chatInfoBox = chatBox.transform.Find("chatInfoBox").gameObject;
        deleteInfoBt = chatInfoBox.transform.Find("deleteInfoBt").GetComponent<UIButton>();
        chatListGridBox = chatInfoBox.transform.Find("chatInfoListBox/chatListGridBox").GetComponent<UIScrollView>();
        chatList = chatListGridBox.transform.Find("chatList").GetComponent<UISprite>();

        inputChatTxt = chatInfoBox.transform.Find("inputChatTxt").GetComponent<UIInput>();
        sendChatBt = chatInfoBox.transform.Find("sendChatBt").GetComponent<UIButton>();

        blackListBox = chatBox.transform.Find("blackListBox").gameObject;
        blackList = blackListBox.transform.Find("blackListBox/blackListGridBox/blackList").GetComponent<UIGrid>();

        addFriendBox = chatBox.transform.Find("addFriendBox").gameObject;
        findPlayerList = addFriendBox.transform.Find("findPlayerListBox/findPlayerListGridBox/findPlayerList").GetComponent<UIGrid>();

        mailGridBox = mailBox.transform.Find("mailListBox/mailGridBox").GetComponent<UIScrollView>();
        mailList = mailGridBox.transform.Find("mailList").GetComponent<UIGrid>();

        noMailTips = mailBox.transform.Find("noMailTips").gameObject;
        pickAllBt = mailBox.transform.Find("pickAllBt").GetComponent<UIButton>();

        noChooseTips = mailBox.transform.Find("noChooseTips").gameObject;
        mailInfoBox = mailBox.transform.Find("mailInfoBox").gameObject;
        pickBt = mailInfoBox.transform.Find("pickBt").GetComponent<UIButton>();
        deleteBt = mailInfoBox.transform.Find("deleteBt").GetComponent<UIButton>();
        mailTitle = mailInfoBox.transform.Find("mailTitle").GetComponent<UILabel>();
        mailTime = mailInfoBox.transform.Find("mailTime").GetComponent<UILabel>();
        mailInfo = mailInfoBox.transform.Find("mailInfo").GetComponent<UILabel>();
        mailGoods1 = mailInfoBox.transform.Find("mailGoods1").gameObject.AddComponent<ItemGoods>();
        mailGoods2 = mailInfoBox.transform.Find("mailGoods2").gameObject.AddComponent<ItemGoods>();
        mailGoods3 = mailInfoBox.transform.Find("mailGoods3").gameObject.AddComponent<ItemGoods>();

        addQuestionBox = questionBox.transform.Find("addQuestionBox").gameObject;
        inputTitleLab = addQuestionBox.transform.Find("inputTitleLab").GetComponent<UIInput>();
        inputInfoLab = addQuestionBox.transform.Find("inputInfoLab").GetComponent<UIInput>();

        questionInfoBox = questionBox.transform.Find("questionInfoBox").gameObject;
        questionInputBackLab = questionInfoBox.transform.Find("inputLab").GetComponent<UIInput>();
        questionInfoGridBox = questionInfoBox.transform.Find("questionInfoGridBox").GetComponent<UIScrollView>();
        questionInfo = questionInfoGridBox.transform.Find("questionInfo").GetComponent<UILabel>();

        questionListBox = questionBox.transform.Find("questionListBox").gameObject;
        questionListGridBox = questionListBox.transform.Find("questionListGridBox").GetComponent<UIScrollView>();
        questionList = questionListGridBox.transform.Find("questionList").GetComponent<UIGrid>();
    }

    // Use this for initialization
    public override void Start()
    {
        // Wires every button, opens on the chat box with all popups hidden, and sends 12504;
        // getFriendList handles its reply. No tab sprite is changed here, so whether the recent
        // list fills on that reply depends on newestBt's sprite as set in the prefab.
        base.Start();

        UIEventListener.Get(newestBt.gameObject).onClick = showBox;
        UIEventListener.Get(friendBt.gameObject).onClick = showBox;
        UIEventListener.Get(mailBt.gameObject).onClick = showBox;
        UIEventListener.Get(questionBt.gameObject).onClick = showBox;

        UIEventListener.Get(sendChatBt.gameObject).onClick = sendChat;
        UIEventListener.Get(chatBox.transform.Find("addFriendBt").gameObject).onClick = showAddFriendBox;

        UIEventListener.Get(addFriendBox.transform.Find("findBt").gameObject).onClick = sendFindFriend;
        UIEventListener.Get(addFriendBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

        UIEventListener.Get(chatBox.transform.Find("blackListBt").gameObject).onClick = showBlackListBox;
        UIEventListener.Get(deleteInfoBt.gameObject).onClick = sendDelNewestChat;
        UIEventListener.Get(blackListBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

        UIEventListener.Get(pickAllBt.gameObject).onClick = pickAll;
        UIEventListener.Get(pickBt.gameObject).onClick = receiveMail;
        UIEventListener.Get(deleteBt.gameObject).onClick = deleteMail;

        UIEventListener.Get(questionBox.transform.Find("addQuestionBt").gameObject).onClick = showAddQuestionBox;
        UIEventListener.Get(addQuestionBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

        UIEventListener.Get(addQuestionBox.transform.Find("addQuestionBt").gameObject).onClick = sendAddQuestion;
        UIEventListener.Get(questionInfoBox.transform.Find("sendBt").gameObject).onClick = sendQuestionBack;


        chatBox.gameObject.SetActive(true);
        mailBox.gameObject.SetActive(false);
        questionBox.gameObject.SetActive(false);
        blackListBox.gameObject.SetActive(false);
        addFriendBox.gameObject.SetActive(false);
        addQuestionBox.gameObject.SetActive(false);
        Net.send(12504);
    }

    /// <summary>
    /// Opens the question popup with both inputs cleared, so a new question never starts from the
    /// text of the last one.
    /// </summary>
    void showAddQuestionBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        addQuestionBox.gameObject.SetActive(true);
        inputTitleLab.value = string.Empty;
        inputInfoLab.value = string.Empty;
    }

    /// <summary>
    /// The name input is cleared on every open. sendFindFriend reads it again by path rather than
    /// through a cached field.
    /// </summary>
    void showAddFriendBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        addFriendBox.gameObject.SetActive(true);
        addFriendBox.transform.Find("inputNameLab").GetComponent<UIInput>().value = string.Empty;
    }

    /// <summary>
    /// Sends 12505 with state 1 and type 2 for the selected player. It then clears the chat and
    /// removes that player's row at once, without waiting for the reply; addDelFriendBack only
    /// checks the result.
    /// </summary>
    void sendDelNewestChat(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (nowChoosePlayer == null)
        {
            return;
        }
        send_add_friend vo = new send_add_friend();
        vo.state = 1;
        vo.type = 2;
        vo.user_id = nowChoosePlayer.dataVo.user_id;
        Net.send(12505, vo);

        chatBox.transform.Find("noInfoTips").gameObject.SetActive(true);
        // DestroyImmediate removes the child right away, so childCount drops on each pass and the
        // loop ends. Destroy would defer removal to the end of the frame, and the count would
        // never fall.
        while (chatList.transform.childCount > 0)
        {
            DestroyImmediate(chatList.transform.GetChild(0).gameObject);
        }
        DestroyImmediate(nowChoosePlayer.gameObject);
        playerList.repositionNow = true;
    }

    /// <summary>
    /// Rebuilds the black list popup from blackVos. It first drops any entry whose user_id is no
    /// longer in Common.myBlackVos, which keeps the popup in step with black-list changes made
    /// since the last friend list reply.
    /// </summary>
    void showBlackListBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        blackListBox.gameObject.SetActive(true);
        while (blackList.transform.childCount > 0)
        {
            DestroyImmediate(blackList.transform.GetChild(0).gameObject);
        }
        for (int i = 0; i < blackVos.Count; i++)
        {
            if (Common.myBlackVos.Contains(blackVos[i].user_id))
            {
                continue;
            }
            // Removing shifts later entries down, so i is stepped back to recheck the same index.
            // With [A, B, C] and B missing, i=1 removes B, i becomes 0, the loop raises it to 1,
            // and C is checked.
            blackVos.RemoveAt(i);
            i--;
        }
        blackListBox.transform.Find("noInfoTips").gameObject.SetActive(blackVos.Count == 0);
        GameObject goTmp = LoadRes.loadRes("ItemSocialWinBlackList");
        for (int i = 0; i < blackVos.Count; i++)
        {
            ItemSocialWinBlackList item = NGUITools.AddChild(blackList.gameObject, goTmp).AddComponent<ItemSocialWinBlackList>();
            item.initData(blackVos[i]);
        }
        blackList.repositionNow = true;
    }

    /// <summary>
    /// Handles all four tab buttons by comparing the clicked object's name with each button's name.
    /// The tab's normalSprite of TypeBt1 is the only record of which tab is active; getFriendList
    /// reads it for the recent tab.
    /// </summary>
    void showBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        newestBt.normalSprite = "TypeBt0";
        friendBt.normalSprite = "TypeBt0";
        mailBt.normalSprite = "TypeBt0";
        questionBt.normalSprite = "TypeBt0";

        chatBox.gameObject.SetActive(false);
        mailBox.gameObject.SetActive(false);
        questionBox.gameObject.SetActive(false);
        // The delete-chat button is hidden by default and shown again only for the recent tab, so
        // friends cannot be removed from the friend tab this way.
        deleteInfoBt.gameObject.SetActive(false);
        if (go.name == newestBt.name)
        {
            newestBt.normalSprite = "TypeBt1";
            chatBox.gameObject.SetActive(true);
            deleteInfoBt.gameObject.SetActive(true);
            loadFriend(newestVos);
        }
        else if (go.name == friendBt.name)
        {
            friendBt.normalSprite = "TypeBt1";
            chatBox.gameObject.SetActive(true);
            loadFriend(friendVos);
        }
        else if (go.name == mailBt.name)
        {
            mailBt.normalSprite = "TypeBt1";
            mailBox.gameObject.SetActive(true);
            // The mail grid is emptied here because getMailList only appends rows. Without this,
            // each visit to the tab would add duplicates.
            while (mailList.transform.childCount > 0)
            {
                DestroyImmediate(mailList.transform.GetChild(0).gameObject);
            }
            Net.send(12500);
            Net.send(12507);
            // The mail panes stay hidden until the 12500 reply arrives. getMailList then turns on
            // the parts that match the mail count.
            noMailTips.gameObject.SetActive(false);
            pickAllBt.gameObject.SetActive(false);
            mailBox.transform.Find("noChooseTips").gameObject.SetActive(false);
            mailInfoBox.gameObject.SetActive(false);
            deleteBt.gameObject.SetActive(false);
            pickBt.gameObject.SetActive(false);
            mailGoods1.gameObject.SetActive(false);
            mailGoods2.gameObject.SetActive(false);
            mailGoods3.gameObject.SetActive(false);
            mailTitle.gameObject.SetActive(false);
            mailTime.gameObject.SetActive(false);
            mailInfo.gameObject.SetActive(false);
        }
        else if (go.name == questionBt.name)
        {
            questionBt.normalSprite = "TypeBt1";
            questionBox.gameObject.SetActive(true);
            questionInfoBox.gameObject.SetActive(false);
            // The question list comes over HTTP, not from the game server.
            sendGetQuestionList();
            Net.send(12507);
        }
    }

    /// <summary>
    /// The count is fixed before the loop and child 0 is read on every pass. Mails without goods
    /// are deleted, and mails with goods are claimed through the row's own methods. The empty-mail
    /// state is then shown however many rows were handled.
    /// </summary>
    void pickAll(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        int count = mailList.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            ItemSocialWinMailList item = mailList.transform.GetChild(0).GetComponent<ItemSocialWinMailList>();
            if (item.dataVo.goods_list.Count == 0)
            {
                item.deleteMail();
            }
            else
            {
                item.receiveMail();
            }
        }
        noMailTips.gameObject.SetActive(true);
        pickAllBt.gameObject.SetActive(false);
        mailBox.transform.Find("noChooseTips").gameObject.SetActive(false);
        mailInfoBox.gameObject.SetActive(false);
        mailGoods1.gameObject.SetActive(false);
        mailGoods2.gameObject.SetActive(false);
        mailGoods3.gameObject.SetActive(false);
        mailTitle.gameObject.SetActive(false);
        mailTime.gameObject.SetActive(false);
        mailInfo.gameObject.SetActive(false);
    }

    /// <summary>
    /// Claims the selected mail's goods with 12502, then removes its row at once. If rows remain,
    /// the first one becomes the new selection so the detail pane never shows a removed mail.
    /// Otherwise the empty-mail state is shown.
    /// </summary>
    public void receiveMail(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (nowChooseMailItem == null)
        {
            return;
        }
        send_receive_mail_goods vo = new send_receive_mail_goods();
        vo.user_mail_id = nowChooseMailItem.dataVo.id;
        Net.send(12502, vo);
        // DestroyImmediate is needed so the childCount check below already excludes the removed
        // row.
        DestroyImmediate(nowChooseMailItem.gameObject);
        if (mailList.transform.childCount > 0)
        {
            mailList.transform.GetChild(0).GetComponent<ItemSocialWinMailList>().clickChoose();
            mailList.repositionNow = true;
            // The tiny scroll makes the scroll view apply the repositioned grid; 0.001 is small
            // enough not to move the view noticeably.
            mailGridBox.Scroll(0.001f);
        }
        else
        {
            noMailTips.gameObject.SetActive(true);
            pickAllBt.gameObject.SetActive(false);
            mailBox.transform.Find("noChooseTips").gameObject.SetActive(false);
            mailInfoBox.gameObject.SetActive(false);
            mailGoods1.gameObject.SetActive(false);
            mailGoods2.gameObject.SetActive(false);
            mailGoods3.gameObject.SetActive(false);
            mailTitle.gameObject.SetActive(false);
            mailTime.gameObject.SetActive(false);
            mailInfo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as receiveMail, but sends 12503 to delete the mail instead of claiming it.
    /// chooseMail shows the delete button only for mails without goods.
    /// </summary>
    public void deleteMail(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (nowChooseMailItem == null)
        {
            return;
        }
        send_mail_ui_delete vo = new send_mail_ui_delete();
        vo.user_mail_id = nowChooseMailItem.dataVo.id;
        Net.send(12503, vo);

        DestroyImmediate(nowChooseMailItem.gameObject);
        if (mailList.transform.childCount > 0)
        {
            mailList.transform.GetChild(0).GetComponent<ItemSocialWinMailList>().clickChoose();
            mailList.repositionNow = true;
            mailGridBox.Scroll(0.001f);
        }
        else
        {
            noMailTips.gameObject.SetActive(true);
            pickAllBt.gameObject.SetActive(false);
            mailBox.transform.Find("noChooseTips").gameObject.SetActive(false);
            mailInfoBox.gameObject.SetActive(false);
            mailGoods1.gameObject.SetActive(false);
            mailGoods2.gameObject.SetActive(false);
            mailGoods3.gameObject.SetActive(false);
            mailTitle.gameObject.SetActive(false);
            mailTime.gameObject.SetActive(false);
            mailInfo.gameObject.SetActive(false);
        }
    }

    void sendChat(GameObject go)
    {
        // An empty input or no selected player returns silently, before the click sound plays.
        if (inputChatTxt.value == string.Empty || nowChoosePlayer == null)
        {
            return;
        }
        if (!isAllowSend)
        {
            IncClass.tipTextWin(622);
            return;
        }
        SoundAction.PlayUISound("buttonAll");
        // The text passes through ReplaceKey.doReplace before sending. The local echo later shows
        // vo.content from the server reply, so it shows the text as the server returned it.
        string str = ReplaceKey.doReplace(inputChatTxt.value);
        send_private_chat vo = new send_private_chat();
        vo.user_id = nowChoosePlayer.dataVo.user_id;
        vo.content = str;

        Net.send(12510, vo);

        inputChatTxt.value = string.Empty;
        isAllowSend = false;
        // Two sends less than one second apart are refused with tip 622 until setAllowSend runs.
        Invoke("setAllowSend", 1);
    }

    void setAllowSend()
    {
        isAllowSend = true;
    }

    /// <summary>
    /// A blank or null name sends nothing. Otherwise the search results come back as 12509 and are
    /// shown by findUserList.
    /// </summary>
    void sendFindFriend(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        string usrName = addFriendBox.transform.Find("inputNameLab").GetComponent<UIInput>().value;
        if (!string.IsNullOrEmpty(usrName))
        {
            send_search_user_list vo = new send_search_user_list();
            vo.name = usrName;
            Net.send(12509, vo);
        }
    }

    /// <summary>
    /// Removes every space, not just those at the ends, so "my bug" is sent as "mybug". A field
    /// that held only spaces counts as empty and shows tip 850.
    /// </summary>
    void sendAddQuestion(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        string titleStr = inputTitleLab.value.Replace(" ", string.Empty);
        string infoStr = inputInfoLab.value.Replace(" ", string.Empty);
        if (titleStr == string.Empty || infoStr == string.Empty)
        {
            IncClass.tipTextWin(850);
            return;
        }
        // Common.AddProblemUrl is filled with placeholders 0 to 4: server id, user id, user name,
        // title, text.
        string url = string.Format(
            Common.AddProblemUrl,
            Common.serverId,
            Common.userId,
            Common.userName,
            titleStr,
            infoStr);
        // WWW starts its request when it is constructed. Nothing waits on it, so the list is
        // refetched after a fixed 0.5 s and may not yet include the new question.
        WWW info = new WWW(url);

        addQuestionBox.gameObject.SetActive(false);
        Invoke("sendGetQuestionList", 0.5f);
    }

    /// <summary>
    /// Invoke can only call a method by name with no arguments, so this wrapper starts the
    /// coroutine for the delayed refresh in sendAddQuestion.
    /// </summary>
    void sendGetQuestionList()
    {
        StartCoroutine(getQuestionList());
    }

    /// <summary>
    /// Does nothing without a selected question. As in sendAddQuestion, spaces are stripped and an
    /// empty reply shows tip 850. AddAnswerUrl takes the question _id as its first placeholder.
    /// </summary>
    void sendQuestionBack(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (nowChooseQuestionItem)
        {
            string backStr = questionInputBackLab.value.Replace(" ", string.Empty);
            if (string.IsNullOrEmpty(backStr))
            {
                IncClass.tipTextWin(850);
                return;
            }
            string url = string.Format(
                Common.AddAnswerUrl,
                nowChooseQuestionItem._id,
                Common.serverId,
                Common.userId,
                Common.userName,
                backStr);
            WWW info = new WWW(url);
        }
        else
        {
            return;
        }

        questionInputBackLab.value = string.Empty;
        // The refetch starts at once. It is not ordered after the reply request above, so the new
        // answer may be missing from this refresh.
        StartCoroutine(getQuestionList());
    }

    /// <summary>
    /// Entry point for server replies. The header picks the handler, and Net.recv has already
    /// decoded the body into the object each handler casts. Ids without a case, such as 12507, go
    /// to IncClass.getResult.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort head = e.HeadData;
        object obj = Net.recv(head, e._data);
        try
        {
            switch (head)
            {
                case 12500:
                    getMailList(obj);
                    break;
                case 12504:
                    getFriendList(obj);
                    break;
                case 12505:
                    addDelFriendBack(obj);
                    break;
                case 12506:
                    getChatList(obj);
                    break;
                case 12508:
                    refreshChatInfo(obj);
                    break;
                case 12509:
                    findUserList(obj);
                    break;
                case 12510:
                    sendChatBack(obj);
                    break;
                default:
                    IncClass.getResult(obj);
                    break;
            }
        }
        catch (System.Exception err)
        {
            // Any exception in a handler is logged and reported through BuglyAgent instead of
            // escaping, so one bad reply does not break later messages.
            Debug.Log(err.StackTrace);
			BuglyAgent.ReportException(err, gameObject.name);
        }
    }

    /// <summary>
    /// Only checks the result. The row was already removed in sendDelNewestChat.
    /// </summary>
    void addDelFriendBack(object obj)
    {
        recv_add_friend vo = (recv_add_friend)obj;
        if (IncClass.getBackResult(vo.result))
        {
            
        }
    }

    /// <summary>
    /// Echoes a sent chat locally when the server accepts it. Using Common.userId as the sender
    /// makes addChat pick the "me" row prefab. The timestamp is Common.userVo.system_time.
    /// </summary>
    void sendChatBack(object obj)
    {
        recv_private_chat vo = (recv_private_chat)obj;
        if (IncClass.getBackResult(vo.result))
        {
            proto_private_chat_info chatVo = new proto_private_chat_info();
            chatVo.user_id = Common.userId;
            chatVo.time = Common.userVo.system_time;
            chatVo.content = vo.content;
            chatVo.is_read = true;
            addChat(chatVo);
        }
    }

    /// <summary>
    /// Adds a single chat record. Because addChat dedupes on time and content, a record that is
    /// already shown is refreshed rather than added again.
    /// </summary>
    void refreshChatInfo(object obj)
    {
        recv_ref_private_chat_info vo = (recv_ref_private_chat_info)obj;
        addChat(vo.chat_info);
    }

    /// <summary>
    /// Rebuilds the search results from scratch and skips the player's own account.
    /// </summary>
    void findUserList(object obj)
    {
        recv_search_user_list vo = (recv_search_user_list)obj;
        while (findPlayerList.transform.childCount > 0)
        {
            DestroyImmediate(findPlayerList.transform.GetChild(0).gameObject);
        }

        GameObject goTmp = LoadRes.loadRes("ItemSocialWinFindPlayerList");
        for (int i = 0; i < vo.user_list.Count; i++)
        {
            if (vo.user_list[i].user_id == Common.userId)
            {
                continue;
            }
            ItemSocialWinFindPlayerList item = NGUITools.AddChild(findPlayerList.gameObject, goTmp).AddComponent<ItemSocialWinFindPlayerList>();
            item.initData(vo.user_list[i]);
        }
        findPlayerList.repositionNow = true;
    }

    /// <summary>
    /// Ignores the reply when no player is selected. Otherwise it replaces the whole chat view with
    /// the returned history.
    /// </summary>
    void getChatList(object obj)
    {
        if (nowChoosePlayer == null)
        {
            return;
        }
        chatBox.transform.Find("noInfoTips").gameObject.SetActive(false);
        recv_get_private_chat_info vo = (recv_get_private_chat_info)obj;
        while (chatList.transform.childCount > 0)
        {
            DestroyImmediate(chatList.transform.GetChild(0).gameObject);
        }
        for (int i = 0; i < vo.chat_info_list.Count; i++)
        {
            addChat(vo.chat_info_list[i]);
        }
    }

    /// <summary>
    /// Stacks chat rows from the last child backward. The last row sits at y=0 and each earlier row
    /// is placed above the total height of the rows after it. With heights 40, 60 and 30 for
    /// children 0 to 2, child 2 goes to y=0, child 1 to 30 and child 0 to 90.
    /// </summary>
    void sortList()
    {
        int count = chatList.transform.childCount;
        int height = 0;
        int pPos = 0;
        
        for (int i = count - 1; i >= 0; i--)
        {
            ItemSocialWinChatList item = chatList.transform.GetChild(i).GetComponent<ItemSocialWinChatList>();
            // The running offset adds the previous row's height only after the first pass. That
            // way the bottom row starts at 0 instead of at its own height.
            if (i != count - 1)
            {
                pPos += height;
            }
            height = item._height;
            item.transform.localPosition = new Vector2(0, pPos);
        }
        chatListGridBox.UpdatePosition();
        // The scroll nudge runs a little later, after UpdatePosition has taken effect.
        Invoke("resetPosition", 0.05f);
    }

    /// <summary>
    /// Scrolls by a tiny amount through Invoke, so the scroll view updates for the rows just laid
    /// out.
    /// </summary>
    void resetPosition()
    {
        chatListGridBox.Scroll(-0.001f);
    }

	/// <summary>
	/// Stores all three lists and clears any open chat. Only the recent list is reloaded here, and
	/// only when the recent tab is active; the friend tab reads friendVos on its next click.
	/// </summary>
	void getFriendList(object obj)
	{
        recv_get_friend_list vo = (recv_get_friend_list)obj;
        newestVos = vo.chat_list;
        friendVos = vo.friend_list;
        blackVos = vo.back_list;
		chatBox.transform.Find ("noInfoTips").gameObject.SetActive (true);
		while (chatList.transform.childCount > 0) {
			DestroyImmediate (chatList.transform.GetChild (0).gameObject);
		}
        if (newestBt.normalSprite == "TypeBt1")
        {
            loadFriend(newestVos);
        }
	}

	/// <summary>
	/// Clears the chat view and player grid, then adds one row per entry, newest time first. The
	/// sort builds a new list, so the caller's list keeps its order.
	/// </summary>
	void loadFriend(List<proto_friend_info> __fVos)
	{
        chatBox.transform.Find("noInfoTips").gameObject.SetActive(true);
		while (chatList.transform.childCount > 0) {
			DestroyImmediate (chatList.transform.GetChild (0).gameObject);
		}

		GameObject goTmp = LoadRes.loadRes ("ItemSocialWinPlayerList");
		while (playerList.transform.childCount > 0) {
			DestroyImmediate (playerList.transform.GetChild (0).gameObject);
		}
		__fVos = __fVos.OrderByDescending (n => n.time).ToList ();
		for (int i = 0; i < __fVos.Count; i++) {
            var __fVo = __fVos[i];
			ItemSocialWinPlayerList item = NGUITools.AddChild (playerList.gameObject, goTmp).AddComponent<ItemSocialWinPlayerList> ();
			item.initData (__fVo);

			// is_my_friend is set from friendVos for each row, so rows on the recent tab show the
			// correct relationship as well.
			item.dataVo.is_my_friend = friendVos.Find (n => n.user_id == __fVo.user_id) != null;
			// If Common.friendUserId matches a row, that row is selected right away, which also
			// requests its chat history.
			if (Common.friendUserId == __fVo.user_id) {
				chooseFriend (item);
			}
		}
		playerList.repositionNow = true;
	}

	/// <summary>
	/// Sets the empty or non-empty state from the mail count and appends one row per mail. The
	/// detail texts and goods stay hidden until chooseMail runs.
	/// </summary>
	void getMailList(object obj)
	{
		recv_get_mail_list vo = (recv_get_mail_list)obj;
        GameObject goTmp = LoadRes.loadRes("ItemSocialWinMailList");
        noMailTips.gameObject.SetActive(vo.mail_list.Count == 0);
        pickAllBt.gameObject.SetActive(vo.mail_list.Count > 0);
        mailBox.transform.Find("noChooseTips").gameObject.SetActive(vo.mail_list.Count > 0);
        mailInfoBox.gameObject.SetActive(vo.mail_list.Count > 0);
        mailGoods1.gameObject.SetActive(false);
        mailGoods2.gameObject.SetActive(false);
        mailGoods3.gameObject.SetActive(false);
        mailTitle.gameObject.SetActive(false);
        mailTime.gameObject.SetActive(false);
        mailInfo.gameObject.SetActive(false);
		for (int i = 0; i < vo.mail_list.Count; i++) {
            var moVo = vo.mail_list[i];
			ItemSocialWinMailList item = NGUITools.AddChild (mailList.gameObject, goTmp).AddComponent<ItemSocialWinMailList> ();
			item.initData (moVo);
		}
		mailList.repositionNow = true;
	}

    /// <summary>
    /// Clicking the selected player again does nothing, which avoids a repeat 12506 history
    /// request.
    /// </summary>
    public void chooseFriend(ItemSocialWinPlayerList __item)
    {
        if (nowChoosePlayer == __item)
        {
            return;
        }
        if (nowChoosePlayer)
        {
            nowChoosePlayer.choose(false);
        }
        nowChoosePlayer = __item;
        nowChoosePlayer.choose(true);
        // Selecting a player clears their unread red point.
        nowChoosePlayer.dataVo.is_red = false;
        nowChoosePlayer.redPoint.gameObject.SetActive(nowChoosePlayer.dataVo.is_red);
        // The relationship label uses text 1559 for friends and 1558 otherwise.
        chatInfoBox.transform.Find("relationshipLab").GetComponent<UILabel>().text = nowChoosePlayer.dataVo.is_my_friend ? IncClass.Inter(1559) : IncClass.Inter(1558);

        send_get_private_chat_info vo = new send_get_private_chat_info();
        vo.user_id = nowChoosePlayer.dataVo.user_id;
        Net.send(12506, vo);
    }

    /// <summary>
    /// Fills the detail pane for the clicked mail. Mails without goods get the delete button; mails
    /// with goods get the claim button and their goods slots.
    /// </summary>
    public void chooseMail(ItemSocialWinMailList __item)
    {
        SoundAction.PlayUISound("buttonAll");
        if (nowChooseMailItem)
        {
            nowChooseMailItem.choose(false);
        }
        nowChooseMailItem = __item;
        nowChooseMailItem.choose(true);

        mailTitle.gameObject.SetActive(true);
        mailTime.gameObject.SetActive(true);
        mailInfo.gameObject.SetActive(true);
        mailBox.transform.Find("noChooseTips").gameObject.SetActive(false);
	    mailTitle.text = nowChooseMailItem.dataVo.title;
	    // Shows the elapsed time, which is the current server time minus the mail time in seconds,
	    // as formatted by secondToTimeInof.
	    mailTime.text = IncClass.secondToTimeInof(Common.userVo.system_time - nowChooseMailItem.dataVo.time);
	    mailInfo.text = nowChooseMailItem._info;

        mailGoods1.gameObject.SetActive(false);
        mailGoods2.gameObject.SetActive(false);
        mailGoods3.gameObject.SetActive(false);
        if (nowChooseMailItem.dataVo.goods_list.Count == 0)
        {
            deleteBt.gameObject.SetActive(true);
            pickBt.gameObject.SetActive(false);
        }
        else
        {
            deleteBt.gameObject.SetActive(false);
            pickBt.gameObject.SetActive(true);
            for (int i=0; i<nowChooseMailItem.dataVo.goods_list.Count; i++)
            {
                var goodsVo = nowChooseMailItem.dataVo.goods_list[i];
                ItemGoods item = null;
                // Goods index 0 maps to slot 1, index 1 to slot 2, and index 2 or any higher index
                // to slot 3.
                if (i == 0)
                { 
                    item = mailGoods1; 
                }
                else if (i == 1)
                {
                    item = mailGoods2;
                }
                else
                {
                    item = mailGoods3;
                }
                item.gameObject.SetActive(true);
                item.initData(goodsVo);
            }
        }
    }

    /// <summary>
    /// Fetches the question list for this server and user. The coroutine waits for the WWW
    /// download, then clears the grid whatever the outcome.
    /// </summary>
    IEnumerator getQuestionList()
    {
        string url = string.Format(
            Common.GetProblemListUrl,
            Common.serverId, 
            Common.userId);
        WWW __getData = new WWW(url);

        yield return __getData;
        while (questionList.transform.childCount > 0)
        {
            DestroyImmediate(questionList.transform.GetChild(0).gameObject);
        }
        try
        {
            // A null or empty error means success. The body is read as a JSON array with one
            // element per question row. On a download error the grid stays empty.
            if (__getData.error == null || __getData.error == string.Empty)
            {
                JsonData data = JsonMapper.ToObject(__getData.text);
                GameObject goTmp = (GameObject)Resources.Load("ItemSocialWinQuestionList");
                for (int i = 0; i < data.Count; i++)
                {
                    var json = data[i];
                    ItemSocialWinQuestionList item = NGUITools.AddChild(questionList.gameObject, goTmp).AddComponent<ItemSocialWinQuestionList>();
                    item.initData(json);
                }
                questionList.repositionNow = true;
            }
            // 20093 is sent after a completed download whether or not it had an error. If parsing
            // throws, the empty catch ends the coroutine and this send is skipped.
            Net.send(20093);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Selects a question and builds its text: the original message, then one line per answer. The
    /// player's own answers get prefix 848, and all others get prefix 849.
    /// </summary>
    public void showQuestionInfoBox(ItemSocialWinQuestionList __item)
    {
        if (nowChooseQuestionItem)
        {
            nowChooseQuestionItem.choose(false);
        }
        nowChooseQuestionItem = __item;
        nowChooseQuestionItem.choose(true);

        questionInfoBox.gameObject.SetActive(true);
        questionBox.transform.Find("titleLab").GetComponent<UILabel>().text = nowChooseQuestionItem._title;

        string str = __item._message + "\n";
        for (int i = 0; i < __item._answerList.Count; i++)
        {
            JsonData answerJson = __item._answerList[i];
            // player_id is parsed through ToString, so it matches Common.userId whether the JSON
            // holds it as a number or a string. A value that is not numeric throws here.
            long playerId = long.Parse(answerJson["player_id"].ToString());
            if (playerId == Common.userId)
            {
                // NGUI reads [RRGGBB]...[-] as inline colour tags, so each answer is coloured
                // according to its sender.
                str += IncClass.Inter(848) + "[8ACFFF]" + answerJson["message"].ToString() + "[-]\n";
            }
            else
            {
                str += IncClass.Inter(849) + "[FFFF00]" + answerJson["message"].ToString() + "[-]\n";
            }
        }
        questionInfo.text = str;
    }

    /// <summary>
    /// Adds or refreshes a chat row. The prefab depends on whether the sender is the player. An
    /// existing row with the same time and content is re-initialised instead of duplicated.
    /// </summary>
    void addChat(proto_private_chat_info __chatVo)
    {
        GameObject goMe = LoadRes.loadRes("ItemSocialWinMeChatList");
        GameObject goOther = LoadRes.loadRes("ItemSocialWinOtherChatList");
        GameObject goTmp = (__chatVo.user_id == Common.userId ? goMe : goOther);

        ItemSocialWinChatList item = null;
        for (int i = 0; i < chatList.transform.childCount; i++ )
        {
            ItemSocialWinChatList itemTmp = chatList.transform.GetChild(i).GetComponent<ItemSocialWinChatList>();
            if (itemTmp.dataVo.time == __chatVo.time && itemTmp.dataVo.content == __chatVo.content)
            {
                item = itemTmp;
                break;
            }
        }
        if (item == null)
        {
            item = NGUITools.AddChild(chatList.gameObject, goTmp).AddComponent<ItemSocialWinChatList>();
        }
        item.initData(__chatVo);
        // The view keeps at most 50 rows; once there are more, the first child is removed. A
        // refreshed existing row does not add a child, so it never triggers this removal.
        if (chatList.transform.childCount > 50)
        {
            DestroyImmediate(chatList.transform.GetChild(0).gameObject);
        }
        // The layout is deferred by 0.05 s, so the rows exist before they are measured.
        Invoke("sortList", 0.05f);
    }

    /// <summary>
    /// Clears the static references so nothing calls into the destroyed window, and sends 12507.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
        Net.send(12507);
    }
}
