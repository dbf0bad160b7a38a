/*
 * Runs a help-ticket window on top of HTTP calls with WWW, not the game socket. Tickets are posted
 * to Common.AddProblemUrl and replies to Common.AddAnswerUrl, and the list is fetched from
 * Common.GetProblemListUrl. After each send or close, the getMessageList coroutine clears and
 * rebuilds the list, then sends protocol 20093. Clicking a ticket calls showMessageBox, which
 * stores the item in nowProblemItem for later replies, builds its answer rows and lays them out
 * with sortList. The class derives from MonoBehaviour, so it has its own close and destroy
 * handling.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using LitJson;
using UnityEngine;


public class ProblemWin : MonoBehaviour
{
    //变量
    GameObject sendBox;
    UIInput inputTitle;
    UIInput inputInfo;

    GameObject sendBackBox;
    UIScrollView messageGridBox;
    UIPanel messageList;
    UIInput inputBackInfo;

    GameObject problemListBox;
    UIScrollView problemGridBox;
    UIGrid problemList;

    UIButton openMessageBt;
    UILabel messageNum;

    /// <summary>
    /// Holds the ticket last opened by showMessageBox. sendAddAnswer posts a reply only while this
    /// is set.
    /// </summary>
    ItemSocialWinQuestionList nowProblemItem;

    public static ProblemWin Instance;
    void Awake()
    {
        Instance = this;
        
        sendBox = transform.Find("sendBox").gameObject;
        inputTitle = sendBox.transform.Find("inputTitle").GetComponent<UIInput>();
        inputInfo = sendBox.transform.Find("inputInfo").GetComponent<UIInput>();
        sendBackBox = transform.Find("sendBackBox").gameObject;
        inputBackInfo = sendBackBox.transform.Find("inputBackInfo").GetComponent<UIInput>();
        messageGridBox = sendBackBox.transform.Find("messageListBox/messageGridBox").GetComponent<UIScrollView>();
        messageList = messageGridBox.transform.Find("messageList").GetComponent<UIPanel>();

        problemListBox = transform.Find("problemListBox").gameObject;
        problemGridBox = problemListBox.transform.Find("problemGridBox").GetComponent<UIScrollView>();
        problemList = problemGridBox.transform.Find("problemList").GetComponent<UIGrid>();

        openMessageBt = transform.Find("openMessageBt").GetComponent<UIButton>();
        messageNum = transform.Find("messageNum").GetComponent<UILabel>();

        
    }

    /// <summary>
    /// Both sub-boxes are hidden here, after Awake has cached them, so the window opens on the
    /// ticket list alone. The first fetch also starts here.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
        UIEventListener.Get(openMessageBt.gameObject).onClick = showSendBox;
        UIEventListener.Get(sendBox.transform.Find("sendBt").gameObject).onClick = sendAddProblem;
        UIEventListener.Get(sendBox.transform.Find("closeBt").gameObject).onClick = closeAndRefresh;
        UIEventListener.Get(sendBackBox.transform.Find("sendBackBt").gameObject).onClick = sendAddAnswer;
        UIEventListener.Get(sendBackBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

        sendBox.gameObject.SetActive(false);
        sendBackBox.gameObject.SetActive(false);

        transform.Find("contactTip").GetComponent<UILabel>().text = Common.helpStr;

        StartCoroutine(getMessageList());
    }

    

    void closeAndRefresh(GameObject go) { SoundAction.PlayUISound("buttonAll");
        sendBox.gameObject.SetActive(false);
        StartCoroutine(getMessageList());
    }

    /// <summary>
    /// Removes every space before both the empty check and the send, so "a b" is posted as "ab".
    /// Empty input shows tip 850 and leaves the box open. The request is started but not awaited,
    /// and the refresh begins at once.
    /// </summary>
    void sendAddAnswer(GameObject go) { SoundAction.PlayUISound("buttonAll");
        
        if (nowProblemItem)
        {
            string input = inputBackInfo.value.Replace(" ",string.Empty);

            if (input == string.Empty)
            {
                IncClass.tipTextWin(850);
                return;
            }

            string sendUrl = string.Format(Common.AddAnswerUrl, nowProblemItem._id, Common.serverId, Common.userId, Common.userName, WWW.EscapeURL(input));
            
            WWW sendData = new WWW(sendUrl);
        }

        sendBackBox.gameObject.SetActive(false);
        
        StartCoroutine(getMessageList());
    }

    void showSendBox(GameObject go) { SoundAction.PlayUISound("buttonAll");

        inputTitle.value = string.Empty;
        inputInfo.value = string.Empty;
        sendBox.gameObject.SetActive(true);
    }

    /// <summary>
    /// Uses the same space-stripping and empty check as sendAddAnswer, but on both the title and
    /// the body. The refresh is delayed by Invoke rather than started at once.
    /// </summary>
    void sendAddProblem(GameObject go) { SoundAction.PlayUISound("buttonAll");
        string inputTi = inputTitle.value.Replace(" ", string.Empty);
        string inputIn = inputInfo.value.Replace(" ", string.Empty);

        if (inputTi == string.Empty || inputIn == string.Empty)
        {
            IncClass.tipTextWin(850);
            return;
        }

        string sendUrl = string.Format(Common.AddProblemUrl, Common.serverId, Common.userId, Common.userName, WWW.EscapeURL(inputTi), WWW.EscapeURL(inputIn));
    
        WWW sendData = new WWW(sendUrl);

        // After 0.5 seconds, refreshTime calls closeAndRefresh, which hides the send box and
        // reloads the list.
        Invoke("refreshTime",0.5f);
    }

    void refreshTime()
    {
        closeAndRefresh(null);
    }

    /// <summary>
    /// Waits for the HTTP reply before clearing the list, so the old rows stay visible during the
    /// request.
    /// </summary>
    IEnumerator getMessageList()
    {
        string __url = string.Format(Common.GetProblemListUrl, Common.serverId, Common.userId);
        WWW __getData = new WWW(__url);
        yield return __getData;
        // Uses DestroyImmediate because Destroy is deferred to the end of the frame. With plain
        // Destroy, childCount would not drop and this loop would never end.
        while (problemList.transform.childCount > 0)
        {
            DestroyImmediate(problemList.transform.GetChild(0).gameObject);
        }

        try
        {
            // Builds rows only when the request succeeded. Even on an HTTP error, protocol 20093
            // is still sent below.
            if (__getData.error == null || __getData.error == string.Empty)
            {
                int hasRead = 0;
                JsonData resultData = JsonMapper.ToObject(__getData.text);
                GameObject itemPrefab = (GameObject)Resources.Load("ItemProblemList");
                // The response must be a JSON array, and each element becomes one
                // ItemSocialWinQuestionList through its dataVo.
                for (int i = 0; i < resultData.Count; i++)
                {
                    JsonData t = resultData[i];
                    ItemSocialWinQuestionList m = NGUITools.AddChild(problemList.gameObject,itemPrefab).AddComponent<ItemSocialWinQuestionList>();
                    m.dataVo = t;

                    if (m._isReply)
                        hasRead++;

                }
                problemList.repositionNow = true;

                // Counts the tickets whose _isReply is true against the total, so 2 replied out of
                // 5 shows "2/5".
                messageNum.text = hasRead + "/" + resultData.Count;
            }


            Net.send(20093);

        }
        catch
        { 
        
        }
    }

    /// <summary>
    /// Fills the reply box from the chosen item and rebuilds one ItemProblemMessageList per
    /// _answerList entry. The layout is left to sortList, run 0.1 seconds later.
    /// </summary>
    public void showMessageBox(ItemSocialWinQuestionList __item)
    { 
        nowProblemItem = __item;
        sendBackBox.gameObject.SetActive(true);
        UILabel titleLab = sendBackBox.transform.Find("messageTitle").GetComponent<UILabel>();
        UILabel infoLab = sendBackBox.transform.Find("messageInfo").GetComponent<UILabel>();
        UILabel timeLab = sendBackBox.transform.Find("sendTime").GetComponent<UILabel>();

        titleLab.text = __item._title;
        infoLab.text = __item._message;
        timeLab.text = IncClass.convertLongToDateTimeStr(__item._time);

        while (messageList.transform.childCount > 0)
        {
            DestroyImmediate(messageList.transform.GetChild(0).gameObject);
        }

        GameObject itemPrefab = LoadRes.loadRes("ItemProblemMessageList");
        for (int i = 0; i < __item._answerList.Count; i++)
        {
            JsonData t = __item._answerList[i];
            ItemProblemMessageList m = NGUITools.AddChild(messageList.gameObject, itemPrefab).AddComponent<ItemProblemMessageList>();
            m._dataVo = t;
            
        }
        Invoke("sortList",0.1f);
    }

    /// <summary>
    /// Stacks the rows by adding up the earlier _height values. For heights 40, 60 and 30, the rows
    /// go to y 0, 40 and 100. The scroll view is then reset to its start.
    /// </summary>
    void sortList()
    {
        int lastHeight = 0;

        int m = 0; 

        int count = messageList.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            ItemProblemMessageList item = messageList.transform.GetChild(i).GetComponent<ItemProblemMessageList>();
            
            m += lastHeight;
            lastHeight = item._height;

            item.transform.localPosition = new Vector2(0, m);
        }
        messageGridBox.ResetPosition();
    }

    void clickCloseWin(GameObject go)
    { SoundAction.PlayUISound("buttonAll");
        closeWin();
    }

    /// <summary>
    /// Destroys the whole window object. OnDestroy then clears the static references.
    /// </summary>
    public void closeWin()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}
