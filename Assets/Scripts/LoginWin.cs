/*
 * Runs the game's login screen. Awake looks up the NGUI widgets, and Start wires click handlers
 * and launches coroutines that fetch the background, the logo, help, store, product and notice
 * data. Every login route (saved credentials, typed account, visitor, phone code, Game Center or
 * an external SDK string) fills accountStr and passwordStr and calls onLogin, which runs
 * loginGetServerList to fetch the server and character lists and pick a default server. Entering
 * the game compares the app version with the chosen server's versions and may download config
 * first. It then opens a socket through Net and sends message 10000, whose reply comes back
 * through requestData. State is shared through static Common fields and PlayerPrefs keys such as
 * PreAccount and PrePassword.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using UnityEngine;

/// <summary>
/// Other code reaches the window through Instance. It can call the public entry points SDKLogin,
/// gameCenterCallBack, backLoginInput, doEnterGame, requestData, getServerList and
/// hideChooseServerBox.
/// </summary>
public class LoginWin : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it refers to the live window only while that
    /// window exists.
    /// </summary>
    public static LoginWin Instance;
    /// <summary>
    /// Credentials read by loginGetServerList. Every login route sets both of these before calling
    /// onLogin(null). After a login with code 1 they are saved to PreAccount and PrePassword, and
    /// passwordStr is also copied into Common.password for the socket login.
    /// </summary>
    public string accountStr = string.Empty;
    public string passwordStr = string.Empty;
    /// <summary>
    /// Holds the number read by the last doPhoneLogin call. sendGetPhoneCode and getPhoneAccount
    /// use it without re-reading the input.
    /// </summary>
    string phoneStr = string.Empty;
    /// <summary>
    /// Six-character verification code read from codeNumInput just before getPhoneAccount runs.
    /// </summary>
    string phoneCodeStr = string.Empty;
    /// <summary>
    /// True once sendPhoneCode has run. backPhoneInput resets it, and so does a login whose reply
    /// carries an 11-character tel. showPhoneAcountBox uses it to choose between the number-entry
    /// state and the code-entry state.
    /// </summary>
    bool _isSendPhoneCodeYet;
    /// <summary>
    /// Seconds left on the resend countdown. getCodeTimer counts it down and puts it back to 60
    /// when it reaches zero.
    /// </summary>
    int _getCodeTimeNum = 60;
    public ItemLoginWinAreaList nowAreaItem;

    /// <summary>
    /// These widget references are filled once in Awake by hierarchy path. If a child is renamed or
    /// moved, Transform.Find returns null and the GetComponent call on it throws.
    /// </summary>
    GameObject loginBox, accountBox, inputNumBox, inputAccountBox, registeredBox, globalAccountBox, enterGameBox;
    UIInput phoneNumInput, codeNumInput, inputid, inputpw;
    UIButton phoneLoginBt, getConfirmNumBt, loginBt;
    UIGrid loginTypeList;
    public UILabel serverNameLab;
    public UISprite serverStateImg, headImg;
    public UILabel lvLab;
    public UIButton enterGameBt;
    UIButton changeServerBt;
    public GameObject chooseServerBox;
    UIGrid serverList;
    GameObject agreementBox, chooseBox, serviceBox, privacyBox;
    UIButton facebookBt, googleBt, gameCenterBt, sdkLoginBt;
    UIPanel noteBox;
    UILabel noteInfo;
    UIButton noteBt;
    UILabel verNum;
    UITexture logo, bg;

    void Awake()
    {
        // Assigned before the lookups, so Instance is already set even if a later Find fails.
        Instance = this;
        logo = transform.Find("logo").GetComponent<UITexture>();
        bg = transform.Find("bg").GetComponent<UITexture>();
        sdkLoginBt = transform.Find("sdkLoginBt").GetComponent<UIButton>();
        loginBox = transform.Find("loginBox").gameObject;
        accountBox = loginBox.transform.Find("accountBox").gameObject;
        inputNumBox = accountBox.transform.Find("inputNumBox").gameObject;
        phoneNumInput = inputNumBox.transform.Find("inputid").GetComponent<UIInput>();
        codeNumInput = inputNumBox.transform.Find("inputpw").GetComponent<UIInput>();
        phoneLoginBt = inputNumBox.transform.Find("loginBt").GetComponent<UIButton>();
        getConfirmNumBt = inputNumBox.transform.Find("getConfirmNumBt").GetComponent<UIButton>();
        inputAccountBox = accountBox.transform.Find("inputAccountBox").gameObject;
        inputid = inputAccountBox.transform.Find("inputid").GetComponent<UIInput>();
        inputpw = inputAccountBox.transform.Find("inputpw").GetComponent<UIInput>();
        loginBt = inputAccountBox.transform.Find("loginBt").GetComponent<UIButton>();
        registeredBox = accountBox.transform.Find("registeredBox").gameObject;
        globalAccountBox = accountBox.transform.Find("globalAccountBox").gameObject;
        loginTypeList = globalAccountBox.transform.Find("loginTypeList").GetComponent<UIGrid>();
        facebookBt = loginTypeList.transform.Find("facebookBt").GetComponent<UIButton>();
        googleBt = loginTypeList.transform.Find("googleBt").GetComponent<UIButton>();
        gameCenterBt = loginTypeList.transform.Find("gameCenterBt").GetComponent<UIButton>();

        enterGameBox = transform.Find("enterGameBox").gameObject;
        serverNameLab = enterGameBox.transform.Find("serverNameLab").GetComponent<UILabel>();
        serverStateImg = enterGameBox.transform.Find("serverStateImg").GetComponent<UISprite>();
        headImg = enterGameBox.transform.Find("headImg").GetComponent<UISprite>();
        lvLab = headImg.transform.Find("lvLab").GetComponent<UILabel>();
        enterGameBt = enterGameBox.transform.Find("enterGameBt").GetComponent<UIButton>();
        changeServerBt = enterGameBox.transform.Find("changeServerBt").GetComponent<UIButton>();
        chooseServerBox = transform.Find("chooseServerBox").gameObject;
        // A slash-separated path walks several levels of children in one Find call.
        serverList = chooseServerBox.transform.Find("serverListBox/serverListGridBox/serverList").GetComponent<UIGrid>();

        noteBox = transform.Find("noteBox").GetComponent<UIPanel>();
        // noteInfo sits under noteBox, but noteBt is a direct child of this window, so it stays
        // reachable while noteBox is hidden.
        noteInfo = noteBox.transform.Find("noteCutBox/noteInfo").GetComponent<UILabel>();
        noteBt = transform.Find("noteBt").GetComponent<UIButton>();
        agreementBox = transform.Find("agreementBox").gameObject;
        chooseBox = agreementBox.transform.Find("chooseBox").gameObject;
        serviceBox = agreementBox.transform.Find("serviceBox").gameObject;
        privacyBox = agreementBox.transform.Find("privacyBox").gameObject;
        verNum = transform.Find("verNum").GetComponent<UILabel>();
    }

    void Start()
    {
        // Closing the login panel returns to the single login button shown by showSdkLoginBt.
        UIEventListener.Get(loginBox.transform.Find("closeBt").gameObject).onClick = showSdkLoginBt;
        UIEventListener.Get(loginBt.gameObject).onClick = onLogin;
        // The quick-login button on the phone panel starts the visitor flow: it reuses a saved
        // visitor account or registers a new random one.
        UIEventListener.Get(inputNumBox.transform.Find("quickLoginBt").gameObject).onClick = randomAccAndPwd;
        UIEventListener.Get(inputNumBox.transform.Find("accountLoginBt").gameObject).onClick = showInputAccountBox;

        UIEventListener.Get(phoneLoginBt.gameObject).onClick = doPhoneLogin;
        UIEventListener.Get(codeNumInput.transform.Find("backBt").gameObject).onClick = backPhoneInput;
        UIEventListener.Get(getConfirmNumBt.gameObject).onClick = sendGetPhoneCode;

        UIEventListener.Get(inputAccountBox.transform.Find("numLoginBt").gameObject).onClick = showPhoneAcountBox;
        UIEventListener.Get(inputAccountBox.transform.Find("registeredBt").gameObject).onClick = showRegisteredBox;
        UIEventListener.Get(registeredBox.transform.Find("registeredBt").gameObject).onClick = doRegister;
        UIEventListener.Get(registeredBox.transform.Find("backBt").gameObject).onClick = hideRegisteredBox;

        // Only gameCenterBt gets a handler here. loadingNote later shows it only on the iPhone
        // player.
        UIEventListener.Get(gameCenterBt.gameObject).onClick = gameCenterReg;

        UIEventListener.Get(sdkLoginBt.gameObject).onClick = showLoginBox;
        UIEventListener.Get(changeServerBt.gameObject).onClick = showServerList;
        UIEventListener.Get(chooseServerBox.transform.Find("closePanel/closeBt").gameObject).onClick = hideChooseServerBox;
        UIEventListener.Get(enterGameBt.gameObject).onClick = doEnterGame;

        UIEventListener.Get(noteBox.transform.Find("clickBox").gameObject).onClick = hideNoteBox;
        UIEventListener.Get(noteBox.transform.Find("confirmBt").gameObject).onClick = hideNoteBox;
        UIEventListener.Get(noteBt.gameObject).onClick = showNote;
        UIEventListener.Get(enterGameBox.transform.Find("backLoginBt").gameObject).onClick = backLogigBox;

        // Closing or cancelling the agreement quits the game. Only confirmBt dismisses it, through
        // hideAgreementBox.
        UIEventListener.Get(chooseBox.transform.Find("closeBt").gameObject).onClick = IncClass.exitGame;
        UIEventListener.Get(chooseBox.transform.Find("cancelBt").gameObject).onClick = IncClass.exitGame;
        UIEventListener.Get(chooseBox.transform.Find("confirmBt").gameObject).onClick = hideAgreementBox;
        UIEventListener.Get(chooseBox.transform.Find("serviceBt").gameObject).onClick = showServiceBox;
        UIEventListener.Get(chooseBox.transform.Find("privacyBt").gameObject).onClick = showPrivacyBox;
        // The service and privacy sub-panels close through IncClass.closeMiniWin rather than a
        // local handler.
        UIEventListener.Get(serviceBox.transform.Find("confirmBt").gameObject).onClick = IncClass.closeMiniWin;
        UIEventListener.Get(privacyBox.transform.Find("confirmBt").gameObject).onClick = IncClass.closeMiniWin;

        // Server chooser, notice and server-entry panels start hidden. enterGameBox appears only
        // after a login reply with code 1.
        chooseServerBox.gameObject.SetActive(false);
        noteBox.gameObject.SetActive(false);
        enterGameBox.gameObject.SetActive(false);

        // Pre-fills the last phone number that a login reply confirmed (see the tel handling in
        // loginGetServerList).
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("PrePhoneNum")))
        {
            phoneNumInput.value = PlayerPrefs.GetString("PrePhoneNum");
        }
        // Starts the phone panel in the number-entry state, the same state that backPhoneInput
        // restores.
        phoneLoginBt.transform.Find("lab").GetComponent<UILabel>().text = IncClass.Inter(1630);
        getConfirmNumBt.gameObject.SetActive(false);
        codeNumInput.gameObject.SetActive(false);
        phoneNumInput.gameObject.SetActive(true);

        accountBox.gameObject.SetActive(false);
        registeredBox.gameObject.SetActive(false);
        loginBox.gameObject.SetActive(false);
        // The agreement shows until hideAgreementBox stores IsNoTipAgreement as 1.
        agreementBox.gameObject.SetActive(PlayerPrefs.GetInt("IsNoTipAgreement") == 0);

        // StartCoroutine runs the iterator synchronously up to its first yield, so this catch only
        // swallows exceptions thrown before that point. Failures after a yield are handled, or
        // not, inside each coroutine.
        try
        {
            StartCoroutine(getHelpUrl());
        }
        catch
        {

        }
        try
        {
            StartCoroutine(loadBg());
        }
        catch
        {

        }
        try
        {
            StartCoroutine(loadLogo());
        }
        catch
        {

        }
        try
        {
            StartCoroutine(getUpdateDownloadUrl());
        }
        catch
        {

        }
        try
        {
            StartCoroutine(getProductList());
        }
        catch
        {

        }
        try
        {
            StartCoroutine(loadingNote());
        }
        catch
        {

        }
        // Kept hidden until loadingNote finishes. loadingNote then either auto-logs in or shows
        // this button.
        sdkLoginBt.gameObject.SetActive(false);

        // Resets per-session flags, so a Game Center login from an earlier visit does not carry
        // over.
        Common.isUseSocialAccount = false;
        Common.redTipList = new List<RedTip>();
        // If a Battle object still exists when this window starts, it is destroyed.
        if (Battle.Instance)
        {
            Destroy(Battle.Instance.gameObject);
        }

        // Pre-creates 12 server rows. getServerAreaList reuses these by index and adds rows only
        // when there are more than 12 servers.
        GameObject itemPrefab = LoadRes.loadRes("ItemLoginWinServerList");
        for (int i = 0; i < 12; i++)
        {
            NGUITools.AddChild(serverList.gameObject, itemPrefab).AddComponent<ItemLoginWinServerList>();
        }
    }
    /// <summary>
    /// Loads the background image from Data.getFilePath through WWW, sizes the widget to the
    /// texture's pixel size and clamps wrapping so edges do not bleed.
    /// </summary>
    IEnumerator loadBg()
    {
        string __filepath = Data.getFilePath("loginBg.jpg");
        WWW __getData = new WWW(__filepath);
        yield return __getData;
        Texture2D __texture = __getData.texture;
        bg.mainTexture = __texture;
        bg.width = bg.mainTexture.width;
        bg.height = bg.mainTexture.height;
        __texture.wrapMode = TextureWrapMode.Clamp;
        // The loading window is closed only after the background texture is in place, so the
        // screen is never shown without its background.
        if (LoadingWin.Instance && LoadingWin.Instance.isActiveAndEnabled)
        {
            LoadingWin.Instance.readyCloseWin();
        }
    }
    /// <summary>
    /// Same pattern as loadBg, for the logo, without touching the loading window.
    /// </summary>
    IEnumerator loadLogo()
    {
        string __filepath = Data.getFilePath("logo.png");
        WWW __getData = new WWW(__filepath);
        yield return __getData;
        Texture2D __texture = __getData.texture;
        logo.mainTexture = __texture;
        logo.width = logo.mainTexture.width;
        logo.height = logo.mainTexture.height;
        __texture.wrapMode = TextureWrapMode.Clamp;
    }
    /// <summary>
    /// Storing the flag in PlayerPrefs keeps Start from showing the agreement again on later
    /// launches.
    /// </summary>
    void hideAgreementBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        agreementBox.gameObject.SetActive(false);
        PlayerPrefs.SetInt("IsNoTipAgreement", 1);
    }
    void showPrivacyBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        privacyBox.gameObject.SetActive(true);
    }
    void showServiceBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        serviceBox.gameObject.SetActive(true);
    }
    /// <summary>
    /// Switches to the account/password panel and pre-fills it from MyRegAccount.
    /// loginGetServerList writes that entry for registered accounts that have no 11-character tel.
    /// </summary>
    void showInputAccountBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        inputNumBox.gameObject.SetActive(false);
        inputAccountBox.gameObject.SetActive(true);
        globalAccountBox.gameObject.SetActive(false);
        registeredBox.gameObject.SetActive(false);
        string __myRegAccount = PlayerPrefs.GetString("MyRegAccount");
        try
        {
            if (!string.IsNullOrEmpty(__myRegAccount))
            {
                // The entry is stored as "account|password". For example, "player1|pw1234" yields
                // "player1" and "pw1234". A value without '|' throws on index 1, the catch ignores
                // it and the fields keep their previous text.
                string __acc = __myRegAccount.Split('|')[0];
                string __psw = __myRegAccount.Split('|')[1];
                if (!string.IsNullOrEmpty(__acc) && !string.IsNullOrEmpty(__psw))
                {
                    inputid.value = __acc;
                    inputpw.value = __psw;
                }
            }
        }
        catch
        {

        }
    }
    /// <summary>
    /// Brings back the phone panel in whichever state the code flow is in. If a code was requested,
    /// the code input and resend button show with label 1631. Otherwise the number input shows with
    /// label 1630.
    /// </summary>
    void showPhoneAcountBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        inputNumBox.gameObject.SetActive(true);
        inputAccountBox.gameObject.SetActive(false);
        globalAccountBox.gameObject.SetActive(false);
        registeredBox.gameObject.SetActive(false);

        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("PrePhoneNum")))
        {
            phoneNumInput.value = PlayerPrefs.GetString("PrePhoneNum");
        }
        phoneLoginBt.transform.Find("lab").GetComponent<UILabel>().text = _isSendPhoneCodeYet ? IncClass.Inter(1631) : IncClass.Inter(1630);
        getConfirmNumBt.gameObject.SetActive(_isSendPhoneCodeYet);
        codeNumInput.gameObject.SetActive(_isSendPhoneCodeYet);
        phoneNumInput.gameObject.SetActive(!_isSendPhoneCodeYet);
    }
    /// <summary>
    /// Returns to number entry and clears _isSendPhoneCodeYet, so showPhoneAcountBox also opens in
    /// this state later.
    /// </summary>
    void backPhoneInput(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        _isSendPhoneCodeYet = false;
        phoneLoginBt.transform.Find("lab").GetComponent<UILabel>().text = IncClass.Inter(1630);
        getConfirmNumBt.gameObject.SetActive(false);
        codeNumInput.gameObject.SetActive(false);
        phoneNumInput.gameObject.SetActive(true);
    }
    void showRegisteredBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        inputNumBox.gameObject.SetActive(false);
        inputAccountBox.gameObject.SetActive(false);
        globalAccountBox.gameObject.SetActive(false);
        registeredBox.gameObject.SetActive(true);
    }
    /// <summary>
    /// Leaving registration goes back to the account/password panel, not the phone panel.
    /// </summary>
    void hideRegisteredBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        inputNumBox.gameObject.SetActive(false);
        inputAccountBox.gameObject.SetActive(true);
        globalAccountBox.gameObject.SetActive(false);
        registeredBox.gameObject.SetActive(false);
    }
    /// <summary>
    /// For PlatCode 2000 and above, logout is handed to SDKInit.loginOut. For lower codes, the
    /// saved credentials are cleared so showLoginBox and loadingNote do not log straight back in.
    /// </summary>
    void backLogigBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        enterGameBox.gameObject.SetActive(false);
        if (Common.PlatCode >= 2000)
        {
            SDKInit.loginOut();
        }
        else
        {
            backLoginInput(true);
        }
    }
    /// <summary>
    /// Public so code outside this class can return to the login button. With __isClear true it
    /// erases PreAccount and PrePassword, which both auto-login checks depend on.
    /// </summary>
    public void backLoginInput(bool __isClear)
    {
        enterGameBox.gameObject.SetActive(false);
        sdkLoginBt.gameObject.SetActive(true);
        if (__isClear)
        {
            PlayerPrefs.SetString("PreAccount", string.Empty);
            PlayerPrefs.SetString("PrePassword", string.Empty);
        }
    }
    void showSdkLoginBt(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        loginBox.gameObject.SetActive(false);
        sdkLoginBt.gameObject.SetActive(true);
    }
    /// <summary>
    /// For PlatCode below 2000, saved credentials log in at once, and without them the phone panel
    /// opens. For PlatCode 2000 and above, SDKInit.login is called. SDKLogin is the public entry
    /// that accepts an account string from outside.
    /// </summary>
    void showLoginBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (Common.PlatCode < 2000)
        {
            string __account = PlayerPrefs.GetString("PreAccount");
            string __password = PlayerPrefs.GetString("PrePassword");
            if (!string.IsNullOrEmpty(__account) && !string.IsNullOrEmpty(__password))
            {
                accountStr = __account;
                passwordStr = __password;
                onLogin(null);
            }
            else
            {
                loginBox.gameObject.SetActive(true);
                accountBox.gameObject.SetActive(true);
                inputNumBox.gameObject.SetActive(true);
                inputAccountBox.gameObject.SetActive(false);
                registeredBox.gameObject.SetActive(false);
            }
        }
        else
        {
            SDKInit.login();
        }
        // The button is hidden on every route. The failure branches of loginGetServerList and
        // SDKLogin show it again.
        sdkLoginBt.gameObject.SetActive(false);
    }
    void showNote(GameObject go)
    {
        noteBox.gameObject.SetActive(true);
    }
    /// <summary>
    /// Formats Common.GetAppstoreIdUrl with AppKeyId and stores the reply's "info" value in
    /// Common.UpdateDownloadUrl. Any parse or lookup failure is swallowed, so the previous value
    /// stays.
    /// </summary>
    IEnumerator getUpdateDownloadUrl()
    {
        WWW __getData = new WWW(string.Format(Common.GetAppstoreIdUrl, Common.AppKeyId));
        yield return __getData;

        try
        {
            JsonData __json = JsonMapper.ToObject(__getData.text);
            if (__json["info"] != null)
            {
                Common.UpdateDownloadUrl = __json["info"].ToString();
            }
        }
        catch
        {

        }
    }
    /// <summary>
    /// Fills the version label and reads contact info and pay type from the help endpoint.
    /// </summary>
    IEnumerator getHelpUrl()
    {
        WWW __getData = new WWW(string.Format(Common.GetHelpUrl, Common.AppKeyId));
        yield return __getData;
        try
        {
            // Common.Ver must have at least three dot-separated parts, or indexing throws and the
            // catch reports it, leaving the label unset.
            string[] __strArr = Common.Ver.Split('.');
            string __1, __2, __3;
            __1 = __strArr[0];
            __2 = __strArr[1];
            __3 = __strArr[2];
            // The label uses major.minor from the app version plus the downloaded config number.
            // For example, Ver "1.4.7" with UploadVer 12 shows "App:1.4.12".
            verNum.text = ("App:" + __1 + "." + __2 + "." + PlayerPrefs.GetInt("UploadVer", 0));
            // The label is set even when the request failed. Only the JSON fields depend on
            // success.
            if (string.IsNullOrEmpty(__getData.error))
            {
                JsonData __json = JsonMapper.ToObject(__getData.text);
                if (__json["contact_info"] != null)
                {
                    Common.helpStr = __json["contact_info"].ToString();
                }
                if (__json["pay_type"] != null)
                {
                    // A non-numeric pay_type throws and is reported, leaving Common.payType
                    // unchanged.
                    Common.payType = int.Parse(__json["pay_type"].ToString());
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log(e.StackTrace);
            BuglyAgent.ReportException(e, "getHelpUrl");
        }
    }
    /// <summary>
    /// Rebuilds Common.productIdList from a JSON array. The list is cleared first, so a failure
    /// part-way leaves it empty or partial.
    /// </summary>
    IEnumerator getProductList()
    {
        WWW __getData = new WWW(string.Format(Common.GetProductListUrl, Common.AppKeyId));
        yield return __getData;
        try
        {
            Common.productIdList.Clear();
            JsonData __json = JsonMapper.ToObject(__getData.text);
            if (__json != null)
            {
                List<string> __idList = new List<string>();
                // Copies the array's elements into a list. If the reply is not an array, the
                // enumeration or a later index throws into the outer catch.
                List<JsonData> __list = (from JsonData __item in __json select __item).ToList();
                for (int index = 0; index < __list.Count; index++)
                {
                    ProductVo __vo = new ProductVo();
                    // pay_game_id is required. A missing or non-numeric value aborts the whole
                    // rebuild and shows the retry prompt.
                    __vo.payGameId = int.Parse(__list[index]["pay_game_id"].ToString());
                    // product_id and goods_name are optional. When either is missing, its inner
                    // catch keeps AppKeyId as the value.
                    __vo.productId = Common.AppKeyId;
                    __vo.productName = Common.AppKeyId;
                    try
                    {
                        __vo.productId = __list[index]["product_id"].ToString();
                    }
                    catch
                    {
                    }
                    try
                    {
                        __vo.productName = __list[index]["goods_name"].ToString();
                    }
                    catch
                    {

                    }
                    Common.productIdList.Add(__vo);
                }
            }
        }
        catch
        {
            // Offers a retry through reLoadProductList, which restarts this coroutine.
            IncClass.confirmWin(IncClass.Inter(478), reLoadProductList);
        }
    }
    /// <summary>
    /// Callback matching the confirmWin signature. The argument is ignored.
    /// </summary>
    void reLoadProductList(object obj)
    {
        StartCoroutine(getProductList());
    }
    /// <summary>
    /// Shows the notice, then decides between auto-login and the manual login button. The wait
    /// window covers both steps.
    /// </summary>
    IEnumerator loadingNote()
    {
        IncClass.showWaitWin();
        // The notice URL takes AppKeyId and ChanelId in that order.
        string __form = string.Format(Common.NoteUrl, Common.AppKeyId, Common.ChanelId);
        WWW __getData = new WWW(__form);
        yield return __getData;
        // Holds for one extra second after the download before the notice is processed.
        yield return new WaitForSeconds(1f);
        try
        {
            JsonData __json = JsonMapper.ToObject(__getData.text);
            // On a network error, both buttons of the prompt restart this coroutine. The login
            // decision below still runs for this pass.
            if (__getData.error != null && __getData.error != string.Empty)
            {
                Debug.Log(__getData.error);
                IncClass.confirmWin(IncClass.Inter(478), reLoadingNote, reLoadingNote, null);
            }
            else
            {
                if (__json["info"] != null)
                {
                    noteBox.gameObject.SetActive(true);
                    // Every match is replaced by a real line break. The pattern matches a literal
                    // backslash followed by n, so the two characters in "Line1\nLine2" become a
                    // newline.
                    MatchEvaluator __evaluatorNameNN = m => "\n";
                    string __str = Regex.Replace(__json["info"].ToString(), @"\\n", __evaluatorNameNN);
                    noteInfo.text = __str;
                }
            }
        }
        catch
        {
            // ignored
        }
        // This runs after the notice step whether it succeeded, failed or threw.
        string __account = PlayerPrefs.GetString("PreAccount");
        string __password = PlayerPrefs.GetString("PrePassword");
        // Auto-login only happens for PlatCode below 2000 when both the saved account and the
        // saved password are non-empty.
        if (Common.PlatCode < 2000 && !string.IsNullOrEmpty(__account) && !string.IsNullOrEmpty(__password))
        {
            accountStr = __account;
            passwordStr = __password;
            onLogin(null);
        }
        else
        {
            sdkLoginBt.gameObject.SetActive(true);
            // The Game Center button is offered only on the iPhone player.
            gameCenterBt.gameObject.SetActive(Application.platform == RuntimePlatform.IPhonePlayer);
        }
        IncClass.hideWaitWin();
    }
    /// <summary>
    /// Callback for the notice retry prompt. The argument is ignored.
    /// </summary>
    void reLoadingNote(object obj)
    {
        StartCoroutine(loadingNote());
    }
    /// <summary>
    /// Rebuilds the rows from _allServerVos and _allUserVos. These are only filled by a login reply
    /// with code 1, and the change-server button sits on enterGameBox, which appears only after
    /// that.
    /// </summary>
    void showServerList(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        enterGameBox.gameObject.SetActive(false);
        chooseServerBox.gameObject.SetActive(true);

        getServerAreaList();
    }
    /// <summary>
    /// Public. A null go plays no click sound, so code can close the chooser silently. The entry
    /// panel always comes back.
    /// </summary>
    public void hideChooseServerBox(GameObject go)
    {
        if (go)
        {
            SoundAction.PlayUISound("buttonAll");
        }
        enterGameBox.gameObject.SetActive(true);
        chooseServerBox.gameObject.SetActive(false);
    }
    void hideNoteBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        noteBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// Without a cached Game Center id, the wait window opens and GameCenterManager starts its
    /// login. With a cached id, the id is put into Common.socialUserId and gameCenterCallBack runs
    /// at once.
    /// </summary>
    void gameCenterReg(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (PlayerPrefs.GetString("GameCenterAccount", string.Empty) == string.Empty)
        {
            IncClass.showWaitWin();
            GameCenterManager.GetInstance().login();
        }
        else
        {
            Common.socialUserId = PlayerPrefs.GetString("GameCenterAccount");
            gameCenterCallBack();
        }
    }
    
    /// <summary>
    /// The social id serves as both account and password. It is cached under GameCenterAccount so
    /// later presses of the button skip the Game Center login.
    /// </summary>
    public void gameCenterCallBack()
    {
        Common.isUseSocialAccount = true;
        accountStr = Common.socialUserId;
        passwordStr = Common.socialUserId;
        PlayerPrefs.SetString("GameCenterAccount", Common.socialUserId);
        onLogin(null);
    }

    #region windows_login_start
    /// <summary>
    /// A non-null go means a click on the login button, so the account and password are read from
    /// the inputs. An empty account stops here, while an empty password is allowed. A null go means
    /// the caller has already set accountStr and passwordStr.
    /// </summary>
    void onLogin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (go != null)
        {
            if (inputid.value == string.Empty)
            {
                IncClass.tipWin(IncClass.Inter(465));
                return;
            }
            accountStr = inputid.value;
            passwordStr = inputpw.value;
        }
        loginBox.gameObject.SetActive(false);
        IncClass.showWaitWin();
        // loginGetServerList hides the wait window once the request finishes.
        StartCoroutine(loginGetServerList());
    }
    /// <summary>
    /// Retry callback for a failed login request. It reuses the current accountStr and passwordStr.
    /// </summary>
    void reLoadLogin(object __obj)
    {
        onLogin(null);
    }
    /// <summary>
    /// Cancel callback. It shows the login button again so the user can start over.
    /// </summary>
    void backLogin(object __obj)
    {
        sdkLoginBt.gameObject.SetActive(true);
    }
    /// <summary>
    /// Requests login plus the server and character lists, then branches on the reply's "code": 1
    /// succeeds, 10 asks to download an update, 11 shows the server's own message, and anything
    /// else clears the saved credentials. Network errors offer a retry. Exceptions show "Server
    /// list error".
    /// </summary>
    IEnumerator loginGetServerList()
    {
        // For PlatCode 1888 or 1111, the literal prefix "CQ%23" is added to the account sent. The
        // saved account stays unprefixed.
        string __accountStr = (Common.PlatCode == 1888 || Common.PlatCode == 1111) ? "CQ%23" + accountStr : accountStr;
        // Common.LoginUrl placeholders {0}..{6} must follow this order: account, password,
        // PlatCode, Ver, AppKeyId, ChanelId, pushClientId.
        string __form = string.Format(Common.LoginUrl, __accountStr, passwordStr, Common.PlatCode, Common.Ver, Common.AppKeyId, Common.ChanelId, Common.pushClientId);
        WWW __getData = new WWW(__form);
        yield return __getData;
        IncClass.hideWaitWin();
        try
        {
            if (__getData.error != null && __getData.error != string.Empty)
            {
                Debug.Log(__getData.error);
                BuglyAgent.ReportException("loginGetServerList", __getData.error, __getData.ToString());
                IncClass.confirmWin(IncClass.Inter(478), reLoadLogin, backLogin, null);
            }
            else
            {
                JsonData __json = JsonMapper.ToObject(__getData.text);
                // A missing or non-numeric "code" throws into the outer catch.
                int __code = int.Parse(__json["code"].ToString());
                if (__code == 1)
                {
                    // Saved here so showLoginBox and loadingNote can log in automatically next
                    // time.
                    PlayerPrefs.SetString("PreAccount", accountStr);
                    PlayerPrefs.SetString("PrePassword", passwordStr);
                    Common.isAcccount = (__json["is_user"].ToString() == "1");
                    string __tel = __json["tel"].ToString();
                    // Only one saved slot is written per login. A tel of exactly 11 characters
                    // goes to PhoneRegAccount_<PlatCode>_<tel>, read by doPhoneLogin and
                    // sendGetPhoneCode. Otherwise a registered account goes to MyRegAccount, read
                    // by showInputAccountBox. A visitor goes to VisitorAccount_<PlatCode>, read by
                    // randomAccAndPwd. All three use the "account|password" format.
                    if (!string.IsNullOrEmpty(__tel) && __tel.Length == 11)
                    {
                        _isSendPhoneCodeYet = false;
                        PlayerPrefs.SetString("PrePhoneNum", __tel);
                        PlayerPrefs.SetString("PhoneRegAccount_" + Common.PlatCode + "_" + __tel, accountStr + "|" + passwordStr);
                    }
                    else if (Common.isAcccount)
                    {
                        PlayerPrefs.SetString("MyRegAccount", accountStr + "|" + passwordStr);
                    }
                    else
                    {
                        PlayerPrefs.SetString("VisitorAccount_" + Common.PlatCode, accountStr + "|" + passwordStr);
                    }
                    // openId, password and CPSCode are the values that doEnterGame later sends in
                    // send_login.
                    Common.openId = __json["open_id"].ToString();
                    Common.password = passwordStr;
                    Common.CPSCode = int.Parse(__json["plat"].ToString());
                    Common.loginResult = __json["result"].ToString();
                    // Analytics setup failures are ignored so they cannot block login.
                    try
                    {
                        TalkingDataGA.OnStart(Common.TalkingDataAppKeyId, Common.CPSCode.ToString());

                        TrackingIO.Instance.init(Common.ReyunAppKey, Common.CPSCode.ToString());
                    }
                    catch
                    {

                    }
                    // The raw arrays are kept for rebuilding the server chooser. ServerVo copies
                    // feed the default-server choice. Any server entry missing a field aborts into
                    // the outer catch.
                    _allServerVos = __json["service_list"];
                    Common.allServerVos = new List<ServerVo>();
                    for (int __index = 0; __index < _allServerVos.Count; __index++)
                    {
                        JsonData __item = _allServerVos[__index];
                        ServerVo __vo = new ServerVo();
                        __vo.serverId = int.Parse(__item["service_id"].ToString());
                        __vo.serverName = __item["name"].ToString();
                        __vo.serverIp = __item["ip"].ToString();
                        __vo.serverPort = int.Parse(__item["service_port"].ToString());
                        __vo.state = int.Parse(__item["state"].ToString());
                        __vo.serverVer = __item["v"].ToString();
                        Common.allServerVos.Add(__vo);
                    }
                    _allUserVos = __json["user_list"];

                    // The entry panel shows before a default server is chosen.
                    enterGameBox.gameObject.SetActive(true);
                    // A positive service_id is the server last played. If it is missing from
                    // service_list, nothing is selected and the Common.server* values keep
                    // whatever they held before.
                    Common.preServerId = int.Parse(__json["service_id"].ToString());
                    if (Common.preServerId > 0)
                    {
                        ServerVo __serverVo = Common.allServerVos.Find(n => n.serverId == Common.preServerId);
                        if (__serverVo != null)
                        {
                            Common.serverName = __serverVo.serverName;
                            Common.serverIp = __serverVo.serverIp;
                            Common.serverId = __serverVo.serverId;
                            Common.serverPort = __serverVo.serverPort;
                            Common.serverVerStr = __serverVo.serverVer;
                            Common.serverState = __serverVo.state;
                            serverNameLab.text = Common.serverName;
                            // Server state maps to sprites: 0 gives "state0", 4 gives "state2",
                            // and any other value gives "state1".
                            if (__serverVo.state == 0)
                            {
                                serverStateImg.spriteName = "state0";
                            }
                            else if (__serverVo.state == 4) 
                            {
                                serverStateImg.spriteName = "state2";
                            }
                            else
                            {
                                serverStateImg.spriteName = "state1";
                            }
                            // State 4 is the only state that disables the enter button.
                            if (Common.serverState == 4) 
                            {
                                enterGameBt.isEnabled = false;
                            }
                            else 
                            {
                                enterGameBt.isEnabled = true;
                            }

                            // The head portrait shows only if a character on this server has a
                            // level above 0. When several entries match, the first one wins.
                            headImg.gameObject.SetActive(false);

                            for (int index = 0; index < _allUserVos.Count; index++)
                            {
                                JsonData __userItem = _allUserVos[index];
                                string __userName = __userItem["name"] == null ? string.Empty : __userItem["name"].ToString();
                                string __userHeadPic = __userItem["head_pic"] == null ? string.Empty : __userItem["head_pic"].ToString();
                                int __lv = int.Parse(__userItem["lv"] == null ? "0" : __userItem["lv"].ToString());
                                int __serverId = int.Parse(__userItem["server_id"] == null ? "0" : __userItem["server_id"].ToString());
                                if (__serverId == Common.serverId)
                                {
                                    headImg.gameObject.SetActive(__lv > 0);
                                    headImg.spriteName = __userHeadPic;
                                    lvLab.text = "Lv." + __lv;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        ServerVo __serverVo;
                        // With no previous server, the first server with state 0 is chosen, and if
                        // none has state 0, the last server. States [2,0,0] pick the second entry.
                        // States [2,4] pick the last one, which then shows "state2" and disables
                        // entry.
                        __serverVo = Common.allServerVos.Find(n => n.state == 0);
                        if (__serverVo == null && Common.allServerVos.Count > 0)
                        {
                            __serverVo = Common.allServerVos[Common.allServerVos.Count - 1];
                        }
                        if (__serverVo != null)
                        {
                            Common.serverName = __serverVo.serverName;
                            Common.serverIp = __serverVo.serverIp;
                            Common.serverId = __serverVo.serverId;
                            Common.serverPort = __serverVo.serverPort;
                            Common.serverVerStr = __serverVo.serverVer;
                            Common.serverState = __serverVo.state;
                            serverNameLab.text = Common.serverName;
                            if (__serverVo.state == 0)
                            {
                                serverStateImg.spriteName = "state0";
                            }
                            else if (__serverVo.state == 4)
                            {
                                serverStateImg.spriteName = "state2";
                            }
                            else
                            {
                                serverStateImg.spriteName = "state1";
                            }
                            if (Common.serverState == 4)
                            {
                                enterGameBt.isEnabled = false;
                            }
                            else
                            {
                                enterGameBt.isEnabled = true;
                            }

                            headImg.gameObject.SetActive(false);
                            for (int index = 0; index < _allUserVos.Count; index++)
                            {
                                JsonData __userItem = _allUserVos[index];
                                string __userName = __userItem["name"] == null ? string.Empty : __userItem["name"].ToString();
                                string __userHeadPic = __userItem["head_pic"] == null ? string.Empty : __userItem["head_pic"].ToString();
                                int __lv = int.Parse(__userItem["lv"] == null ? "0" : __userItem["lv"].ToString());
                                int __serverId = int.Parse(__userItem["server_id"] == null ? "0" : __userItem["server_id"].ToString());
                                if (__serverId == Common.serverId)
                                {
                                    headImg.gameObject.SetActive(__lv > 0);
                                    headImg.spriteName = __userHeadPic;
                                    lvLab.text = "Lv." + __lv;
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (__code == 10)
                {

                    // Codes 10 and 11 bring the login button back. Code 10's prompt runs
                    // IncClass.gotoDownload on either button.
                    sdkLoginBt.gameObject.SetActive(true);
                    IncClass.confirmWin(IncClass.Inter(613), IncClass.gotoDownload, IncClass.gotoDownload, null);
                }
                else if (__code == 11)
                {
                    sdkLoginBt.gameObject.SetActive(true);
                    // Code 11 shows the reply's own "info" text. Either button returns to the
                    // login button.
                    IncClass.confirmWin(__json["info"].ToString(), backLogin, backLogin, null);
                }
                else
                {
                    sdkLoginBt.gameObject.SetActive(true);
                    // For any other code, the saved credentials are cleared so auto-login does not
                    // retry the same pair.
                    PlayerPrefs.SetString("PreAccount", string.Empty);
                    PlayerPrefs.SetString("PrePassword", string.Empty);
                    IncClass.tipTextWin(334);
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log(e.StackTrace);
            BuglyAgent.ReportException(e, "getServerList");
            // On any exception, the chooser is closed and the login button shown, so the user can
            // retry.
            chooseServerBox.gameObject.SetActive(false);
            sdkLoginBt.gameObject.SetActive(true);
            IncClass.tipTextWin("Server list error");
        }
    }
    /// <summary>
    /// Raw JSON arrays from the last login reply with code 1. They are null until then.
    /// getServerAreaList, getServerList and getMyServerList all read them.
    /// </summary>
    JsonData _allServerVos;
    JsonData _allUserVos;
    /// <summary>
    /// Click handler. It checks whether downloaded config is behind the newest patch that the
    /// chosen server lists for this app's major.minor. If so, it starts loadDataConfig and returns
    /// without connecting. Otherwise it connects.
    /// </summary>
    void doEnterGame(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (Common.serverIp == string.Empty)
        {
            IncClass.tipTextWin(652);
            return;
        }
        string[] __strArr = Common.Ver.Split('.');
        string __1, __2, __3;
        __1 = __strArr[0];
        __2 = __strArr[1];
        __3 = __strArr[2];
        // The config check runs only when Common.IsLoadLocalConfigVer is 0.
        if (Common.IsLoadLocalConfigVer == 0)
        {
            // serverVerStr is a comma-separated list of "major.minor.patch" entries, and each
            // entry must have three parts. The highest patch among entries with the same major and
            // minor as the app wins, starting from the app's own patch. For Ver "1.4.3" and
            // "1.4.5,1.3.9,1.4.7", 1.3.9 is skipped and the result is 7.
            string[] __serverVerArr = Common.serverVerStr.Split(',');
            int __uploadVer = int.Parse(__3);
            for (int index = 0; index < __serverVerArr.Length; index++)
            {
                string[] __serverArr = __serverVerArr[index].ToString().Split('.');
                string __1_1, __2_2, __3_3;
                __1_1 = __serverArr[0];
                __2_2 = __serverArr[1];
                __3_3 = __serverArr[2];
                if (__1 == __1_1 && __2 == __2_2 && int.Parse(__3_3) > __uploadVer)
                {
                    __uploadVer = int.Parse(__3_3);
                }
            }

            // With the example above, a stored UploadVer of 5 is below 7, so config downloads
            // first.
            if (PlayerPrefs.GetInt("UploadVer", 0) < __uploadVer)
            {
                StartCoroutine(loadDataConfig());
                IncClass.showWaitWin();
                WaitWin.Instance.readyUpdata();
                return;
            }
        }
        verNum.text = "App:" + __1 + "." + __2 + "." + PlayerPrefs.GetInt("UploadVer", 0);
        doEnterGame();
    }
    /// <summary>
    /// Public connect step. Any existing socket is closed first, so only one connection is open at
    /// a time.
    /// </summary>
    public void doEnterGame()
    {
        if (Common.serverIp == string.Empty)
        {
            IncClass.tipTextWin(652);
            return;
        }
        IncClass.showWaitWin();
        if (Common.socketVo != null)
        {
            Common.socketVo.socket.Close();
            Common.socketVo = null;
        }

        // Constructing Net is what opens the connection. Success is judged only by Common.socketVo
        // being non-null afterwards.
        new Net();
        if (Common.socketVo == null)
        {
            IncClass.hideWaitWin();
            IncClass.tipWin(IncClass.Inter(483));
            return;
        }
        send_login __send = new send_login();
        __send.open_id = Common.openId;
        __send.pwd = Common.password;
        __send.server_id = Common.serverId;
        __send.plat = Common.CPSCode;
        __send.push_id = Common.pushClientId;
        // Message 10000 carries openId, password, serverId, CPSCode and pushClientId from the
        // login reply. Its reply is routed through requestData to enterGame.
        Net.send(10000, __send);
    }

    /// <summary>
    /// Public receive handler. Net.recv decodes the payload by its head id. Only 10000 is handled
    /// here, and everything else goes to IncClass.getResult. Exceptions are reported under this
    /// object's name.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort __head = e.HeadData;
        object __obj = Net.recv(__head, e._data);
        try
        {
            switch (__head)
            {
                case 10000:
                    enterGame(__obj);
                    break;
                default:
                    IncClass.getResult(__obj);
                    break;
            }
        }
        catch (System.Exception err)
        {
            BuglyAgent.ReportException(err, name);
        }
    }
    /// <summary>
    /// A result of 0 opens the City scene, records first-run data and destroys this window. Any
    /// other result only hides the wait window.
    /// </summary>
    void enterGame(object obj)
    {
        recv_login __recv = (recv_login)obj;
        IncClass.hideWaitWin();
        if (__recv.result == 0)
        {
            Main.Instance.openScene("City");
            // An empty UserId marks the first entry on this device. A level-0 user triggers
            // SDKInit.createSuccess. UserId is stored only on Android and iPhone players, so other
            // platforms repeat this check every time.
            if (string.IsNullOrEmpty(PlayerPrefs.GetString("UserId", string.Empty)))
            {
                if (Common.userVo != null && Common.userVo.user_lv == 0)
                {
                    SDKInit.createSuccess();
                }
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    PlayerPrefs.SetString("UserId", accountStr);
                }
            }

            // Tags crash reports as "name(id)".
            BuglyAgent.SetUserId(Common.userName + "(" + Common.userId + ")");
            // Seeds the per-server, per-user receipt key with the serialized empty dictionary only
            // when it is still empty, so an existing value is never overwritten.
            if (string.IsNullOrEmpty(PlayerPrefs.GetString("PayReceipt_" + Common.serverId + "_" + Common.userId)))
            {
                Dictionary<string, string> __dic = new Dictionary<string, string>();
                JsonData __json = (JsonData)JsonMapper.ToJson(__dic);
                PlayerPrefs.SetString("PayReceipt_" + Common.serverId + "_" + Common.userId, __json.ToString());
            }
            closeWin();
        }
    }
    /// <summary>
    /// Fills the chooser with every server, reusing rows by index.
    /// </summary>
    void getServerAreaList()
    {
        for (int index = 0; index < serverList.transform.childCount; index++)
        {
            ItemLoginWinServerList __areaItem = serverList.transform.GetChild(index).GetComponent<ItemLoginWinServerList>();
            // Gives each existing row an icon name that cycles ServerIcon1..ServerIcon12 by
            // position, so row index 12 gets ServerIcon1 again.
            __areaItem._serverPic = "ServerIcon" + (index % 12 + 1);
            __areaItem.initData();
        }

        for (int index = 0; index < _allServerVos.Count; index++)
        {

            JsonData __item = _allServerVos[index];
            int __id = int.Parse(__item["service_id"].ToString());
            string __name = __item["name"].ToString();
            int __state = int.Parse(__item["state"].ToString());
            string __ip = __item["ip"].ToString();
            int __port = int.Parse(__item["service_port"].ToString());

            ItemLoginWinServerList __areaItem;

            // Rows past the existing ones are created on demand, so any number of servers fits.
            if (index < serverList.transform.childCount)
            {
                __areaItem = serverList.transform.GetChild(index).GetComponent<ItemLoginWinServerList>();
            }
            else
            {
                GameObject itemPrefab = LoadRes.loadRes("ItemLoginWinServerList");
                __areaItem = NGUITools.AddChild(serverList.gameObject, itemPrefab).AddComponent<ItemLoginWinServerList>();
            }

            // Character data goes onto a row only when a character on that server exists. The
            // first matching entry wins.
            for (int i = 0; i < _allUserVos.Count; i++)
            {
                JsonData __userItem = _allUserVos[i];
                string __userName = __userItem["name"] == null ? string.Empty : __userItem["name"].ToString();
                string __userHeadPic = __userItem["head_pic"] == null ? string.Empty : __userItem["head_pic"].ToString();
                int __lv = int.Parse(__userItem["lv"] == null ? "0" : __userItem["lv"].ToString());
                int __serverId = int.Parse(__userItem["server_id"] == null ? "0" : __userItem["server_id"].ToString());
                if (__serverId == __id)
                {
                    __areaItem._userLv = __lv;
                    __areaItem._userHeadPic = __userHeadPic;
                    __areaItem._userName = __userName;
                    break;
                }
            }

            __areaItem._serverId = __id;
            __areaItem._serverName = __name;
            __areaItem._serverState = __state;
            __areaItem._serverIp = __ip;
            __areaItem._serverPort = __port;

            __areaItem.initData();
        }

        // Tells the UIGrid to lay out its children again.
        serverList.repositionNow = true;
    }
    /// <summary>
    /// Public. It shows one page of up to 20 servers without character data. Page __areaId covers
    /// indices (__areaId-1)*20 to (__areaId-1)*20+19, so index 25 falls on page 2. An __areaId of 0
    /// or less matches nothing.
    /// </summary>
    public void getServerList(int __areaId)
    {
        // DestroyImmediate is required for this loop. Destroy is deferred, so childCount would
        // never drop and the loop would not end.
        while (serverList.transform.childCount > 0)
        {
            DestroyImmediate(serverList.transform.GetChild(0).gameObject);
        }

        GameObject itemPrefab = LoadRes.loadRes("ItemLoginWinServerList");
        for (int index = 0; index < _allServerVos.Count; index++)
        {
            if (index / 20 == (__areaId - 1))
            {
                JsonData __item = _allServerVos[index];
                int __id = int.Parse(__item["service_id"].ToString());
                string __name = __item["name"].ToString();
                int __state = int.Parse(__item["state"].ToString());
                string __ip = __item["ip"].ToString();
                int __port = int.Parse(__item["service_port"].ToString());

                ItemLoginWinServerList __serverItem = NGUITools.AddChild(serverList.gameObject, itemPrefab).AddComponent<ItemLoginWinServerList>();
                __serverItem._serverId = __id;
                __serverItem._serverIp = __ip;
                __serverItem._serverName = __name;
                __serverItem._serverPort = __port;
                __serverItem._serverState = __state;
                __serverItem.initData();
            }
        }
        serverList.repositionNow = true;
    }
    /// <summary>
    /// Lists only the servers where this account has a character, one row per server, with the
    /// character's level, portrait and name.
    /// </summary>
    void getMyServerList(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        while (serverList.transform.childCount > 0)
        {
            DestroyImmediate(serverList.transform.GetChild(0).gameObject);
        }

        GameObject itemPrefab = LoadRes.loadRes("ItemLoginWinServerList");

        for (int index = 0; index < _allServerVos.Count; index++)
        {
            JsonData __item = _allServerVos[index];
            int __id = int.Parse(__item["service_id"].ToString());
            string __name = __item["name"].ToString();
            int __state = int.Parse(__item["state"].ToString());
            string __ip = __item["ip"].ToString();
            int __port = int.Parse(__item["service_port"].ToString());
            for (int i = 0; i < _allUserVos.Count; i++)
            {
                JsonData __userItem = _allUserVos[i];
                string __userName = __userItem["name"] == null ? string.Empty : __userItem["name"].ToString();
                string __userHeadPic = __userItem["head_pic"] == null ? string.Empty : __userItem["head_pic"].ToString();
                int __lv = int.Parse(__userItem["lv"] == null ? "0" : __userItem["lv"].ToString());
                int __serverId = int.Parse(__userItem["server_id"] == null ? "0" : __userItem["server_id"].ToString());
                if (__serverId == __id)
                {
                    ItemLoginWinServerList __serverItem = NGUITools.AddChild(serverList.gameObject, itemPrefab).AddComponent<ItemLoginWinServerList>();
                    __serverItem._serverId = __id;
                    __serverItem._serverIp = __ip;
                    __serverItem._serverName = __name;
                    __serverItem._serverPort = __port;
                    __serverItem._serverState = __state;
                    __serverItem._userLv = __lv;
                    __serverItem._userHeadPic = __userHeadPic;
                    __serverItem._userName = __userName;
                    __serverItem.initData();
                    break;
                }
            }
        }

        serverList.repositionNow = true;
    }
    #endregion
    /// <summary>
    /// Visitor login. It reuses the VisitorAccount_&lt;PlatCode&gt; entry saved by
    /// loginGetServerList. Without one, it asks for confirmation and then registers a random
    /// visitor account.
    /// </summary>
    void randomAccAndPwd(GameObject go)
    {
        string __visitorAccount = PlayerPrefs.GetString("VisitorAccount_" + Common.PlatCode);
        if (!string.IsNullOrEmpty(__visitorAccount))
        {
            try
            {
                accountStr = __visitorAccount.Split('|')[0];
                passwordStr = __visitorAccount.Split('|')[1];
                onLogin(null);
            }
            catch
            {
                // A saved value without '|' throws on index 1 and is erased, so the next press
                // goes to the registration prompt.
                PlayerPrefs.SetString("VisitorAccount_" + Common.PlatCode, string.Empty);
            }
        }
        else
        {
            IncClass.confirmWin(IncClass.Inter(1629), confirmVistorReg);
        }
    }
    /// <summary>
    /// Builds an 18-character account and an 18-character password from 36 symbols (digits and
    /// uppercase letters). It places them in the registration inputs and registers. The null
    /// argument marks the call as a visitor registration.
    /// </summary>
    void confirmVistorReg(object obj)
    {
        string[] __codeArr = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
        string __acc = string.Empty;
        string __psw = string.Empty;
        for (int index = 0; index < 18; index++)
        {
            // secureRange(36) returns an index from 0 to 35, so index 28 picks "S".
            int __rd = secureRange(__codeArr.Length);
            __acc += __codeArr[__rd];
        }
        for (int index = 0; index < 18; index++)
        {
            int __rd = secureRange(__codeArr.Length);
            __psw += __codeArr[__rd];
        }
        UIInput __accInput = registeredBox.transform.Find("inputid").GetComponent<UIInput>();
        UIInput __pswInput = registeredBox.transform.Find("inputpw").GetComponent<UIInput>();
        __accInput.value = __acc;
        __pswInput.value = __psw;
        doRegister(null);
    }
    /// <summary>
    /// Draws 4 bytes from RNGCryptoServiceProvider, reads them as an unsigned 32-bit number and
    /// takes the remainder by __max. The value 1000 with __max 36 gives 28. __max must be greater
    /// than 0, or the remainder divides by zero.
    /// </summary>
    static int secureRange(int __max)
    {
        byte[] __bytes = new byte[4];
        using (System.Security.Cryptography.RNGCryptoServiceProvider __rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
        {
            __rng.GetBytes(__bytes);
        }
        return (int)(System.BitConverter.ToUInt32(__bytes, 0) % (uint)__max);
    }

    /// <summary>
    /// Both fields need at least 6 characters. A null go marks a visitor registration, which
    /// confirmVistorReg relies on.
    /// </summary>
    void doRegister(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        UIInput __accInput = registeredBox.transform.Find("inputid").GetComponent<UIInput>();
        UIInput __pswInput = registeredBox.transform.Find("inputpw").GetComponent<UIInput>();
        if (__accInput.value.Length < 6)
        {
            IncClass.tipTextWin(1611);
            return;
        }
        if (__pswInput.value.Length < 6)
        {
            IncClass.tipTextWin(1611);
            return;
        }
        StartCoroutine(wwwRegister(__accInput.value, __pswInput.value, go == null));
    }

    /// <summary>
    /// Sends PlatCode, account, password and a flag of 0 for a visitor or 1 for a typed
    /// registration. A body that is a bare integer is a message code to display. Otherwise "my_acc"
    /// and "pwd" from the reply are used to log in, which may differ from what was typed.
    /// </summary>
    IEnumerator wwwRegister(string __acc, string __pass, bool __isReadyVistorReg)
    {
        string __form = string.Format(Common.RegisterAccountUrl, Common.PlatCode, __acc, __pass, __isReadyVistorReg ? 0 : 1);
        WWW __getData = new WWW(__form);
        yield return __getData;
        if (!string.IsNullOrEmpty(__getData.error))
        {
            IncClass.tipWin("Register error");
        }
        else
        {
            JsonData __json = JsonMapper.ToObject(__getData.text);
            try
            {
                int __result = int.Parse(__getData.text.ToString());
                IncClass.tipTextWin(__result);
            }
            catch
            {
                accountStr = __json["my_acc"].ToString();
                passwordStr = __json["pwd"].ToString();
                onLogin(null);
            }
        }
    }

    #region phone_login_start
    /// <summary>
    /// A number must have exactly 11 characters. A saved phone account logs in directly. Otherwise
    /// the first press requests a code, and once the code input is visible, a press with a
    /// 6-character code resolves the account through getPhoneAccount.
    /// </summary>
    void doPhoneLogin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        phoneStr = phoneNumInput.value;
        if (phoneStr.Length != 11)
        {
            IncClass.tipTextWin(4309);
            return;
        }
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("PhoneRegAccount_" + Common.PlatCode + "_" + phoneStr)))
        {
            string __phoneAccount = PlayerPrefs.GetString("PhoneRegAccount_" + Common.PlatCode + "_" + phoneStr);
            try
            {
                accountStr = __phoneAccount.Split('|')[0];
                passwordStr = __phoneAccount.Split('|')[1];
                onLogin(null);
            }
            catch
            {
                // A malformed saved entry is erased, so the next press goes through the code flow.
                PlayerPrefs.SetString("PhoneRegAccount_" + Common.PlatCode + "_" + phoneStr, string.Empty);
            }
        }
        else
        {
            if (!codeNumInput.isActiveAndEnabled)
            {
                sendGetPhoneCode(null);
            }
            else
            {
                phoneCodeStr = codeNumInput.value;
                if (phoneCodeStr.Length != 6)
                {
                    IncClass.tipTextWin(4305);
                    return;
                }
                StartCoroutine(getPhoneAccount());
            }
        }
    }
    /// <summary>
    /// Sends the phone number, the code and PlatCode. It uses the same reply rule as wwwRegister: a
    /// bare integer is shown as a message, otherwise my_acc and pwd log in. On a network error
    /// nothing is shown.
    /// </summary>
    IEnumerator getPhoneAccount()
    {
        string __form = string.Format(Common.GetPhoneAccount, phoneStr, phoneCodeStr, Common.PlatCode);
        WWW __getData = new WWW(__form);
        yield return __getData;
        if (string.IsNullOrEmpty(__getData.error))
        {
            JsonData __json = JsonMapper.ToObject(__getData.text);
            try
            {
                int __result = int.Parse(__getData.text.ToString());
                IncClass.tipTextWin(__result);
            }
            catch
            {
                accountStr = __json["my_acc"].ToString();
                passwordStr = __json["pwd"].ToString();
                onLogin(null);
            }
        }
    }
    /// <summary>
    /// Uses phoneStr from the last doPhoneLogin to look for a saved account. Without one, it
    /// switches to code entry, shows the countdown and starts it. The IsInvoking check means
    /// repeated presses during a running countdown send no new request.
    /// </summary>
    void sendGetPhoneCode(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("PhoneRegAccount_" + Common.PlatCode + "_" + phoneStr)))
        {
            getConfirmNumBt.gameObject.SetActive(true);
            codeNumInput.gameObject.SetActive(true);
            phoneNumInput.gameObject.SetActive(false);
            phoneLoginBt.transform.Find("lab").GetComponent<UILabel>().text = IncClass.Inter(1631);
            UILabel __lab = getConfirmNumBt.transform.Find("lab").GetComponent<UILabel>();
            __lab.text = string.Format(IncClass.Inter(1626), _getCodeTimeNum);
            getConfirmNumBt.isEnabled = false;
            if (!IsInvoking("getCodeTimer"))
            {
                InvokeRepeating("getCodeTimer", 0.0f, 1.0f);
                if (phoneNumInput.value.Length != 11)
                {
                    IncClass.tipTextWin(4309);
                    return;
                }
                StartCoroutine(sendPhoneCode(phoneNumInput.value));
            }
        }
        else
        {
            string __phoneAccount = PlayerPrefs.GetString("PhoneRegAccount_" + Common.PlatCode + "_" + phoneStr);
            try
            {
                accountStr = __phoneAccount.Split('|')[0];
                passwordStr = __phoneAccount.Split('|')[1];
                onLogin(null);
            }
            catch
            {
                PlayerPrefs.SetString("PhoneRegAccount_" + Common.PlatCode + "_" + phoneStr, string.Empty);
            }
        }
    }
    /// <summary>
    /// Runs once per second from InvokeRepeating, starting immediately. It shows the current count
    /// and then decrements it, so the label reads 60, 59, down to 1. On the next tick the count is
    /// 0, so the repeat is cancelled, the count goes back to 60 and label 1627 is shown.
    /// </summary>
    void getCodeTimer()
    {
        UILabel __lab = getConfirmNumBt.transform.Find("lab").GetComponent<UILabel>();
        if (_getCodeTimeNum > 0)
        {
            getConfirmNumBt.isEnabled = true;
            __lab.text = string.Format(IncClass.Inter(1626), _getCodeTimeNum--);
        }
        else
        {
            CancelInvoke("getCodeTimer");
            getConfirmNumBt.isEnabled = true;
            _getCodeTimeNum = 60;
            __lab.text = IncClass.Inter(1627);
        }
    }
    /// <summary>
    /// Sets the code-sent flag. The request goes out when WWW is constructed, and the coroutine
    /// ends at once without waiting for or reading the reply.
    /// </summary>
    IEnumerator sendPhoneCode(string __phone)
    {
        _isSendPhoneCodeYet = true;
        WWW __getData = new WWW(string.Format(Common.GetPhoneCode, __phone));
        yield break;
    }
    #endregion

    #region data_loading_start
    /// <summary>
    /// Lists the update folder for this app's major.minor. Folder names that are integers above the
    /// stored UploadVer go, in ascending order, to LoadRes.Instance.checkUploadRes. If no such
    /// folder exists or the request fails, Data.initConfig runs instead.
    /// </summary>
    IEnumerator loadDataConfig()
    {
        string[] __strArr = Common.Ver.Split('.');
        string __ver = __strArr[0] + "." + __strArr[1];

        string __serverPath = Common.UploadResUrl + "/" + __ver;
        WWW __getData = new WWW(__serverPath);

        // Polls once per physics step until the download finishes.
        while (!__getData.isDone)
        {
            yield return new WaitForFixedUpdate();
        }

        yield return __getData;
        if (string.IsNullOrEmpty(__getData.error))
        {
            // Captures the visible text of each link in the listing.
            MatchCollection __datafiles = Regex.Matches(__getData.text, "<a href=\"[^>]+?\">([^<]+?)</a>", RegexOptions.Multiline);
            List<int> __fileList = new List<int>();
            foreach (Match __m in __datafiles)
            {
                string oneStr = __m.Groups[1].Value.Replace("/", string.Empty);
                // After '/' is removed, names containing '.' are skipped. Given "../", "12/",
                // "13/" and "readme.txt" with UploadVer 12, only 13 is kept: ".." and the file are
                // skipped, and 12 is not above 12.
                if (oneStr.Contains("."))
                {
                    continue;
                }
                try
                {
                    int oneint = int.Parse(oneStr);
                    if (oneint > PlayerPrefs.GetInt("UploadVer"))
                    {
                        __fileList.Add(oneint);
                    }
                }
                catch (System.Exception e)
                {
                    // Link text that is not an integer is reported and skipped, and the remaining
                    // links are still read.
                    Debug.Log(e.StackTrace);
                    BuglyAgent.ReportException(e, "LoginWin - loadDataConfig");
                }
            }

            if (__fileList.Count > 0)
            {
                // Sorted ascending so updates are handed over oldest first.
                __fileList = __fileList.OrderBy(n => n).ToList();
                LoadRes.Instance.checkUploadRes(__fileList);
            }
            else
            {
                Data.initConfig();
            }
        }
        else
        {
            Data.initConfig();
        }
    }
    #endregion


    /// <param name="__accountStr">(account,psw,ch)</param>
    public void SDKLogin(string __accountStr)
    {
        // An empty string aborts the login and brings the button back. Otherwise the value is
        // split on '|': one part is used as both account and password, two parts are account and
        // password, and three parts also set Common.ChanelId. "abc|xyz|7" gives account abc,
        // password xyz and channel "7". Any other count shows "systemError".
        if (__accountStr == string.Empty)
        {
            sdkLoginBt.gameObject.SetActive(true);
            IncClass.hideWaitWin();
            return;
        }
        string[] data = __accountStr.Split('|');
        string __acc = string.Empty, __psw = string.Empty;
        if (data.Length == 1)
        {
            __acc = data[0];
            __psw = data[0];
        }
        else if (data.Length == 2)
        {
            __acc = data[0];
            __psw = data[1];
        }
        else if (data.Length == 3)
        {
            __acc = data[0];
            __psw = data[1];
            Common.ChanelId = data[2];
        }
        else
        {
            sdkLoginBt.gameObject.SetActive(true);
            IncClass.tipTextWin("systemError");
            return;
        }
        accountStr = __acc;
        passwordStr = __psw;
        onLogin(null);
    }
    /// <summary>
    /// Destroys the whole window object, which triggers OnDestroy.
    /// </summary>
    private void closeWin()
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// Clears the static references to this window so nothing reaches it after destruction.
    /// </summary>
    void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}
