/*
 * Main is the client's long-lived root object. At startup it picks the UI language and screen
 * orientation, finds its cameras, loads the keyword list and config.json, builds the feature list,
 * then opens the login window and starts two endless timers. Server messages wait in TaskQueue and
 * run one per physics step through requestData, which casts each decoded message and sends it to a
 * handler that updates the shared Common and Data state and refreshes whichever windows are open.
 * Main also opens windows and scenes, with _isLockLoad letting only one asynchronous load run at a
 * time. It tracks the heartbeat as well and closes the socket when no HEART reply arrives after
 * focus returns.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// Main is a singleton. Instance is set in Awake and the object is kept across scene loads, so
/// windows added as its children survive scene changes. Other handlers reach it through
/// Main.Instance.
/// </summary>
public class Main : MonoBehaviour {

    public GameObject movieLayer;
    public UICamera UIMainCamera;
    public UICamera PolygonUICamera;
    public Camera SkyBoxCamera;
    public Skybox skyBox;

    /// <summary>
    /// Stays null until Awake runs. Code that uses Main.Instance before then gets null.
    /// </summary>
    public static Main Instance = null;
    /// <summary>
    /// The handler shape for queued server work. requestData matches it, and FixedUpdate calls it
    /// with the ServerData that was stored next to it.
    /// </summary>
    public delegate void GUITask(ServerData e);
    /// <summary>
    /// A first-in, first-out list of pending server tasks. Every read or write goes through
    /// _queueLock, and FixedUpdate removes the head after running it.
    /// </summary>
    private List<UIQueue> TaskQueue = new List<UIQueue>();

    /// <summary>
    /// The lock object shared by FixedUpdate and AddServerTask. Both hold it for the whole of their
    /// list access.
    /// </summary>
    private object _queueLock = new object();

    /// <summary>
    /// Goods waiting for the pickup animation. refreshUserBagInfo and refreshUserData append here,
    /// and goodsMovie plays and removes them from the front one every 0.3 seconds.
    /// </summary>
    public List<Goods> getGoodsMovieList = new List<Goods>();

    /// <summary>
    /// The number of one-second ticks since sysTime started. The 3-, 30- and 300-second actions are
    /// chosen by taking this count modulo those periods.
    /// </summary>
    private int _time = 0;
    /// <summary>
    /// Seconds left before the one-line chat display is cleared. 0 means no countdown is running.
    /// </summary>
    private int _chatTime = 0;
    /// <summary>
    /// Set false when focus returns and set true by getSystemTime when a HEART reply is handled.
    /// closeSocketTimer closes the socket only while it is still false.
    /// </summary>
    private bool _isSocketConnect = false;
    /// <summary>
    /// True while LoadWindow is loading a window asynchronously. OpenWindow reads it to choose the
    /// synchronous path instead of starting a second load.
    /// </summary>
    private bool _isLockLoad = false;

    /// <summary>
    /// Runs before Start. Instance, the camera fields and the Data prefabs are therefore ready
    /// before loadConfig and the timers use them.
    /// </summary>
    void Awake() {
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified) {
            Localization.language = "traditionalChinese";
            Common.languageKey = "ch";
        }
        else {
            Localization.language = "traditionalChinese";
            Common.languageKey = "ch";
        }

        bool isIpad = false;
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            string deviceModle = SystemInfo.deviceModel;
            // These models get a fixed LandscapeLeft orientation instead of auto-rotation.
            isIpad = deviceModle.Equals("iPhone10,3") || deviceModle.Equals("iPhone10,6") || deviceModle.Equals("iPhone11,8") || deviceModle.Equals("iPhone11,2") || deviceModle.Equals("iPhone11,6");
        }
        // Devices not in the list may rotate, but only between the two landscape directions.
        // Portrait in either direction is disabled.
        if (!isIpad) {
            Screen.orientation = ScreenOrientation.AutoRotation;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
        }
        else {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        // These children must exist under this object with exactly these names. If one is missing,
        // Find returns null and the chained call throws, which stops Awake at that point.
        movieLayer = transform.Find("movieLayer").gameObject;
        UIMainCamera = transform.Find("UIMainCamera").GetComponent<UICamera>();
        PolygonUICamera = transform.Find("PolygonUICamera").GetComponent<UICamera>();
        SkyBoxCamera = transform.Find("SkyBoxCamera").GetComponent<Camera>();
        skyBox = SkyBoxCamera.GetComponent<Skybox>();

        // Instance is assigned before DontDestroyOnLoad so that the object survives every scene
        // load. The windows opened later by OpenWindow are its children, so they survive with it.
        Instance = this;
        DontDestroyOnLoad(this);

        Data data = new Data();
        // The three prefabs are loaded once and kept in static Data fields, so later code can
        // instantiate them without loading them again.
        Data.itemGoodsPrefab = LoadRes.loadRes("ItemGoods");
        Data.rigHeroPerfab = LoadRes.loadRes("ItemRigHero");
        Data.soundPerfab = LoadRes.loadRes("SoundAudio");

        // The LoadRes component is added after the static prefab loads above. Those loads call
        // LoadRes.loadRes directly and do not need the component.
        gameObject.AddComponent<LoadRes>();
        // The keyword load runs in the background. ReplaceKey.keyList stays unset until the file
        // request finishes.
        StartCoroutine(loadKeyWord());
    }

    void Start() {
        // The frame rate is capped at 45 and the screen is kept from sleeping for the whole
        // session.
        Application.targetFrameRate = 45;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // loadConfig ends by calling showLoginWin. The login window therefore appears only after
        // the config has been read.
        StartCoroutine(loadConfig());
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        // Unity logging is turned off on the Android and iPhone players and left on for every
        // other platform, such as the editor.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            Debug.unityLogger.logEnabled = false;
        } else {
            Debug.unityLogger.logEnabled = true;
        }

        BuglyAgent.EnableExceptionHandler();
        UIRoot ur = FindObjectOfType<UIRoot>();
        if (ur != null) {
            // Converts to UIRoot virtual pixels: activeHeight 720 on a 1440-pixel-tall screen
            // gives scale 0.5, so 2560x1440 becomes 1280x720 and ScreenPx 360.
            float scale = ur.activeHeight / (float)Screen.height;
            int newHeight = Mathf.CeilToInt(Screen.height * scale);
            int newWidth = Mathf.CeilToInt(Screen.width * scale);
            Common.ScreenWidth = newWidth;
            Common.ScreenHeight = newHeight;
            Common.ScreenPx = newHeight / 2;
        }

        // Invoke looks the method up by its name string, so renaming playMusic would silently stop
        // the login music.
        Invoke("playMusic", 1f);
    }

    void playMusic() {
        SoundAction.PlayMusic("login");
    }

    //載入keyWord
    IEnumerator loadKeyWord() {
        // The keyword file is read through WWW so the same code works with file paths on every
        // platform. The text is a list separated by '|'; for example "a|b|c" gives three entries
        // in ReplaceKey.keyList.
        string __filepath = Data.getFilePath("keyword.txt");
        WWW __getData = new WWW(__filepath);
        yield return __getData;
        string __str = __getData.text;
        //加入關鍵字
        string[] __temp = __str.Split('|');
        ReplaceKey.keyList = __temp;
        __str = null;
    }

    IEnumerator loadConfig() {
        // Reads config.json through WWW and fills the Common settings. A value that int.Parse
        // cannot read for PlatCode or IsLoadLocalConfigVer throws, which ends the coroutine before
        // the login window opens.
        string __filepath = Data.getFilePath("config.json");

        WWW __getData = new WWW(__filepath);
        //讀取文件
        yield return __getData;

        string str = __getData.text;
        JsonData __configVo = JsonMapper.ToObject(str);
        Common.Ver = __configVo["Ver"].ToString();
        // Config flags are the string "1" for on; any other value means off.
        Common.IsShowLoginInput = (__configVo["IsShowLoginInput"].ToString() == "1") ? true : false;
        Common.IsUseGameStandLogin = (__configVo["IsUseStandLogin"].ToString() == "1") ? true : false;
        // This value is set in code and is not taken from the config file.
        Common.TalkingDataAppKeyId = "YOUR_TALKINGDATA_APP_KEY";
        Common.AppKeyId = __configVo["AppKeyId"].ToString();
        Common.ReyunAppKey = __configVo["ReYunAppKeyId"].ToString();
        Common.PlatCode = int.Parse(__configVo["PlatCode"].ToString());
        // CPSCode always mirrors PlatCode.
        Common.CPSCode = Common.PlatCode;
        Common.IsLoadLocalConfigVer = int.Parse(__configVo["IsLoadLocalConfigVer"].ToString());
        // PlatCode 8000 overrides the AppKeyId that was read from the config file just above.
        if (Common.PlatCode == 8000) {
            Common.AppKeyId = "YOUR_QUICK_APP_KEY";
        }

        // On a new app version the cached config is cleared and UploadVer is set from the third
        // part of Ver, e.g. "1.4.7" gives 7. Ver must have at least three dot-separated parts.
        if (PlayerPrefs.GetString("PreAppVer") != Common.Ver) {
            // Clearing the cached config on a version change means the config tables are rebuilt
            // for the new app version.
            Data.clearConfig();
            PlayerPrefs.SetString("PreAppVer", Common.Ver);
            string[] verArray = Common.Ver.Split('.');
            string a = verArray[0];
            string b = verArray[1];
            string c = verArray[2];
            PlayerPrefs.SetInt("UploadVer", int.Parse(c));

        }

        // A value of 1 forces the local config every launch by clearing the cache and resetting
        // UploadVer to 0.
        if (Common.IsLoadLocalConfigVer == 1) {
            Data.clearConfig();
            PlayerPrefs.SetInt("UploadVer", 0);
        }

        // The SDK components are added only after the Common fields above are filled. Anything
        // they read from Common during their Awake therefore already holds the config values.
        gameObject.AddComponent<SDKInit>();
        gameObject.AddComponent<SDK_Quick>();
        gameObject.AddComponent<SDK_GetuiPush>();

        // The cache is cleared before the feature table is read below.
        Data.clearCache();
        #region 功能開啟
        // Builds Common.funList from the unlock config. Each feature keeps its LimitLv as needLv,
        // which getActivtyTime compares with the player level.
        List<unlock_fun_config> __unlockFunVos=unlock_fun_config.GetList(false);
        Common.funList = new List<Fun>();
        // Every feature starts closed; getUserData and refreshFunList open features from server
        // state.
        for (int i = 0; i < __unlockFunVos.Count; i++) {
            unlock_fun_config unlock_fun_vo = __unlockFunVos[i];
            Fun __fun = new Fun();
            __fun.funId = unlock_fun_vo.FunId;
            __fun.isOpen = false;
            __fun.needLv = unlock_fun_vo.LimitLv;
            Common.funList.Add(__fun);
        }
        #endregion
        // This is the only caller of showLoginWin. Because of that, sysTime and goodsMovie each
        // run as a single instance.
        showLoginWin();
    }

    /// <summary>
    /// Starts mobile analytics, opens the login window, and starts the endless clock and animation
    /// coroutines.
    /// </summary>
    private void showLoginWin() {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
            TalkingDataGA.initData();
        }

        OpenWindow("LoginWin");
        StartCoroutine(sysTime());
        StartCoroutine(goodsMovie());
    }

    #region 退出後台
    /// <summary>
    /// Losing focus sends 20031; on regaining focus with a live socket a heartbeat is sent, and
    /// unless a purchase or battle-related window is open, the socket closes after 2 seconds if no
    /// heartbeat reply has arrived by then.
    /// </summary>
    private void OnApplicationFocus(bool isFocus) {
        if (!isFocus) {
            Net.send(20031);
        }
        else {
            // Nothing happens on regained focus unless a socketVo exists and its socket reports
            // Connected.
            if (Common.socketVo != null && Common.socketVo.socket.Connected) {
                // While a purchase or battle-related window is open, or a payment is in progress,
                // no close timer is armed. The heartbeat and the refresh requests below are still
                // sent.
                if ((BuyRmbWin.Instance && BuyRmbWin.Instance.isActiveAndEnabled) || Common.isPaying || ShopWin.Instance || PromotionWin.Instance || PushGiftWin.Instance || ActivityWin.Instance || MedalWin.Instance || (Battle.Instance && Battle.Instance.isActiveAndEnabled)) {

                }
                else {
                    // Cleared here and set again by getSystemTime when the HEART reply comes back;
                    // that reply is what cancels the close in closeSocketTimer.
                    if (!IsInvoking("closeSocketTimer")) {
                        _isSocketConnect = false;
                        Invoke("closeSocketTimer", 2f);
                    }
                }
                // The heartbeat is sent on every regained focus. Its reply runs getSystemTime,
                // which sets _isSocketConnect and so cancels the pending close.
                Net.send(Data.HEART);
                // Task lists are cleared and requested again only when SysWin exists. CityWin,
                // BattleListWin and BaseBattleWin are refreshed independently of each other.
                if (SysWin.Instance) {
                    SysWin.Instance.clearTaskList();
                    Net.send(Data.GET_TASK);
                    Net.send(Data.GET_SPECIAL_TASK_LIST);
                    Net.send(Data.HEART_ACTIVE_REMIND_TYPE);
                }
                if (CityWin.Instance) {
                    Net.send(Data.HEART_CARD_GAME);
                }
                if (BattleListWin.Instance) {
                    BattleListWin.Instance.refreshData();
                }

                if (BaseBattleWin.Instance) {
                    BaseBattleWin.Instance.refreshData();
                }
            }
        }
    }

    /// <summary>
    /// Runs 2 seconds after regaining focus; if no heartbeat reply has cleared the way, it closes
    /// the socket and shows the reconnect wait window.
    /// </summary>
    void closeSocketTimer() {
        // The socket is checked for null here as well, because the focus check happened up to two
        // seconds earlier.
        if (!_isSocketConnect && Common.socketVo != null && Common.socketVo.socket != null) {
            Common.socketVo.socket.Close();
            IncClass.showWaitConnectWin();
        }
    }
    #endregion
    #region Timer
    /// <summary>
    /// 系統時間
    /// </summary>
    IEnumerator sysTime() {
        // Ticks once a second for as long as Main lives. WaitForSeconds follows Time.timeScale, so
        // a time scale other than 1 changes the tick rate.
        while (true) {
            //wait 1 second
            yield return new WaitForSeconds(1f);

            // Because 300 is a multiple of both 3 and 30, tick 300 runs all three periodic blocks.
            // Tick 30 runs the 3- and 30-second blocks.
            _time++;
            // These local clocks drift until the next HEART reply resets them in getSystemTime.
            Common.systemTime = Common.systemTime.AddSeconds(1);
            //加系統時間
            if (Common.userVo != null) {
                Common.userVo.system_time++;
            }
            //3秒檢查連線狀態
            if (_time % 3 == 0) {
                // The push id is sent again every 3 seconds until sendPushIdBack stores the
                // server's acknowledgement in Common.pushServerClientId. After that the first
                // condition fails and the resending stops.
                IncClass.showWaitConnectWin();

                if (string.IsNullOrEmpty(Common.pushServerClientId) && !string.IsNullOrEmpty(Common.pushClientId)) {
                    send_update_push sendData = new send_update_push();
                    sendData.push_id = Common.pushClientId;
                    Net.send(Data.UPDATE_PUSH, sendData);
                }
            }
            //30秒heart
            if (_time % 30 == 0) {
                Net.send(Data.HEART);
            }

            //5分鐘檢查新手狀態
            if (_time % 300 == 0 && Common.userVo.new_step == 0 && LoginWin.Instance == null && CityWin.Instance != null) {
                Net.send(Data.HEART_NEW_STEP);
            }
            //卡片倒數時間
            if (Common.userVo.card_ref_time > 0) {
                Common.userVo.card_ref_time--;
            }
            // The chat line clears 300 ticks after the last accepted message, since getChatInfo
            // sets _chatTime to 300.
            if (_chatTime > 0) {
                _chatTime--;
                if (_chatTime == 0) {
                    if (SysWin.Instance) {
                        SysWin.Instance.chatTxt.text = string.Empty;
                    }
                    if (BaseBattleWin.Instance) {
                        BaseBattleWin.Instance.chatTxt.text = string.Empty;
                    }
                    if (Battle.Instance) {
                        Battle.Instance.chatTxt.text = string.Empty;
                    }
                }
            }

        }//end while
    }

    /// <summary>
    /// Schedules one payTimer run 15 seconds later. Invoke finds the method by its name.
    /// </summary>
    public void payTimerWait() {
        Invoke("payTimer", 15f);
    }

    /// <summary>
    /// Resends every receipt stored for this server and user; a receipt that fails to parse is
    /// reported and the rest continue. Entries leave storage only when payServer gets a result for
    /// their id.
    /// </summary>
    public void payTimer() {
        try {
            // Receipts are stored per server and per user, so nothing is resent until both ids are
            // known.
            if (Common.serverId > 0 && Common.userId > 0) {
                // The key has the form "PayReceipt_" + serverId + "_" + userId; server 3 and user
                // 42 give "PayReceipt_3_42". payServer reads and writes the same key.
                string receiptJson = PlayerPrefs.GetString("PayReceipt_" + Common.serverId + "_" + Common.userId);
                // Any stored value that cannot be read as a dictionary, or that fails during the
                // loop setup, ends in the outer catch and is reported. In that case nothing is
                // sent.
                Dictionary<string, string> dic = JsonMapper.ToObject<Dictionary<string, string>>(receiptJson);
                foreach (KeyValuePair<string, string> keypair in dic) {
                    try {
                        // Each dictionary value is itself a JSON string that must hold
                        // TransactionID and Payload. A value missing either one fails only its own
                        // entry.
                        JsonData payDataVo = JsonMapper.ToObject(keypair.Value);

                        string transactionID = ((object)payDataVo["TransactionID"]).ToString();
                        string payload = ((object)payDataVo["Payload"]).ToString();

                        send_client_result sendData = new send_client_result();
                        sendData.payload = payload;
                        sendData.transaction_id = transactionID;
                        // The dictionary key is the pay id and has to parse as a long.
                        sendData.user_pay_id = long.Parse(keypair.Key);

                        // Each resend is answered by PAY_RESULT, which requestData routes to
                        // payServer. payServer then removes that id from storage.
                        Net.send(Data.PAY_RESULT, sendData);
                    } catch (System.Exception ex) {
                        BuglyAgent.ReportException("payTimer - foreach", ex.Message, ex.StackTrace);
                    }
                }
            }
        } catch (Exception ex) {
            BuglyAgent.ReportException("payTimer", ex.Message, ex.StackTrace);
        }
    }

    /// <summary>
    /// Plays at most one queued goods animation every 0.3 seconds, taking the oldest entry first.
    /// Five queued items take about 1.5 seconds to play.
    /// </summary>
    IEnumerator goodsMovie() {
        while (true) {
            if (getGoodsMovieList.Count > 0) {
                IncClass.getItemMovie(getGoodsMovieList[0]);
                getGoodsMovieList.RemoveAt(0);
            }
            yield return new WaitForSeconds(0.3f);
        }
    }
    #endregion Timer

    #region Queue
    void FixedUpdate() {
        // The lock is held while the task runs. A task that calls AddServerTask on the same thread
        // re-enters the lock, because C# lock is reentrant, while another thread waits until the
        // task finishes. At Unity's default fixed timestep of 0.02 s, this handles up to 50 tasks
        // a second.
        lock (_queueLock) {
            if (TaskQueue.Count > 0) {
                try {
                    // Run at most one queued server task per physics step, oldest first; a
                    // throwing task is swallowed so it can never block the queue, and it is still
                    // removed below.
                    TaskQueue[0]._gtVo(TaskQueue[0].e);
                } catch {
                }

                // Removal happens after the call, so a task that enqueues another task adds to the
                // tail and does not disturb the head being removed here.
                TaskQueue.Remove(TaskQueue[0]);
            }
        }
    }
    /// <summary>
    /// Called to hand a server message over for handling in FixedUpdate; the lock guards the list
    /// because adds and removes may come from different threads.
    /// </summary>
    public void AddServerTask(GUITask newTask, ServerData e) {
        lock (_queueLock) {
            UIQueue nq = new UIQueue(newTask, e);
            TaskQueue.Add(nq);
        }
    }

    public void requestData(ServerData e) {
        // HeadData holds the module number that selects the handler below.
        ushort moduleNum = e.HeadData;
        // The decode happens outside the try. A failure in Net.recv is therefore not reported
        // here; it reaches FixedUpdate's silent catch instead.
        object data = Net.recv(moduleNum, e._data);
        
        // Each handler casts data to the message type it expects. A wrong type or a throwing
        // handler is logged, reported through BuglyAgent and stopped here, so the queue keeps
        // moving.
        try {
            switch (moduleNum) {
                #region 顯示訊息
                case Data.ALERT_MSG:
                    tipAlert(data);
                    break;
                #endregion
                #region 取得玩家資料
                case Data.GET_USER_INFO:
                    getUserData(data);
                    break;
                case Data.REF_USER_INFO://更新玩家資料
                    refreshUserData(data);
                    break;
                case Data.GET_BAG_LIST://取得背包資料
                    getUserBagList(data);
                    break;
                case Data.REF_USER_BAG://玩家背包異動
                    refreshUserBagInfo(data);
                    break;
                #endregion

                #region 進戰鬥
                case Data.GO_BATTLE:
                    goBattle(data);
                    break;
                #endregion
                #region 心跳
                case Data.HEART://取得系統時間
                    getSystemTime(data);
                    break;
                #endregion
                #region 更新玩家地圖資料
                case Data.REF_MAP:
                    refreshMapInfo(data);
                    break;
                #endregion

                #region 刪除地圖上的物件
                case Data.REF_DEL_MAP:
                    deleteMapItem(data);
                    break;
                #endregion

                #region 好友與黑名單
                case Data.REF_FRIEND_BLACK:
                    refreshFriendBlack(data);
                    break;
                #endregion

                #region 物品獲得動畫
                case Data.GOODS_MOVIE://取得物品獲得動畫
                    getItemMovie(data);
                    break;
                #endregion

                #region 取得下一個新手段落
                case Data.GET_NEW_STEP:
                    getNewGuide(data);
                    break;
                #endregion

                #region 世界聊天
                case Data.GET_WORLD_CHAT:
                    getChatInfo(data);
                    break;
                #endregion

                #region 被打提示對方已進入戰鬥
                case Data.TIP_GO_BATTE:
                    tipGoBattle(data);
                    break;
                #endregion

                #region 刷新按鈕小紅點
                case Data.BUTTON_RED_TIP:
                    loadRedTipData(data);
                    break;
                #endregion

                #region 重整網頁重新連線
                // RE_CONNECT uses the overload without a parameter and only shows the wait window.
                // RE_CONNECT_BACK passes the decoded reply to the overload that rebuilds the
                // session.
                case Data.RE_CONNECT://更新網路時間
                    reConnect();
                    break;
                case Data.RE_CONNECT_BACK:
                    reConnect(data);
                    break;
                #endregion

                case Data.REF_REMOVE_CHAT:
                    deleteSuportBattle(data);
                    break;
                case Data.UPDATE_USER_NAME_BACK:
                    changeNameBack(data);
                    break;
                case Data.PAY_RESULT:
                    payServer(data);
                    break;

                case Data.REF_FUN_LIST:
                    refreshFunList(data);
                    break;

                case Data.GET_DISCOUNT:
                    getDiscount(data);
                    break;
                case Data.REF_SPECIAL_TASK:
                    refreshSpecialTask(data);
                    break;
                case Data.GET_PUSH_BACK:
                    sendPushIdBack(data);
                    break;
                case Data.CONFIRM_ENTER_RELICS:
                    confirmEnterRelics(data);
                    break;
                case Data.GET_ACTIVTY_TIME:
                    getActivtyTime(data);
                    break;
                // The server can ask for a header to be sent back. doSendData sends the module
                // number it received, with no body.
                case Data.GET_SOCKET_HEART:
                    doSendData(data);
                    break;
                case Data.BIND_GAMECENTER_BACK:
                    bindAccount(data);
                    break;
                case Data.GET_COORDINATE_BACK:
                    gotoMapXY(data);
                    break;
                // Module numbers not listed here are handed to IncClass.getResult with the decoded
                // data.
                default:
                    IncClass.getResult(data);
                    break;
            }
        } catch (Exception ex) {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, this.name);
        }
    }

    /// <summary>
    /// Only two feature ids are handled. Id 21 asks for confirmation before opening the relics
    /// window, FunId.isOpenAcross opens AcrossWin directly, and any other id is ignored.
    /// </summary>
    void confirmEnterRelics(object obj) {
        recv_ref_open_unlock __recvVo = (recv_ref_open_unlock)obj;
        //其他窗口
        if (__recvVo.fun_id == 21) {
            IncClass.confirmWin(IncClass.Inter(827), openRelicsWin);
        }
        else if (__recvVo.fun_id == FunId.isOpenAcross) {
            OpenWindow("AcrossWin");
        }
    }

    /// <summary>
    /// If a relics window already exists, its data is reloaded instead of opening a second copy.
    /// </summary>
    void openRelicsWin(object __obj) {
        if (RelicsWin.Instance) {
            RelicsWin.Instance.initData();
        }
        else {
            Main.Instance.OpenWindow("RelicsWin");
        }
    }

    /// <summary>
    /// On success the acknowledged push id is stored. That makes sysTime's 3-second resend
    /// condition false.
    /// </summary>
    void sendPushIdBack(object obj) {
        recv_update_push __recvVo = (recv_update_push)obj;
        if (IncClass.getBackResult(__recvVo.result)) {
            Common.pushServerClientId = __recvVo.push_id;
            SDK_OtherIOS.resetRedPoint();
        }
    }

    /// <summary>
    /// Updates the stored special tasks in place. A task matches on task_id, task_sort_id and
    /// task_type_id together, and tasks missing from Common.userVo.special_task_list are ignored,
    /// not added.
    /// </summary>
    void refreshSpecialTask(object obj) {
        recv_ref_special_task_list __recvVo = (recv_ref_special_task_list)obj;
        for (int i = 0; i < __recvVo.special_task_list.Count; i++) {
            proto_task_info __refreshTaskVo = __recvVo.special_task_list[i];
            proto_task_info findTask = Common.userVo.special_task_list.Find(delegate (proto_task_info n) {
                return n.task_id == __refreshTaskVo.task_id && n.task_sort_id == __refreshTaskVo.task_sort_id && n.task_type_id == __refreshTaskVo.task_type_id;
            });

            if (findTask != null) {
                findTask.is_accept = __refreshTaskVo.is_accept;
                findTask.is_finish = __refreshTaskVo.is_finish;
                findTask.is_receive = __refreshTaskVo.is_receive;
                findTask.now_num = __refreshTaskVo.now_num;
                findTask.last_time = __refreshTaskVo.last_time;
            }
        }

        // After the merge, this is the same check getUserData makes: a finished task with id 4000
        // opens LeagueGiftWin.
        proto_task_info findLeagueTask = Common.userVo.special_task_list.Find(delegate (proto_task_info n) {
            return n.task_id == 4000 && n.is_finish == true;
        });
        if (findLeagueTask != null) {
            Main.Instance.OpenWindow("LeagueGiftWin");
        }
    }

    void getDiscount(object obj) {
        recv_get_shop_rebate __recvVo = (recv_get_shop_rebate)obj;
        // rebate is a percentage, e.g. 85 gives 0.85.
        Common.discount = __recvVo.rebate / 100f;
    }

    /// <summary>
    /// On success, whichever of the two name windows is open is closed. On failure nothing more
    /// happens here.
    /// </summary>
    void changeNameBack(object obj) {
        recv_update_user_name __recvVo = (recv_update_user_name)obj;
        if (IncClass.getBackResult(__recvVo.result)) {
            if (CreateRoleWin.Instance) {
                CreateRoleWin.Instance.closeWin();
            }
            if (ChangeUserNameWin.Instance) {
                ChangeUserNameWin.Instance.closeWin();
            }
        }
    }

    /// <summary>
    /// Both lists are replaced outright. getChatInfo reads myBlackVos to drop messages from
    /// blacklisted senders.
    /// </summary>
    void refreshFriendBlack(object obj) {
        recv_ref_friend_back __recvVo = (recv_ref_friend_back)obj;
        Common.myFriendVos = __recvVo.friend_id_list;
        Common.myBlackVos = __recvVo.back_id_list;
    }

    /// <summary>
    /// A full replace happens on first load, on an empty list, or after an area change; otherwise
    /// entries from the message are merged in by id and sort.
    /// </summary>
    void refreshMapInfo(object obj) {
        recv_map_ui_get_city_list __recvVo = (recv_map_ui_get_city_list)obj;
        // mapAreaId differing from the stored area id means the player changed area, so the old
        // entries are thrown away instead of merged.
        if (Common.mapDataVo == null || Common.mapDataVo.map_list.Count == 0 || Common.mapDataVo.map_area_id != Common.mapAreaId) {
            Common.mapDataVo = __recvVo;
            // The map-entry tip is delayed 2 seconds so that it opens after the newly loaded map.
            Invoke("playEnterMapMovie", 2f);
        }
        else {
            for (int i = 0; i < __recvVo.map_list.Count; i++) {
                proto_map_info __newMapVo = __recvVo.map_list[i];
                //跳過假如不同區域
                if (__newMapVo.map_area_id != Common.mapAreaId) {
                    continue;
                }
                //非任務
                proto_map_info oldMapVo = Common.mapDataVo.map_list.Find(delegate (proto_map_info n) { return n.id == __newMapVo.id && (n.sort_id == __newMapVo.sort_id || ((n.sort_id == 7 || n.sort_id == 9) && (__newMapVo.sort_id == 7 || __newMapVo.sort_id == 9))); });

                if (oldMapVo != null) {
                    Common.mapDataVo.map_list.Remove(oldMapVo);
                }
                // A merge is remove-then-add, so an updated entry moves to the end of the list.
                Common.mapDataVo.map_list.Add(__newMapVo);
            }
            // Task entries are merged with the same id and sort rules, but into task_map_list.
            for (int i = 0; i < __recvVo.task_map_list.Count; i++) {
                proto_map_info __newMapVo = __recvVo.task_map_list[i];
                //跳過假如不同區域
                if (__newMapVo.map_area_id != Common.mapAreaId) {
                    continue;
                }
                //任務
                proto_map_info taskMapVo = Common.mapDataVo.task_map_list.Find(delegate (proto_map_info n) { return n.id == __newMapVo.id && (n.sort_id == __newMapVo.sort_id || ((n.sort_id == 7 || n.sort_id == 9) && (__newMapVo.sort_id == 7 || __newMapVo.sort_id == 9))); });

                if (taskMapVo != null) {
                    Common.mapDataVo.task_map_list.Remove(taskMapVo);
                }
                Common.mapDataVo.task_map_list.Add(__newMapVo);
            }
        }
        // Only an active Map is told to load resources. It receives this message's entries, not
        // the merged list.
        if (Map.Instance && Map.Instance.isActiveAndEnabled) {
            Map.Instance.isLoadingRes = false;
            Map.Instance.getMapResList(__recvVo);
        }
        if (Common.mapDataVo != null && Common.mapDataVo.map_list != null) {
            // The loot button shows when some map entry not owned by this player or its league has
            // goods with sort 7 or 9, or has state 13; a league id of 0 means no league.
            bool isLootEnable = (Common.mapDataVo.map_list.Find(delegate (proto_map_info n) {
                return ((n.goods_list != null && n.goods_list.Count > 0  && (n.sort_id == 7 || n.sort_id == 9)) || n.state == 13) && n.user_id != Common.userId && ((Common.userVo.league_id == 0 || n.user_guild_id != Common.userVo.league_id));
            }) != null);
            if (SysWin.Instance) {
                // The loot button needs both a lootable entry and feature 34 unlocked. The red
                // point shows the opposite of the loot flag, whatever the feature state.
                SysWin.Instance.messageBt.transform.gameObject.SetActive(isLootEnable && IncClass.tipUnlockFun(34));
                SysWin.Instance.messageBt.transform.Find("redPoint").gameObject.SetActive(!isLootEnable);
                // repositionNow makes the left button list lay itself out again after the button's
                // visibility changes.
                SysWin.Instance.leftFunctionList.repositionNow = true;
            }
        }
    }
    /// <summary>
    /// Started through Invoke by name from refreshMapInfo, two seconds after a full map replace.
    /// </summary>
    void playEnterMapMovie() {
        Main.Instance.OpenWindow("MapTipWin");
        // MapTipWin is in OpenWindow's synchronous list, so Instance is available right after the
        // call.
        MapTipWin.Instance.initData();
    }

    /// <summary>
    /// Removes the matching view object first, then the backing data; as in the merge, sort ids 7
    /// and 9 match each other.
    /// </summary>
    void deleteMapItem(object obj) {
        recv_ref_hide __recvVo = (recv_ref_hide)obj;
        long __id=__recvVo.id;
        int __sortId = __recvVo.sort;
        // The 7/9 sort equivalence also applies when finding the view object to remove.
        MapItem mapItemVo = Common.allMapItemVos.Find(delegate (MapItem n) {
            return n._id == __id && ((n._sortId == __sortId)|| ((n._sortId==7 || n._sortId==9)&&(__sortId==7|| __sortId == 9)));
        });

        // MapItem is a Unity object, so this test also treats an already destroyed item as
        // missing.
        if (mapItemVo) {
            if (NearMapWin.Instance) {
                // NearMapWin is told before the item leaves allMapItemVos and is destroyed, while
                // the item's id and sort can still be read.
                NearMapWin.Instance.deleteMapItem(mapItemVo._id, mapItemVo._sortId);
            }
            Common.allMapItemVos.Remove(mapItemVo);
            mapItemVo.destroy();
        }

        //刪除神器
        if (__id < 0) {
            // A negative id is removed from the task list with an exact sort match. A non-negative
            // id is removed from the main list with the 7/9 equivalence. Both paths need
            // Common.mapDataVo to be set.
            Common.mapDataVo.task_map_list.RemoveAll(delegate (proto_map_info n) {
                return n.sort_id == __sortId && n.id == __id;
            });
        }
        else {
            Common.mapDataVo.map_list.RemoveAll(delegate (proto_map_info n) {
                return n.id == __id && ((n.sort_id == __sortId) || ((n.sort_id == 7 || n.sort_id == 9) && (__sortId == 7 || __sortId == 9)));
            });
        }
    }
    /// <summary>
    /// Only goods with sort 11 in the message open the new-item window. Other goods in the list
    /// produce nothing here.
    /// </summary>
    void getItemMovie(object obj) {
       recv_goods_list_message __recvVo = (recv_goods_list_message)obj;
       for (int i = 0; i < __recvVo.goods_list.Count; i++) {
           Goods goodsVo = IncClass.getGoodsVo(__recvVo.goods_list[i]);
           //播碎片動畫
           if (goodsVo._goodsSortId == 11) {
               IncClass.showNewItemWin(goodsVo._name, goodsVo._bigPic, goodsVo._rank);
           }
       }

    }

    /// <summary>
    /// Replaces the whole bag list. refreshUserBagInfo later updates this same list in place.
    /// </summary>
    void getUserBagList(object obj) {
        recv_get_bag_list __recvVo = (recv_get_bag_list)obj;
        Data.userBagGoodsVos = __recvVo.goods_list;
    }

    /// <summary>
    /// Applies bag deltas: new positive entries are appended, a count of 0 removes the entry by
    /// user_bag_id, and otherwise the stored count is overwritten with the server value.
    /// </summary>
    void refreshUserBagInfo(object obj) {
        lock (obj) {
            recv_ref_user_bag __recvVo = (recv_ref_user_bag)obj;
            foreach (proto_goods_info __refresGoodsVo in __recvVo.goods_list) {
                // The current bag entry is found by goods sort and goods id. It is null when the
                // player does not own that item yet.
                proto_goods_info goodsInfoVo = IncClass.getBagGoodsInfo(__refresGoodsVo.goods_sort_id, __refresGoodsVo.goods_id);
                // Only gains are counted: diffNum is new minus old, e.g. old 3 and new 8 gives 5;
                // a first-seen item counts its full amount.
                if (goodsInfoVo == null || goodsInfoVo.num < __refresGoodsVo.num) {
                    int diffNum=0;
                    if (goodsInfoVo == null) {
                        diffNum = __refresGoodsVo.num;
                    }
                    else {
                        diffNum = __refresGoodsVo.num - goodsInfoVo.num;
                    }
                    // Goods sort 2 with sort id 3, 18 or 19 shows tip text 1017 whenever its count
                    // rises.
                    if (__refresGoodsVo.goods_sort_id == 2) {
                        //機體模組
                        if (__refresGoodsVo.sort_id == 3 || __refresGoodsVo.sort_id == 18 || __refresGoodsVo.sort_id == 19) {
                            IncClass.tipTextWin(1017);
                        }
                    }
                    // Analytics reporting must never stop the bag update, so any failure in this
                    // block is ignored.
                    try {
                        if (__refresGoodsVo.log_type > 0) {
                            log_type_config __logTypeVo = log_type_config.GetObj(__refresGoodsVo.log_type);
                            item_config __itemVo = item_config.GetObj(__refresGoodsVo.goods_id);
                            if (__itemVo != null) {
                                TDGAItem.OnPurchase(__itemVo.ItemName, diffNum, __logTypeVo.Id);
                            }

                        }
                    } catch {
                    
                    }
                }

                // Some log types and some open windows suppress the pickup animation, because
                // those flows show their own feedback.
                bool isTipMovie = true;
                if (__refresGoodsVo.log_type == 5 || __refresGoodsVo.log_type == 73 || __refresGoodsVo.log_type == 1 || (__refresGoodsVo.goods_sort_id == 2 && __refresGoodsVo.sort_id == 13 && GeneralWin.Instance) || (__refresGoodsVo.sort_id == 17 && BuildingSpeedUpWin.Instance) || (__refresGoodsVo.sort_id == 5 && StrengthenWin.Instance) || (__refresGoodsVo.sort_id==32 && BattleListWin.Instance) || (__refresGoodsVo.goods_id == 1 && BoxWin.Instance)) {
                    isTipMovie = false;
                }

                //刷新現有值
                if (goodsInfoVo == null && __refresGoodsVo.num > 0) {
                    Data.userBagGoodsVos.Add(__refresGoodsVo);
                    if (isTipMovie) {
                        getGoodsMovieList.Add(IncClass.getGoodsVo(__refresGoodsVo));
                    }
                }
                else if (__refresGoodsVo.num == 0) {
                    // When num is 0 the entry is looked up by user_bag_id; if it is not found,
                    // Remove receives null and the list is left unchanged.
                    Data.userBagGoodsVos.Remove(Data.userBagGoodsVos.Find(delegate (proto_goods_info n) { return n.user_bag_id == __refresGoodsVo.user_bag_id; }));
                }
                else {
                    if (__refresGoodsVo.num > goodsInfoVo.num && isTipMovie ) {
                        Goods goodsVo = IncClass.getGoodsVo(__refresGoodsVo);
                        // The animation shows only the part above the goods' current count, e.g. 8
                        // received with _nowNum 5 animates 3.
                        if (__refresGoodsVo.num > goodsVo._nowNum) {
                            goodsVo._num = __refresGoodsVo.num - goodsVo._nowNum;
                            getGoodsMovieList.Add(goodsVo);
                        }
                    }
                    // goodsInfoVo is non-null here, since a null entry reaches this branch only
                    // with a negative count.
                    goodsInfoVo.num = __refresGoodsVo.num;
                }
            }
            // Open windows that show items are refreshed once, after every entry has been applied.
            IncClass.refreshWinItem();
        }
    }

    /// <summary>
    /// x and y both equal to -1 mean no position was found, so tip 834 is shown. Any other pair
    /// moves the view to that area and position.
    /// </summary>
    void gotoMapXY(object obj) {
        recv_get_goods_x_y __recvVo = (recv_get_goods_x_y)obj;
        if (__recvVo.x == -1 && __recvVo.y == -1) {
            IncClass.tipTextWin(834);
            return;
        }
        IncClass.gotoMoveToMap(__recvVo.map_area_id, __recvVo.x, __recvVo.y);
    }

    //購買返回
    void payServer(object obj) {
        recv_client_result __recvVo = (recv_client_result)obj;
        string receiptJson = PlayerPrefs.GetString("PayReceipt_" + Common.serverId + "_" + Common.userId);
        Dictionary<string, string> dic = JsonMapper.ToObject<Dictionary<string, string>>(receiptJson);
        // Ids that are not in storage are ignored completely, and no analytics are sent for them.
        if (dic.ContainsKey(__recvVo.user_pay_id.ToString())) {
            dic.Remove(__recvVo.user_pay_id.ToString());
            // The remaining receipts are turned back into JSON and written under the same key
            // payTimer reads.
            JsonData dicJd = (JsonData)JsonMapper.ToJson(dic);
            PlayerPrefs.SetString("PayReceipt_" + Common.serverId + "_" + Common.userId, dicJd.ToString());

            receiptJson = PlayerPrefs.GetString("PayReceipt_" + Common.serverId + "_" + Common.userId);
            if (__recvVo.result == 0) {
                pay_game_config __payGameVo = pay_game_config.GetObj(__recvVo.pay_game_id);
                TDGAVirtualCurrency.OnChargeSuccess(__recvVo.user_pay_id.ToString());
                ReYunGame.Instance.Game_SetPayment(__recvVo.user_pay_id.ToString(), "AppStore", "1", __recvVo.rmb, 1, __payGameVo.Name, 1, Common.userVo.user_lv);
                TrackingIO.Instance.setryzf(__recvVo.user_pay_id.ToString(), "AppStore", "CNY", __recvVo.rmb);
            }

        }
    }

    /// <summary>
    /// Activities are sorted by limit_lv, and the last running activity whose feature is open and
    /// whose level is met wins the button; 0 means none is running.
    /// </summary>
    void getActivtyTime(object obj) {
        recv_active_remind_type_list __recvVo = (recv_active_remind_type_list)obj;
        // OrderBy is stable, so activities with the same limit_lv keep the server's order. Since a
        // later running match overwrites an earlier one, the running activity with the highest
        // limit_lv wins.
        Common.activeList = __recvVo.type_list.OrderBy(n => n.limit_lv).ToList();

        int __typeId = 0;
        for (int i = 0; i < Common.activeList.Count; i++) {
            proto_active_remind_type_info __activeInfo = Common.activeList[i];
            int typeId = __activeInfo.type;
            int beginTime = __activeInfo.begin_time;
            int endTime = __activeInfo.end_time;
            int funId = __activeInfo.fun_id;

            int overTime = 0;
            // Begin and end arrive as numbers and are turned into DateTime through a string, then
            // compared with the local Common.systemTime clock.
            DateTime beginDateTime = Convert.ToDateTime(IncClass.convertLongToDateTimeStr(beginTime));
            DateTime endDateTime = Convert.ToDateTime(IncClass.convertLongToDateTimeStr(endTime));

            // Seconds from now until the start; a positive value means not yet started, and a
            // negative value makes the end time decide whether the activity is still running.
            overTime = ((int)(beginDateTime - Common.systemTime).TotalSeconds);

            bool isNow = false;
            // An activity starting more than 60 seconds from now is left as it is and is never
            // marked running.
            if (overTime > 60) {
            }
            else if (overTime < 0) {
                // An activity that began 100 seconds ago and ends 200 seconds from now has
                // endOverTime 200, so it counts as running. An activity starting 30 seconds from
                // now falls into the last branch and does not.
                int endOverTime = ((int)(endDateTime - Common.systemTime).TotalSeconds);

                //尚在進行中
                if (endOverTime > 0) {
                    overTime = endOverTime;
                    isNow = true;
                }
                else {
                    overTime = 0;
                }
            }
            else {
                overTime = 0;
            }

            Fun funVo = Common.funList.Find(delegate (Fun n) { return n.funId == funId; });
            //功能未開啟不處理
            if (funId == 0 || funVo == null || !funVo.isOpen || funVo.needLv > Common.userVo.user_lv) {
                continue;
            }

            // Only activities that pass the feature check can set __typeId. The last one that
            // qualifies replaces any earlier choice.
            if (isNow) {
                __typeId = typeId;
            }
        }

        if (SysWin.Instance) {
            // The button keeps the chosen type id in its ItemData. The effect image is lit only
            // when an activity is running.
            SysWin.Instance.activeOpenBt.GetComponent<ItemData>().id = __typeId;
            SysWin.Instance.activeOpenBt.transform.Find("effImg").gameObject.SetActive(__typeId > 0);
            if (__typeId > 0) {
                active_remind_type_config activeTypeVo = active_remind_type_config.GetObj(__typeId);
                SysWin.Instance.activeOpenBt.transform.Find("nameLab").GetComponent<UILabel>().text = activeTypeVo.Name;
            }
            else {
                // With no running activity, the label shows text 1582 instead of an activity name.
                SysWin.Instance.activeOpenBt.transform.Find("nameLab").GetComponent<UILabel>().text = IncClass.Inter(1582);
            }
        }

        // The activity box is redrawn only while it is visible in the hierarchy.
        if (SysWin.Instance && SysWin.Instance.activeOpenBox.activeInHierarchy) {
            SysWin.Instance.showActiveBox();
        }

        if (ActiveCenterWin.Instance) {
            ActiveCenterWin.Instance.initData();
        }
    }

    /// <summary>
    /// Sends back the header value named in the message, with no body. Values are cast to ushort
    /// before sending.
    /// </summary>
    void doSendData(object obj) {
        recv_ref_socket_head __recvVo = (recv_ref_socket_head)obj;
        Net.send((ushort)__recvVo.socket_head);
    }

    /// <summary>
    /// Removes the chat item tied to the mission id, but only while ChatWin is open.
    /// </summary>
    void deleteSuportBattle(object obj) {
        recv_remove_chat __recvVo = ((recv_remove_chat)obj);
        if (ChatWin.Instance) {
            ChatWin.Instance.deleteItemChat(__recvVo.mission_id);
        }
    }

    /// <summary>
    /// Result 0 confirms the binding and stops the bind reminder. 2019 shows tip 627, 2020 asks to
    /// overwrite and then runs doBind, and any other result does nothing.
    /// </summary>
    void bindAccount(object obj) {
        recv_bind_game_center __recvVo = ((recv_bind_game_center)obj);
        if (__recvVo.result == 0) {
            IncClass.tipTextWin(626);
            PlayerPrefs.SetInt("IsTipBind", 0);
        }
        else if (__recvVo.result == 2019) {
            IncClass.tipTextWin(627);
        }
        else if (__recvVo.result == 2020) {
            IncClass.confirmWin(IncClass.Inter(628), doBind);
        }
    }

    /// <summary>
    /// Sends the bind again with is_cover set, after the player confirms. IsTipBind is cleared
    /// before the request goes out.
    /// </summary>
    void doBind(object obj) {
        PlayerPrefs.SetInt("IsTipBind", 0);
        send_bind_game_center __sendVo = new send_bind_game_center();
        __sendVo.is_cover = true;
        __sendVo.open_id = Common.socialUserId;
        __sendVo.plat_id = 1888;
        __sendVo.server_id = Common.serverId;
        Net.send(Data.BIND_GAMECENTER,__sendVo);
    }
    #region 心跳
    /// <summary>
    /// Each HEART reply clears the pending socket close and resets both local clocks to the server
    /// time. sysTime then advances them until the next reply.
    /// </summary>
    void getSystemTime(object obj) {
        _isSocketConnect = true;
        recv_heart_beat vo = (recv_heart_beat)obj;
        //修正連線時間
        Common.userVo.system_time = vo.system_time;
        Common.systemTime = IncClass.LiunxTimeToDateTime(vo.system_time);
    }
    #endregion
    #region 重新連線
    /// <summary>
    /// Shows the wait window while the connection is being restored.
    /// </summary>
    void reConnect() {
        IncClass.showWaitConnectWin();
    }

    /// <summary>
    /// On success the analytics login is redone, pending receipts are resent, and the screens are
    /// rebuilt depending on whether the tutorial is active; on failure the player is sent back to
    /// login.
    /// </summary>
    void reConnect(object obj) {
        recv_reconnection __recvVo = (recv_reconnection)obj;
        if (IncClass.getBackResult(__recvVo.result)) {
            // Analytics login errors are swallowed so that the session rebuild below still runs.
            try { 
                TDGAAccount __tdAccount = TDGAAccount.SetAccount(Common.openId.ToString());
                ReYunGame.Instance.Game_Login(Common.openId, ReYunGame.Gender.reyun_m, "25", Common.serverId.ToString(), Common.userVo.user_lv, Common.userName);
            } catch { }
            // Receipts are resent here because purchases may have finished while disconnected.
            payTimer();
            Net.send(Data.HEART);
            // The version check runs as a separate coroutine and does not hold up the rest of the
            // rebuild.
            StartCoroutine(verTip());
            // During the tutorial (new_step > 0) every window is closed and the map is exchanged
            // for the city instead of being restored.
            if (Common.userVo.new_step > 0) {
                IncClass.closeAllWin();
                // During the tutorial, a showing battle is closed. Otherwise an open map is closed
                // and the City scene opens. With neither, only the window close above applies.
                if (Battle.Instance && Battle.Instance.isActiveAndEnabled) {
                    Battle.Instance.closeWin();
                }
                else if (Map.Instance) {
                    Map.Instance.closeWin();
                    openScene("City");
                }
            }
            else {
                if (Battle.Instance && Battle.Instance.isActiveAndEnabled) {
                    Battle.Instance.closeWin();
                    // openBattleType 1 means re-enter the stored battle id after the battle window
                    // has been closed.
                    if (Common.openBattleType == 1) {
                        recv_battle_id __battleVo = new recv_battle_id();
                        __battleVo.battle_id = Common.battleId;
                        goBattle(__battleVo);
                    }
                }
                if (Common.mapDataVo != null) {
                    // The lists are emptied so that the next REF_MAP takes the full-replace path
                    // in refreshMapInfo.
                    Common.mapDataVo.map_list.Clear();
                    Common.mapDataVo.task_map_list.Clear();
                    send_map_ui_get_city_list vo = new send_map_ui_get_city_list();
                    vo.map_area_id = Common.mapAreaId;
                    Net.send(Data.GET_MAP, vo);
                }
                // An open map is closed and the Map scene opened again, so it reloads after the
                // cleared lists are refilled.
                if (Map.Instance) {
                    Map.Instance.closeWin();
                    Main.Instance.openScene("Map");
                }
            }

            // The same refresh requests sent on regained focus are sent again. The city also asks
            // for red points and, outside the tutorial, for free build and repair when features 47
            // and 48 are unlocked.
            if (SysWin.Instance) {
                SysWin.Instance.clearTaskList();
                Net.send(Data.GET_TASK);
                Net.send(Data.GET_SPECIAL_TASK_LIST);
                Net.send(Data.HEART_ACTIVE_REMIND_TYPE);
            }
            if (CityWin.Instance) {
                Net.send(Data.HEART_CARD_GAME);
                Net.send(Data.GET_BUTTON_RED);
                if (IncClass.tipUnlockFun(47) && Common.userVo.new_step == 0) {
                    Net.send(Data.GET_FREE_BUILD);
                }
                if (IncClass.tipUnlockFun(48) && Common.userVo.new_step == 0) {
                    Net.send(Data.GET_FREE_REPAIR);
                }
            }

            if (BattleListWin.Instance) {
                BattleListWin.Instance.refreshData();
            }

            // The wait window is hidden only on success. On failure the reconnect is cancelled
            // instead.
            IncClass.hideWaitWin();

        }
        else {
            // The failure dialog appears only while CityWin exists. Result 3503 shows its own
            // text, and any other failure shows text 508; both dialogs return to login.
            if (WaitWin.Instance) {
                WaitWin.Instance.cancelReConnect();
            }
            if (CityWin.Instance != null) {
                if (__recvVo.result == 3503) {
                    IncClass.confirmWin(IncClass.Inter(3503), IncClass.returnLoginWin, false);
                }
                else {
                    IncClass.confirmWin(IncClass.Inter(508), IncClass.returnLoginWin, false);
                }
            }
        }
    }

    /// <summary>
    /// A state of 4 forces a return to login; otherwise a different major or minor version prompts
    /// a download, while a patch difference is ignored. Any failure here is swallowed.
    /// </summary>
    IEnumerator verTip() {
        // GetVerUrl is a format string; slot {0} gets the server id and {1} the app version.
        string verUrl = string.Format(Common.GetVerUrl, Common.serverId, Common.Ver);
        WWW ver=new WWW(verUrl);
        yield return ver;
        try {
            // A request error skips the whole check, so no prompt is shown.
            if (ver.error == null) {
                JsonData verVo = JsonMapper.ToObject(ver.text);
                int stateVal = int.Parse(verVo["state"].ToString());
                if (stateVal == 4) {
                    IncClass.confirmWin(IncClass.Inter(818), IncClass.returnLoginWin, IncClass.returnLoginWin, false);
                }
                else {
                    // Both version strings need at least three parts separated by dots. With
                    // fewer, indexing throws inside the try and no prompt appears.
                    string[] myArray = Common.Ver.Split('.');
                    string myVer1 = myArray[0];
                    string myVer2 = myArray[1];
                    string myVer3 = myArray[2];

                    string[] servArray = verVo["v"].ToString().Split('.');
                    string serverVer1 = servArray[0];
                    string serverVer2 = servArray[1];
                    string serverVer3 = servArray[2];
                    // Only the first two parts are compared: "1.2.3" against "1.2.9" passes, and
                    // "1.3.0" prompts.
                    if (serverVer1 != myVer1 || serverVer2 != myVer2) {
                        IncClass.confirmWin(IncClass.Inter(613), IncClass.gotoDownload, IncClass.gotoDownload, null);
                    }
                }
            }
        } catch { }
    }

    /// <summary>
    /// Red tips are added or updated by Id. An Id the server stops sending keeps its last values,
    /// because nothing is removed here.
    /// </summary>
    void loadRedTipData(object obj) {
        recv_get_button_list __recvVo = (recv_get_button_list)obj;
        for (int i = 0; i < __recvVo.button_list.Count; i++) {
            proto_button_info __redTipVo = __recvVo.button_list[i];

            short __id = __redTipVo.id;
            short __mainId = __redTipVo.main_id;
            int __num = __redTipVo.num;

            RedTip __redTip = Common.redTipList.Find(delegate(RedTip n) {
                return n.Id == __id;
            
            });
            if (__redTip == null) {
                __redTip = new RedTip();
                Common.redTipList.Add(__redTip);
            }

            __redTip.Id = __id;
            __redTip.MainId = __mainId;
            __redTip.Num = __num;
        }
        // The red points are redrawn once, after the whole list has been applied.
        IncClass.refreshRedPoint();
    }
    #endregion
    #region 戰鬥倒數
    /// <summary>
    /// The warning is skipped while a battle is showing or while the tutorial window is up during
    /// the tutorial.
    /// </summary>
    void tipGoBattle(object obj) {
        recv_battle_open __recvBo = (recv_battle_open)obj;
        if (Battle.Instance && Battle.Instance.isActiveAndEnabled) {
            return;
        }
        if (NewGuideWin.Instance && Common.userVo.new_step > 0) {
            return;
        }
        IncClass.showBattleWarningWin();
        // BattleWarningWin.Instance is assumed to be set synchronously by showBattleWarningWin.
        BattleWarningWin.Instance.initData(__recvBo);
    }
    #endregion

    /// <summary>
    /// Blacklisted senders are skipped before they are passed to ChatWin. Hidden categories are
    /// filtered only afterwards, so they still reach ChatWin and still reset the 300-second clear
    /// timer.
    /// </summary>
    void getChatInfo(object obj) {
        recv_world_chat __recvVo = (recv_world_chat)obj;
        for (int i = 0; i < __recvVo.content_list.Count; i++) {
            proto_chat_info __chatVo = __recvVo.content_list[i];
            // Blacklisted senders are dropped before anything else, so they neither reach ChatWin
            // nor restart the clear timer.
            if (Common.myBlackVos.Contains(__chatVo.user_id)) {
                continue;
            }

            if (ChatWin.Instance) {
                ChatWin.Instance.loadGlobalChat(__chatVo);

            }
            // Restart the 300-second countdown that clears the one-line chat display in sysTime.
            _chatTime = 300;
            int __chatType = __chatVo.chat_type;
            string __content = __chatVo.content;
            string __name = __chatVo.user_name;
            int __chatSort = __chatVo.chat_sort;
            long __missionId = __chatVo.mission_id;
            string __targetName = __chatVo.target_name;
            sbyte __camps = __chatVo.camps;

            // NGUI color tags: a line starting with "[RRGGBB]" is tinted and "[-]" ends the tint;
            // sort 1 uses a different color from the others.
            string chatColer = "[70D5FF]";
            if (__chatSort == 1) {
                chatColer = "[00FF6C]";
            }

            // Location markers in the content are replaced before the hidden-category checks. A
            // notice template, if found, is replaced again after formatting.
            __content = IncClass.replaceChatLocation(__content);
            //隱藏聊天
            if (__chatSort == 0) {
                // For sort 0, user_id 0 marks a system message and a positive id marks a player
                // message.
                if (PlayerPrefs.GetInt("HideWorldChat", 0) == 1 && __chatVo.user_id > 0) {
                    continue;
                }
                else if (PlayerPrefs.GetInt("HideSystemChat", 0) == 1 && __chatVo.user_id == 0) {
                    continue;
                }
            }
            else {
                if (__chatSort == 1 && PlayerPrefs.GetInt("HideLeagueChat", 0) == 1) {
                    continue;
                }
                else if (__chatSort == 2 && PlayerPrefs.GetInt("HideBattleChat", 0) == 1) {
                    continue;
                }
            }
            //判斷是否有notice_id

            if (__chatVo.notice_id > 0) {
                notice_config notice_config = notice_config.GetList(false).Find(n => n.Id == __chatVo.notice_id);
                if (notice_config != null) {
                    __name = IncClass.Inter(670);
                    // A notice template replaces the sender name and the content, with
                    // parameter_list filling the format slots.
                    __content = string.Format(notice_config.Info, __chatVo.parameter_list.ToArray());
                    __content=IncClass.replaceChatLocation(__content);
                }
            }

            // For sort 0, sender name "Pilot" and content "hi", this builds
            // "[70D5FF][Pilot][-]hi".
            string chatTxt = chatColer + "["+__name + "][-]" + __content;
            // Chat type 1 replaces the whole line with text 534 filled with the name. Types 2 and
            // 3 show only the tinted content and also raise a battle tip.
            if (__chatType == 1) {
                chatTxt = string.Format(IncClass.Inter(534), __name);
            }
            else if (__chatType == 2 || __chatType == 3) {
                chatTxt = chatColer + __content + "[-]";
                IncClass.tipBattleTextWin(__content);
            }

            // The same line goes to every open chat display. When one message carries several
            // entries, the last one shown wins.
            if (SysWin.Instance) {
                SysWin.Instance.chatTxt.text = chatTxt;
            }
            if (BaseBattleWin.Instance) {
                BaseBattleWin.Instance.chatTxt.text = chatTxt;
            }
            if (Battle.Instance) {
                Battle.Instance.chatTxt.text = chatTxt;
            }
            if (AcrossWin.Instance) {
                AcrossWin.Instance.chatTxt.text = chatTxt;
            }
        }
    }

    #region 取得下個新手引導
    /// <summary>
    /// Stores the next tutorial step and sort. The guide window opens only when no TalkWin exists.
    /// </summary>
    void getNewGuide(object obj) {
        recv_send_step __recvVo = (recv_send_step)obj;
        Common.userVo.new_step = __recvVo.new_step;
        Common.userVo.new_step_sortid = __recvVo.new_step_sort_id;
        if (TalkWin.Instance==null) {
            IncClass.openNewGuideWin();
        }
    }
    #endregion

    /// <summary>
    /// The scene loads if a battle is already showing or if Battle is not already the pending
    /// scene, which keeps a second message from starting another load.
    /// </summary>
    void goBattle(object obj) {
        recv_battle_id __battleVo = (recv_battle_id)obj;
        if ((Battle.Instance && Battle.Instance.isActiveAndEnabled) || Common.ReadyLoadScene != "Battle") {
            // openBattleType and battleId are kept so that reConnect can re-enter this battle
            // after a disconnect.
            Common.openBattleType = 1;
            Common.battleId = __battleVo.battle_id;
            Main.Instance.openScene("Battle");
        }
    }

    /// <summary>
    /// A positive result is used as the text id. Otherwise the key is used. parameter_list fills
    /// the format slots, so a text "{0} gained" with ["5"] gives "5 gained".
    /// </summary>
    void tipAlert(object obj) {
        recv_show_message __alertVo = (recv_show_message)obj;
        //自行拼成原始訊息內容
        if (__alertVo.result > 0) {
            IncClass.tipTextWin(string.Format(IncClass.Inter(__alertVo.result), __alertVo.parameter_list.ToArray()));
        }
        //後台使用key格式
        else {
            IncClass.tipTextWin(string.Format(IncClass.Inter(__alertVo.key), __alertVo.parameter_list.ToArray()));
        }
    }

    /// <summary>
    /// Opens VipWin through OpenWindow, so the check against the current window applies.
    /// </summary>
    void openVipWin(object obj) {
        OpenWindow("VipWin");
    }

    /// <summary>
    /// Opens ShopWin through OpenWindow, so the check against the current window applies.
    /// </summary>
    void openShopWin(object obj) {
        OpenWindow("ShopWin");
    }

    /// <summary>
    /// Features the server sends but the local config lacks are added with no level requirement.
    /// </summary>
    void refreshFunList(object obj) {
        recv_ref_fun_list __recvVo = (recv_ref_fun_list)obj;
        for (int i = 0; i < __recvVo.fun_list.Count; i++) {
            proto_fun_info __funVo = __recvVo.fun_list[i];
            int __funId = __funVo.fun_id;
            int state = __funVo.state;
            // Only state 1 opens a feature. Any other state closes it.
            bool isOpen = (state == 1) ? true : false;
            Fun __nowFun=Common.funList.Find(delegate(Fun n) { return n.funId == __funId; });

            if (__nowFun == null) {
                __nowFun = new Fun();
                __nowFun.funId = __funId;
                __nowFun.isOpen = isOpen;
                Common.funList.Add(__nowFun);
            }
            else {
                __nowFun.isOpen = isOpen;
            }
        }
        // The feature list is read again once, after all entries from the message are applied.
        IncClass.getFunList();
    }

    /// <summary>
    /// Loads the full player record into Common. Name, area, friend list and blacklist copies are
    /// set from it, so the handlers that read them see the new player.
    /// </summary>
    void getUserData(object obj) {
        recv_user_info __recvVo = (recv_user_info)obj;
        Common.userVo = __recvVo.user_info;
        Common.userId = __recvVo.user_info.user_id;
        Common.userName = __recvVo.user_info.user_name;
        Common.mapAreaId = __recvVo.user_info.my_area_id;
        Common.myFriendVos = __recvVo.user_info.friend_id_list;
        Common.myBlackVos = __recvVo.user_info.back_id_list;
        proto_task_info findLeagueTask = Common.userVo.special_task_list.Find(delegate (proto_task_info n) {
            return n.task_id == 4000 && n.is_finish == true;
        });
        if (findLeagueTask != null) {
            Main.Instance.OpenWindow("LeagueGiftWin");
        }
        // The features are merged with the same rules as refreshFunList: state 1 opens, and
        // unknown ids are added without a level requirement.
        for (int i = 0; i < __recvVo.user_info.fun_list.Count; i++) {

            proto_fun_info __funVo = __recvVo.user_info.fun_list[i];
            int __funId = __funVo.fun_id;
            int state = __funVo.state;
            bool isOpen = (state == 1) ? true : false;
            Fun __nowFun=Common.funList.Find(delegate(Fun n) { return n.funId == __funId; });

            if (__nowFun == null) {
                __nowFun = new Fun();
                __nowFun.funId = __funId;
                __nowFun.isOpen = isOpen;
                Common.funList.Add(__nowFun);
            }
            else {
                __nowFun.isOpen = isOpen;
            }
        }
        IncClass.getFunList();
        // The local clock is set from the player's server time before showLvUp runs.
        Common.systemTime = IncClass.LiunxTimeToDateTime(Common.userVo.system_time);
        IncClass.showLvUp();
    }

    /// <summary>
    /// Each key updates one field; isMyData collects whether the top-bar style windows need a
    /// refresh once the loop ends.
    /// </summary>
    void refreshUserData(object obj) {
        recv_ref_user_info __recvVo =(recv_ref_user_info)obj;
        bool isMyData = false;
        foreach (proto_ref_user_info __refVo in __recvVo.ref_list) {
            // Keys not listed below are ignored. A value that the parse for its key cannot read
            // throws, so the keys after it and the refreshes after the loop are skipped.
            switch (__refVo.key) {
                case "system_time":
                    Common.systemTime = IncClass.LiunxTimeToDateTime(long.Parse(__refVo.value));
                break;
                case "user_id":
                    Common.userVo.user_id = long.Parse(__refVo.value);
                break;
                case "user_name":
                    Common.userVo.user_name = __refVo.value;
                    Common.userName = __refVo.value;
                    isMyData = true;
                break;
                case "user_pic":
                    Common.userVo.user_pic = __refVo.value;
                    isMyData = true;
                break;
                case "user_lv":
                    Common.userVo.user_lv = short.Parse(__refVo.value);
                    isMyData = true;
                break;
                case "fire_power":
                    // The power-change popup shows only on a rise from a non-zero value, so the
                    // first load from 0 stays silent; any earlier popup is destroyed first so only
                    // one is shown.
                    if (Common.userVo.fire_power < int.Parse(__refVo.value) && Common.userVo.fire_power>0) {
                        if (transform.Find("ItemChangePower") != null) {
                            DestroyImmediate(transform.Find("ItemChangePower").gameObject);
                        }
                        // The popup is added under Main and destroyed after 1.5 seconds. Its
                        // labels show the old and new power.
                        GameObject ItemChangePower = LoadRes.loadRes("ItemChangePower");
                        GameObject childGo = NGUITools.AddChild(Main.Instance.gameObject, ItemChangePower);
                        UILabel beforeNumLab = childGo.transform.Find("beforeNumLab").GetComponent<UILabel>();
                        beforeNumLab.text = Common.userVo.fire_power.ToString();
                        UILabel afterNumLab = childGo.transform.Find("afterNumLab").GetComponent<UILabel>();
                        afterNumLab.text = __refVo.value.ToString();
                        Destroy(childGo.gameObject, 1.5f);
                    }
                    Common.userVo.fire_power = int.Parse(__refVo.value);
                    isMyData = true;
                break;
                case "vip_lv":
                    Common.userVo.vip_lv = short.Parse(__refVo.value);
                    isMyData = true;
                break;
                case "now_vip_exp":
                    Common.userVo.now_vip_exp = int.Parse(__refVo.value);
                    isMyData = true;
                break;
                case "next_vip_exp":
                    Common.userVo.next_vip_exp = int.Parse(__refVo.value);
                    isMyData = true;
                break;
                // league_id does not set isMyData. Only LeagueWin is refreshed when it is open.
                case "league_id":
                    Common.userVo.league_id = long.Parse(__refVo.value);
                    if (LeagueWin.Instance) {
                        LeagueWin.Instance.refreshPanel();

                    }
                    break;
                case "league_name":
                    Common.userVo.league_name = __refVo.value;
                    // An empty league name is shown as text 476 instead.
                    if (Common.userVo.league_name == string.Empty) {
                        Common.userVo.league_name = IncClass.Inter(476);
                    }
                    isMyData = true;
                break;
                case "league_icon":
                    Common.userVo.league_icon = int.Parse(__refVo.value);
                    isMyData = true;
                break;
                case "money":
                    // The rise drives the pickup animation, e.g. money going from 100 to 150
                    // animates 50; log types 5 and 73 skip it.
                    if (Common.userVo.money < int.Parse(__refVo.value) && __recvVo.log_type != 5 && __recvVo.log_type != 73) {
                        Goods __moneyGoodsVo = IncClass.getGoodsVo(GoodsSort.Money, 0);
                        __moneyGoodsVo._num = int.Parse(__refVo.value) - Common.userVo.money;
                        getGoodsMovieList.Add(__moneyGoodsVo);
                        // Log type 8 is excluded from the currency reward analytics. Every other
                        // rise that passed the check above is reported.
                        if (__recvVo.log_type != 8) {
                            TDGAVirtualCurrency.OnReward(5f, __recvVo.log_type.ToString());
                        }
                    }
                    Common.userVo.money = int.Parse(__refVo.value);
                    isMyData = true;
                break;
            // score does not set isMyData. Only BoxWin is refreshed when it is open.
            case "score":
                Common.userVo.score = int.Parse(__refVo.value);
                if (BoxWin.Instance) {
                    BoxWin.Instance.refreshData();
                }
                break;
                case "game_money":
                    // game_money rises are animated unless log type is 13. metal and particle
                    // below also skip log type 1.
                    if (Common.userVo.game_money < int.Parse(__refVo.value) && __recvVo.log_type != 13) {
                        Goods __moneyGoodsVo = IncClass.getGoodsVo(GoodsSort.GameMoney, 0);
                        __moneyGoodsVo._num = int.Parse(__refVo.value) - Common.userVo.game_money;
                        getGoodsMovieList.Add(__moneyGoodsVo);
                    }
                    Common.userVo.game_money = int.Parse(__refVo.value);
                    isMyData = true;
                break;
                case "metal":
                    if (Common.userVo.metal < int.Parse(__refVo.value) && __recvVo.log_type != 13 && __recvVo.log_type != 1) {
                        Goods __metalGoodsVo = IncClass.getGoodsVo(GoodsSort.Metal, 0);
                        __metalGoodsVo._num = int.Parse(__refVo.value) - Common.userVo.metal;
                        getGoodsMovieList.Add(__metalGoodsVo);
                    }
                    Common.userVo.metal = int.Parse(__refVo.value);
                    isMyData = true;
                break;
                case "particle":
                    if (Common.userVo.particle < int.Parse(__refVo.value) && __recvVo.log_type != 13 && __recvVo.log_type != 1) {
                        Goods __particleGoodsVo = IncClass.getGoodsVo(GoodsSort.Particle, 0);
                        __particleGoodsVo._num = int.Parse(__refVo.value) - Common.userVo.particle;
                        getGoodsMovieList.Add(__particleGoodsVo);
                    }
                    Common.userVo.particle = int.Parse(__refVo.value);
                    isMyData = true;
                break;
                case "now_sp":
                    Common.userVo.now_sp = int.Parse(__refVo.value);
                    if (ScienceWin.Instance) {
                        ScienceWin.Instance.refreshSciencePoint();
                    }
                break;
                case "metal_max":
                    Common.userVo.metal_max = int.Parse(__refVo.value);
                    isMyData = true;
                break;
                case "particle_max":
                    Common.userVo.particle_max = int.Parse(__refVo.value);
                    isMyData = true;
                break;
                case "exp":
                    Common.userVo.exp = int.Parse(__refVo.value);
                    isMyData = true;
                break;
                // exp_add only queues an animation of that amount. No stored value changes.
                case "exp_add":
                    Goods __expGoodsVo = IncClass.getGoodsVo(GoodsSort.Exp, 0);
                    __expGoodsVo._num = int.Parse(__refVo.value);
                    getGoodsMovieList.Add(__expGoodsVo);
                break;
                case "exp_max":
                    Common.userVo.exp_max = int.Parse(__refVo.value);
                    isMyData = true;
                break;
                case "honor":
                    // Honor and guild honor rises are animated unless log type is 1. guild_honor
                    // refreshes only LeagueWin and does not set isMyData.
                    if (Common.userVo.honor < int.Parse(__refVo.value) && __recvVo.log_type != 1) {
                        Goods __honorGoodsVo = IncClass.getGoodsVo(GoodsSort.Honor, 0);
                        __honorGoodsVo._num = int.Parse(__refVo.value) - Common.userVo.honor;
                        getGoodsMovieList.Add(__honorGoodsVo);
                    }
                    Common.userVo.honor = int.Parse(__refVo.value);
                    isMyData = true;
                break;
                case "guild_honor":
                    if (Common.userVo.guild_honor < int.Parse(__refVo.value) && __recvVo.log_type != 1) {
                        Goods __guildHonorGoodsVo = IncClass.getGoodsVo(GoodsSort.LeagueHonor, 0);
                        __guildHonorGoodsVo._num = int.Parse(__refVo.value) - Common.userVo.guild_honor;
                        getGoodsMovieList.Add(__guildHonorGoodsVo);
                    }
                    Common.userVo.guild_honor = int.Parse(__refVo.value);
                    if (LeagueWin.Instance) {
                        LeagueWin.Instance.refreshData();
                    }
                break;
                case "card_time":
                    Common.userVo.card_time = int.Parse(__refVo.value);
                    if (BoxWin.Instance) {
                        BoxWin.Instance.refreshData();
                    }
                break;
                case "card_ref_time":
                    Common.userVo.card_ref_time = int.Parse(__refVo.value);
                    if (BoxWin.Instance) {
                        BoxWin.Instance.refreshData();
                    }
                break;
                case "card_game_now_num":
                    Common.userVo.card_game_now_num = int.Parse(__refVo.value);
                    if (AutoShopWin.Instance) {
                        AutoShopWin.Instance.refreshData();
                    }
                break;
                case "card_game_max_num":
                    Common.userVo.card_game_max_num = int.Parse(__refVo.value);
                    if (AutoShopWin.Instance) {
                        AutoShopWin.Instance.refreshData();
                    }
                break;
                case "card_game_money":
                    Common.userVo.card_game_money = int.Parse(__refVo.value);
                    if (AutoShopWin.Instance) {
                        AutoShopWin.Instance.refreshData();
                    }
                break;
                case "card_game_ref_time":
                    Common.userVo.card_game_ref_time = int.Parse(__refVo.value);
                    if (AutoShopWin.Instance) {
                        AutoShopWin.Instance.refreshData();
                    }
                break;
                case "battle_over":
                if (BattleListWin.Instance) {
                    BattleListWin.Instance.refreshData();
                }
                break;
                case "free_build_time":
                Common.userVo.free_build_time = int.Parse(__refVo.value);
                    break;
                case "free_repair_time":
                Common.userVo.free_repair_time = int.Parse(__refVo.value);
                    break;

                case "is_frist_pay":
                // bool.Parse accepts only "True" or "False", in any letter case. A value such as
                // "1" throws.
                Common.userVo.is_frist_pay = bool.Parse(__refVo.value);
                isMyData = true;
                break;
                case "my_area_id":
                // The area-change tip is skipped on the first assignment, while my_area_id is
                // still 0.
                if (Common.userVo.my_area_id != sbyte.Parse(__refVo.value) && Common.userVo.my_area_id > 0) {
                    map_area_config mapAreaVo = map_area_config.GetObj(sbyte.Parse(__refVo.value));
                    IncClass.tipTalkWin(string.Format(IncClass.Inter(1533), mapAreaVo.Name));
                }
                Common.userVo.my_area_id = sbyte.Parse(__refVo.value);
                // mapAreaId is taken from my_area_id only while it is still 0. Otherwise the
                // viewed area is left as it is.
                if (Common.mapAreaId == 0) {
                    Common.mapAreaId = Common.userVo.my_area_id;
                }
                break;
                case "my_x":
                Common.userVo.my_x = int.Parse(__refVo.value);
                break;
                case "my_y":
                Common.userVo.my_y = int.Parse(__refVo.value);
                break;
            }
        }
        // showLvUp runs after every update message, whichever keys it held.
        IncClass.showLvUp();
        // The top-bar style windows are refreshed once per message, not once per key.
        if (isMyData) {
            if (SysWin.Instance) {
                SysWin.Instance.refreshData();
            }
            if (OperationWin.Instance) {
                OperationWin.Instance.refreshData();
            }
            if (BoxWin.Instance) {
                BoxWin.Instance.refreshData();
            }
            if (CityWin.Instance) {
                CityWin.Instance.refreshData();
            }
            if (BuildInfoWin.Instance) {
                BuildInfoWin.Instance.refreshData();
            }
        }
    }

    #endregion

    #region 開啟視窗
    /// <summary>
    /// A window already current, or an open TalkWin or BuildingSpeedUpWin, is not opened again.
    /// Listed windows load at once; the rest load one at a time through LoadWindow.
    /// </summary>
    public void OpenWindow(string openWinName) {
        // Compares by name with Common.NowWin. Since CityWin never becomes NowWin, it can be
        // opened again.
        if (Common.NowWin != null && Common.NowWin.name == openWinName) {
            return;
        }
        if ((openWinName == "TalkWin" && TalkWin.Instance) || (openWinName == "BuildingSpeedUpWin" && BuildingSpeedUpWin.Instance)) {
            return;
        }
        // Windows on this list load synchronously through LoadRes and are instantiated in the same
        // frame, so their Instance can be used right after OpenWindow returns.
        if (openWinName == "BuildInfoWin" || openWinName == "ShipInfoWin" || openWinName == "VipExpWin" || openWinName == "NewGuideWin" || openWinName == "RichWin" || openWinName == "RelicsWin" || openWinName == "AcrossWin"||openWinName=="BattleReportWin"|| openWinName == "UnderAttackWin" || openWinName == "InformationWin" || openWinName == "ShipInfoWin" || openWinName == "MemberBoxWin" || openWinName == "SpecialSkillWin" || openWinName == "MapTipWin" || openWinName == "TalkWin" || openWinName == "PositionListWin" || openWinName == "HeadFunctionWin" || openWinName == "UserInfoWin" || openWinName == "NewHeroWin" || openWinName == "AreaTipWin" || openWinName == "DesTipWin" || openWinName == "BuyResWin" || openWinName == "BaseUpgradeWin" || openWinName == "ApplyFriendWin" || openWinName == "InviteLeagueWin" || openWinName == "ReportWin" || openWinName == "HelpWin") {
            LoadWindowNow(openWinName);
        }
        else {
            // While an async load holds the lock, the next window is loaded synchronously rather
            // than waiting.
            if (_isLockLoad) {
                LoadWindowNow(openWinName);
            }
            else {
                StartCoroutine(LoadWindow(openWinName));
            }
        }
    }

    /// <summary>
    /// ReadyLoadScene is set first because goBattle reads it; the polygon UI camera stays on only
    /// in the City scene.
    /// </summary>
    public void openScene(string __openSceneName) {
        Common.ReadyLoadScene = __openSceneName;

        // The polygon UI camera is turned on for City and turned off for every other scene.
        PolygonUICamera.gameObject.SetActive(__openSceneName == "City");

        // Battle hides CityWin and SysWin instead of destroying them, and closes the map and all
        // other windows.
        if (__openSceneName == "Battle") {
            if (CityWin.Instance) {
                CityWin.Instance.gameObject.SetActive(false);
            }
            if (SysWin.Instance) {
                SysWin.Instance.gameObject.SetActive(false);
            }
            if (Map.Instance) {
                Map.Instance.closeWin();
            }
            IncClass.closeAllWin();
        }
        else if (__openSceneName == "City") {
            if (Map.Instance) {
                Map.Instance.closeWin();
            }
            // Both City and Map ask the server for the shop discount again. getDiscount stores the
            // reply in Common.discount.
            Net.send(Data.GET_DISCOUNT);
        }
        else if (__openSceneName == "Map") {
            if (CityWin.Instance) {
                CityWin.Instance.gameObject.SetActive(false);
            }
            Net.send(Data.GET_DISCOUNT);
        }
        // An open ChooseBattleWin is destroyed whatever the target scene.
        if (ChooseBattleWin.Instance) {
            Destroy(ChooseBattleWin.Instance.gameObject);
        }
        // A LoadingWin that already exists is reused and made current; otherwise one is opened.
        if (LoadingWin.Instance == null) {
            OpenWindow("LoadingWin");
        }
        else {
            Common.NowWin = LoadingWin.Instance.gameObject;
            LoadingWin.Instance.openScene();
        }
    }

    /// <summary>
    /// Waits for the lock, so only one async window load runs at a time.
    /// </summary>
    IEnumerator LoadWindow(string openWinName) {
        while (_isLockLoad) {
            // The lock is checked again on each wait, so queued LoadWindow calls run one after
            // another.
            yield return Data.waitFixTime;
        }
        _isLockLoad = true;
        // Resources.LoadAsync takes a path inside a Resources folder, so the window name must
        // match that path.
        ResourceRequest request = Resources.LoadAsync(openWinName);

        while (!request.isDone) {
            yield return Data.waitFixTime;
        }
        // The cast gives null if the asset is not a GameObject.
        GameObject openWin = request.asset as GameObject;
        GameObject winGameObject = NGUITools.AddChild(Instance.gameObject, openWin);
        // The prefab name must also be a type name that Type.GetType can resolve, because that
        // component is added to the instance.
        Type __t = System.Type.GetType(openWinName);
        winGameObject.AddComponent(__t);
        winGameObject.name = openWinName;
        openWin.gameObject.SetActive(true);
        // CityWin never becomes NowWin, so the duplicate-open check in OpenWindow does not apply
        // to it.
        if (openWinName != "CityWin") {
            Common.NowWin = openWin;
        }
        // The lock is released only after the window is in place. A throw before this line would
        // leave it set.
        _isLockLoad = false;
    }

    /// <summary>
    /// Loads the window synchronously and builds it the same way as LoadWindow, without touching
    /// _isLockLoad.
    /// </summary>
    void LoadWindowNow(string openWinName) {
        GameObject openWin = LoadRes.loadRes(openWinName);
        GameObject winGameObject = NGUITools.AddChild(Instance.gameObject, openWin);
        Type __t = System.Type.GetType(openWinName);
        winGameObject.AddComponent(__t);
        winGameObject.name = openWinName;
        openWin.gameObject.SetActive(true);
        if (openWinName != "CityWin") {
            Common.NowWin = openWin;
        }
    }
    #endregion

    /// <summary>
    /// isPaying is cleared for every value, including unrecognized ones.
    /// </summary>
    public void closeWaitWin(string __str) {
        IncClass.hideWaitWin();
        // paySuccess reports the purchase using the order id, price and product name already
        // stored in Common. returnLogin and exitGame leave the session.
        if (__str == "paySuccess") {
            TDGAVirtualCurrency.OnChargeSuccess(Common.orderId.ToString());
            ReYunGame.Instance.Game_SetPayment(Common.orderId.ToString(), "AppStore", "1", Common.readyBuyRMB, 1, Common.productName, 1, Common.userVo.user_lv);
            TrackingIO.Instance.setryzf(Common.orderId.ToString(), "AppStore", "CNY", Common.readyBuyRMB);
        }
        else if (__str == "returnLogin") {
            IncClass.returnLoginWin(false);
        }
        else if (__str == "exitGame") {
            Application.Quit();
        }
        Common.isPaying = false;
    }
}
