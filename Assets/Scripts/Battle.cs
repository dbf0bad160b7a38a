/*
 * Runs one battle screen at a time on a single persistent object: Awake caches the UI once, and
 * initData resets all per-battle state and asks the server for either a live battle or a replay.
 * Replies enter through requestData, which routes them by message id. The load handlers spawn Rig
 * objects in the getBattleInfoList coroutine and register them in allRigList, the list every later
 * action searches through selectRig. Live action messages play moves and skills at once and queue
 * shots in actionList, which the fireAction coroutine drains, while replays receive every action
 * and reinforcement wave up front and play them by round in two coroutines. FixedUpdate clamps and
 * parallaxes the map, flies meteors and periodically asks the server which rigs are dead, while
 * map, rig and button clicks send move, target and auto-battle orders; closeWin sends the close
 * request, stops coroutines, destroys everything spawned and returns to the previous scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;


/// <summary>
/// One component per battle screen: Awake stores itself in the static Instance, which
/// battleOverGetReport reads, and the GameObject survives scene loads, so every battle reuses these
/// same fields and lists rather than getting a fresh object.
/// </summary>
public class Battle : MonoBehaviour
{
    ///场景摄像机
    public Camera mainCamera;
    ///触碰位置
    private Vector3 touchPosition;

    //区域
    private UIAnchor BottomLeft;
    /// <summary>
    /// TopRight and BottomLeft are kept as fields because Start and showHideRigName still look up
    /// buttons under them after Awake has finished; the other anchors are only locals in Awake.
    /// </summary>
    private UIAnchor TopRight;

    public UILabel chatTxt;

    /// <summary>
    /// Transparent click surface over the map. Start binds onMapClick and onMapPress to it, so map
    /// move orders come from here rather than from the map prefab.
    /// </summary>
    public UIPanel eventLayer;
    /// <summary>
    /// Scrolling container for the battlefield. Its local position is the negated focus point,
    /// moved by mapMoveTo and clamped on every fixed step by checkMapMove.
    /// </summary>
    public UIPanel mainLayer;
    /// <summary>
    /// Parent of every spawned Rig and of the rule place markers. closeWin destroys all of its
    /// children at once.
    /// </summary>
    public UIPanel rigLayer;
    /// <summary>
    /// Parent of short-lived objects: reward items, meteors and their blasts, skill effects and
    /// move markers. closeWin empties it as well.
    /// </summary>
    public UIPanel effectLayer;
    /// <summary>
    /// Receives the map prefab on each load; its four background panels are cached as bg1 to bg4.
    /// </summary>
    public UIPanel bgLayer;
    /// <summary>
    /// Besides the parallax, a live bg1 tells FixedUpdate that a map is loaded, so checkMapMove is
    /// skipped before the first load reply and after closeWin has destroyed the map.
    /// </summary>
    private UIPanel bg1;
    private UIPanel bg2;
    private UIPanel bg3;
    private UIPanel bg4;

    public UIPanel battleWin;

    /// <summary>
    /// Each hero adds one dot under this sprite in getBattleInfoList; closeWin removes all of them
    /// but emptyFrame.
    /// </summary>
    private UISprite miniMap;
    private UISprite emptyFrame;
    /// <summary>
    /// Rewritten on every tick of battleTimer with the remaining seconds formatted by
    /// IncClass.secondToTime.
    /// </summary>
    private UILabel battleTime;

    /// <summary>
    /// Five fixed head slots for the player's heroes. getBattleInfoList fills them in order, and
    /// chooseMoveTarget matches a clicked hero to a slot through the slot's _teamId.
    /// </summary>
    private ItemBattleHeroHead heroHead_1;
    private ItemBattleHeroHead heroHead_2;
    private ItemBattleHeroHead heroHead_3;
    private ItemBattleHeroHead heroHead_4;
    private ItemBattleHeroHead heroHead_5;

    /// <summary>
    /// Auto-battle toggle. Its normalSprite name doubles as the state: FunctionBt2_1 means on, and
    /// onMapClick switches it back to FunctionBt2_0.
    /// </summary>
    public UIButton battleActionBt1;
    /// <summary>
    /// Select-all toggle. FunctionBt1_1 on this sprite goes together with _isAllOrder being true,
    /// and chooseMyAllRig keeps the two in step.
    /// </summary>
    public UIButton battleActionBt2;

    /// <summary>
    /// Hidden in replays by setIsLookViewBattle, together with heroActBox.
    /// </summary>
    public GameObject heroPanel;
    public GameObject heroActBox;
    private UIButton formationBt;
    private UIButton stopBt;
    private UIButton moveBt;
    private UIButton backBt;
    /// <summary>
    /// Auto-skill toggle. Its sprite mirrors the AutoUseSkill_ PlayerPrefs key of the current user
    /// id, and is set in initData and changeAutoUseSkill.
    /// </summary>
    private UIButton autoBattleBt;
    private Vector3 startPoint;
    private Vector3 endPoint;
    private Vector3 speedVec3;
    /// <summary>
    /// True while a mapMoveTo tween runs; further mapMoveTo requests are dropped until mapMoveOver
    /// clears it.
    /// </summary>
    private bool _isMapMoving = false;

    /// <summary>
    /// Map size in map units from the load reply. Besides the scroll limits, it bounds the meteor
    /// start and end points in FixedUpdate.
    /// </summary>
    public float mapWidth = 0;
    public float mapHeight = 0;
    /// <summary>
    /// Largest scroll distance per axis. checkMapMove and mapMoveTo keep the layer offset between
    /// minus this value and minus half the screen.
    /// </summary>
    private float limitMapX = 0;
    private float limitMapY = 0;

    /// <summary>
    /// Visible only for live battles of type 13; holding it down shows winInfoBox with the story
    /// win and loss texts.
    /// </summary>
    private UIButton winTipBt;
    private GameObject skillTipBox;

    /// <summary>
    /// Shared notice box for auto-battle, select-all and replay messages. Its text is whatever the
    /// last of those wrote, and messageTipHideTimer hides it.
    /// </summary>
    public UISprite messageBox;
    public UILabel messageLabel;

    /// <summary>
    /// Every spawned rig of any side. selectRig searches it by _id, so a unit not in this list is
    /// silently skipped by every action handler. Entries are added only in getBattleInfoList and
    /// removed only by Clear.
    /// </summary>
    public List<Rig> allRigList = new List<Rig>();
    /// <summary>
    /// The player's own controllable units, excluding summoned copies and auto units. Select-all
    /// orders, map clicks and the move-line clearing in changeAutoBattle go through this list.
    /// </summary>
    public List<Rig> myRigList = new List<Rig>();
    /// <summary>
    /// Heroes of other camps that were not taken as the player's units.
    /// </summary>
    public List<Rig> enemyRigList = new List<Rig>();

    /// <summary>
    /// Queue of fire actions (type 3). addFireAction appends and fireAction plays from index 0, so
    /// shots play in arrival order.
    /// </summary>
    private List<proto_battle_action_info> actionList = new List<proto_battle_action_info>();
    /// <summary>
    /// Rules parsed from battle_info. loadRule applies them after an army batch has spawned,
    /// because rules 9 and 10 look rigs up by army id.
    /// </summary>
    private List<BattleRule> ruleList = new List<BattleRule>();

    /// <summary>
    /// Meteors currently in flight. An entry leaves either on impact in FixedUpdate or when its
    /// tween ends in stoneMoveOver, and FixedUpdate spawns none while 12 are listed.
    /// </summary>
    private List<GameObject> stoneList = new List<GameObject>();
    /// <summary>
    /// Replay only: one entry per camp with its user ids, read by the recolouring pass at the end
    /// of getBattleInfoList.
    /// </summary>
    private List<UserCampsVo> userCampsList = new List<UserCampsVo>();

    private GameObject winInfoBox;
    private UILabel winInfo;
    private UILabel lossInfo;
    /// <summary>
    /// Loaded from the IsShowRigName PlayerPrefs key; each new hero's name label starts with this
    /// visibility.
    /// </summary>
    public bool isShowRigName = false;

    /// <summary>
    /// The player's camp, set only by the live load. Names, HP bars and minimap dots compare each
    /// rig's camp with it; replays leave it at 0 and recolour later with a local value.
    /// </summary>
    public long userCamps = 0;
    /// <summary>
    /// Battle type from the load reply, separate from Common.battleType; the replay recolouring
    /// pass checks it.
    /// </summary>
    public int battleType = 0;
    /// <summary>
    /// Remaining seconds, counted down by battleTimer.
    /// </summary>
    private int battleTimeSecond = 0;

    /// <summary>
    /// Head slot currently selected. onMapClick and chooseMoveTarget send orders for its rig, and
    /// chooseMyAllRig sets it back to null when select-all goes off.
    /// </summary>
    public ItemBattleHeroHead nowTeamHead = null;
    /// <summary>
    /// Reset to null whenever the event layer is pressed.
    /// </summary>
    public Rig nowTeam = null;
    /// <summary>
    /// FirePoint prefab loaded once in Start. getBattleInfoList adds a copy under each rig sprite
    /// for every fire point.
    /// </summary>
    private GameObject fireGameObject = null;

    /// <summary>
    /// True while videoArmyAction is still releasing replay waves; battleOverGetReport waits on it.
    /// </summary>
    private bool isHaveHelpArmy = false;
    /// <summary>
    /// When true, map clicks and clicks on enemies order every living hero in myRigList at once.
    /// </summary>
    public bool _isAllOrder = false;

    public static Battle Instance;

    private int[] tipTime = new int[6];
    /// <summary>
    /// Raised by checkBackTimer after 8 s and lowered by FixedUpdate when it sends a death check.
    /// </summary>
    private bool isCheckBack = false;

    /// <summary>
    /// Makes loadRes and loadResVideo close the loading window only on the first load reply of a
    /// battle; initData sets it again.
    /// </summary>
    private bool isFirstLoad = true;

    /// <summary>
    /// Count of failed tries for the action at the head of actionList, reset when that action
    /// leaves the queue.
    /// </summary>
    private int __checkNum = 0;

    void Awake()
    {
        // Awake runs once for this persistent object. Every UI reference is found by child path,
        // so a renamed child in the prefab makes Find return null and the chained GetComponent
        // throw here.
        Instance = this;

        // Kept across scenes. initData resets it for each battle, and closeWin deactivates it.
        DontDestroyOnLoad(this.gameObject);

        // All anchors and the screen-to-map conversion depend on this UI camera from Main.
        mainCamera = Main.Instance.UIMainCamera.GetComponent<Camera>();

        battleWin = this.transform.Find("BattleWin").GetComponent<UIPanel>();
        TopRight = battleWin.transform.Find("TopRight").GetComponent<UIAnchor>();
        UIAnchor TopMid = battleWin.transform.Find("Top").GetComponent<UIAnchor>();
        BottomLeft = battleWin.transform.Find("BottomLeft").GetComponent<UIAnchor>();
        UIAnchor BottomRight = battleWin.transform.Find("BottomRight").GetComponent<UIAnchor>();
        UIAnchor TopLeft = battleWin.transform.Find("TopLeft").GetComponent<UIAnchor>();
        UIAnchor BottomMid = battleWin.transform.Find("Bottom").GetComponent<UIAnchor>();
        // Each anchor positions itself against the UI camera assigned here.
        TopRight.uiCamera = mainCamera;
        TopMid.uiCamera = mainCamera;
        BottomLeft.uiCamera = mainCamera;
        BottomRight.uiCamera = mainCamera;
        TopLeft.uiCamera = mainCamera;

        chatTxt = BottomLeft.transform.Find("chatBt/chatTxt").GetComponent<UILabel>();

        miniMap = TopRight.transform.Find("miniMapBox/miniMap").GetComponent<UISprite>();
        emptyFrame = miniMap.transform.Find("emptyFrame").GetComponent<UISprite>();
        battleTime = battleWin.transform.Find("TopRight/miniMapBox/battleTime").GetComponent<UILabel>();

        messageBox = TopMid.transform.Find("messageBox").GetComponent<UISprite>();
        messageLabel = messageBox.transform.Find("messageLabel").GetComponent<UILabel>();

        heroPanel = BottomRight.transform.Find("heroPanel").gameObject;
        skillTipBox = heroPanel.transform.Find("skillTipBox").gameObject;
        // The head components are added at runtime, one per box; since Awake runs only once, no
        // box gets a second component.
        heroHead_1 = heroPanel.transform.Find("heroBox1").gameObject.AddComponent<ItemBattleHeroHead>();
        heroHead_2 = heroPanel.transform.Find("heroBox2").gameObject.AddComponent<ItemBattleHeroHead>();
        heroHead_3 = heroPanel.transform.Find("heroBox3").gameObject.AddComponent<ItemBattleHeroHead>();
        heroHead_4 = heroPanel.transform.Find("heroBox4").gameObject.AddComponent<ItemBattleHeroHead>();
        heroHead_5 = heroPanel.transform.Find("heroBox5").gameObject.AddComponent<ItemBattleHeroHead>();

        // heroActBox holds the auto-battle, select-all and auto-skill buttons, and replays hide
        // it.
        heroActBox = BottomRight.transform.Find("heroActBox").gameObject;
        battleActionBt1 = heroActBox.transform.Find("battleActionBt1").GetComponent<UIButton>();
        battleActionBt2 = heroActBox.transform.Find("battleActionBt2").GetComponent<UIButton>();
        autoBattleBt = heroActBox.transform.Find("autoBattleBt").GetComponent<UIButton>();

        winTipBt = TopLeft.transform.Find("winTipBt").GetComponent<UIButton>();
        winInfoBox = TopLeft.transform.Find("winInfoBox").gameObject;
        winInfo = winInfoBox.transform.Find("winInfo").GetComponent<UILabel>();
        lossInfo = winInfoBox.transform.Find("lossInfo").GetComponent<UILabel>();
    }

    // Use this for initialization
    void Start()
    {
        // Loaded before initData sends the first request, so it is ready when the spawn coroutines
        // clone it for fire points.
        fireGameObject = LoadRes.loadRes("FirePoint");

        // Listeners are bound only here. Later battles only rerun initData, so they reuse these
        // bindings.
        UIEventListener.Get(eventLayer.gameObject).onClick = onMapClick;
        UIEventListener.Get(eventLayer.gameObject).onPress = onMapPress;
        UIEventListener.Get(BottomLeft.transform.Find("chatBt").gameObject).onClick = openChatWin;

        UIEventListener.Get(TopRight.transform.Find("hideNameBt").gameObject).onClick = showHideRigName;

        UIEventListener.Get(battleActionBt1.gameObject).onClick = changeAutoBattle;
        UIEventListener.Get(battleActionBt2.gameObject).onClick = chooseMyAllRig;
        UIEventListener.Get(autoBattleBt.gameObject).onClick = changeAutoUseSkill;
        UIEventListener.Get(battleWin.transform.Find("TopLeft/closeBt").gameObject).onClick = clickCloseWin;

        UIEventListener.Get(winTipBt.gameObject).onPress = showWinTip;
        // Start runs once per object, so any later battle on this object has to go through
        // initData to reset state and send its request.
        initData();
    }

    /// <summary>
    /// 初始化战斗数据并请求战斗信息
    /// </summary>
    public void initData()
    {
        // Reactivation comes first: closeWin leaves the object inactive, and the StartCoroutine
        // call at the end of this method needs an active object.
        this.gameObject.SetActive(true);
        winInfoBox.gameObject.SetActive(false);
        skillTipBox.gameObject.SetActive(false);

        // Heads are cleared before the lists so that no slot keeps a rig from the previous battle.
        heroHead_1.clearData();
        heroHead_2.clearData();
        heroHead_3.clearData();
        heroHead_4.clearData();
        heroHead_5.clearData();

        // The previous battle's rig objects were destroyed by closeWin; these resets drop the
        // references that still point at them.
        userCamps = 0;
        battleType = 0;
        battleTimeSecond = 0;
        nowTeamHead = null;
        nowTeam = null;

        allRigList.Clear();
        stoneList.Clear();
        myRigList.Clear();
        enemyRigList.Clear();
        actionList.Clear();
        ruleList.Clear();
        userCampsList.Clear();

        // All per-battle state is reset because this object survives scene loads and is reused.
        tipTime = new int[6];
        isHaveHelpArmy = false;
        _isAllOrder = false;
        isFirstLoad = true;

        //随机背景音乐
        int musicNum = UnityEngine.Random.Range(0, 3);
        // Random.Range with int arguments excludes the upper bound, so musicNum is 0, 1 or 2, one
        // track each.
        if (musicNum == 0)
        {
            SoundAction.PlayMusic("pvp");
        }
        else if (musicNum == 1)
        {
            SoundAction.PlayMusic("pvb");
        }
        else
        {
            SoundAction.PlayMusic("pvn");
        }

        // For battle type 19 the index flag comes from baseBattleType.
        if (Common.battleType == 19)
        {
            Common.isIndex = Common.baseBattleType == 1;
        }

        // Mode 1 is a live battle and requests 10200. Mode 2 is a replay, requests 10252 and hides
        // the controls.
        if (Common.openBattleType == 1)
        {
            // Live battles start with the controls visible; the replay branch below hides them.
            setIsLookViewBattle(false);

            // A 10200 reply is routed by requestData to loadRes.
            send_get_battle_info __send = new send_get_battle_info();
            __send.battle_id = Common.battleId;
            __send.is_index = Common.isIndex;
            Net.send(10200, __send);
        }
        else if (Common.openBattleType == 2)
        {
            setIsLookViewBattle(true);
            // Set after setIsLookViewBattle, which writes text 708, so text 533 is what the replay
            // shows.
            messageLabel.text = IncClass.Inter(533);

            send_get_battle_video __send = new send_get_battle_video();
            __send.battle_id = Common.battleId;
            __send.is_index = Common.isIndex;
            Net.send(10252, __send);
        }

        // The auto-skill choice is stored per user id, and skills fire at once when it is enabled.
        if (PlayerPrefs.GetInt("AutoUseSkill_" + Common.userId) == 1)
        {
            // The toggle sprite is restored from the stored per-user flag at each battle start.
            autoBattleBt.normalSprite = "FunctionBt3_1";
            useAllSkill();
        }
        else
        {
            autoBattleBt.normalSprite = "FunctionBt3_0";
            // The button tip is shown only when new_step is 0.
            if (Common.userVo.new_step == 0)
            {
                IncClass.buttonTip(autoBattleBt);
            }
        }

        // Select-all always starts off, matching the _isAllOrder reset above.
        battleActionBt2.normalSprite = "FunctionBt1_0";

        // The win-tip button and its texts apply only to live battles of type 13, which also call
        // TDGAMission.OnBegin with the story id.
        winTipBt.gameObject.SetActive(Common.openBattleType == 1 && Common.battleType == 13);
        if (Common.openBattleType == 1 && Common.battleType == 13)
        {
            winInfo.text = Common.storyWinInfo;
            lossInfo.text = Common.storyLoseInfo;
            TDGAMission.OnBegin(Common.battleStoryId.ToString());
        }

        // Read before any rig spawns, so new name labels follow the stored choice.
        isShowRigName = PlayerPrefs.GetInt("IsShowRigName") == 1;

        Cache.clearCache();
        // fireAction loops until closeWin calls StopAllCoroutines, and each initData starts a new
        // one.
        StartCoroutine(fireAction());
    }

    /// <summary>
    /// onPress handler: s is true while pressed, so the info box shows only as long as the button
    /// is held down.
    /// </summary>
    private void showWinTip(GameObject go, bool s)
    {
        SoundAction.PlayUISound("buttonAll");

        winInfoBox.gameObject.SetActive(s);
    }

    private void openChatWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");

        Main.Instance.OpenWindow("ChatWin");
    }

    private void showHelpBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");

        battleWin.transform.Find("rigTypeTipBox").gameObject.SetActive(true);
    }

    /// <summary>
    /// 改变宝物的自动技能
    /// </summary>
    private void changeAutoUseSkill(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");

        // Turning the flag on also fires every head's skill at once; turning it off only changes
        // the flag and the sprite.
        if (PlayerPrefs.GetInt("AutoUseSkill_" + Common.userId) == 1)
        {
            PlayerPrefs.SetInt("AutoUseSkill_" + Common.userId, 0);
            autoBattleBt.normalSprite = "FunctionBt3_0";
        }
        else
        {
            PlayerPrefs.SetInt("AutoUseSkill_" + Common.userId, 1);
            autoBattleBt.normalSprite = "FunctionBt3_1";
            useAllSkill();
        }
    }

    // 使用所有技能
    private void useAllSkill()
    {
        // Each head gets a null sender, in slot order 1 to 5.
        heroHead_1.useSkill(null);
        heroHead_2.useSkill(null);
        heroHead_3.useSkill(null);
        heroHead_4.useSkill(null);
        heroHead_5.useSkill(null);
    }

    /// <summary>
    /// 选择所有我方战将
    /// </summary>
    public void chooseMyAllRig(GameObject go)
    {
        // The sprite name on battleActionBt2 is read as the current toggle state.
        SoundAction.PlayUISound("buttonAll");

        // A null sender, as from chooseMoveTarget, always turns all-order off and clears head
        // selections.
        if (battleActionBt2.normalSprite == "FunctionBt1_0" && go != null)
        {
            // Turning on leaves existing head selections in place, and the loop below marks every
            // eligible hero as chosen.
            battleActionBt2.normalSprite = "FunctionBt1_1";

            _isAllOrder = true;
        }
        else
        {
            battleActionBt2.normalSprite = "FunctionBt1_0";
            _isAllOrder = false;

            // Turning off also drops the single-head selection and unmarks each head's rig.
            nowTeamHead = null;
            heroHead_1.cancelChoose(heroHead_1._rig);
            heroHead_2.cancelChoose(heroHead_2._rig);
            heroHead_3.cancelChoose(heroHead_3._rig);
            heroHead_4.cancelChoose(heroHead_4._rig);
            heroHead_5.cancelChoose(heroHead_5._rig);
        }

        //显示提示
        messageBox.gameObject.SetActive(_isAllOrder);
        // The label text is written either way, but the box shows only when all-order is on.
        messageLabel.text = IncClass.Inter(710);

        // The tip hides after 3 s only when all-order was switched on.
        CancelInvoke("messageTipHideTimer");
        if (_isAllOrder)
        {
            Invoke("messageTipHideTimer", 3);
        }

        for (int i = 0; i < myRigList.Count; i++)
        {
            Rig rig = myRigList[i];
            if (rig == null)
            {
                continue;
            }

            // Auto and tower units never take part in group selection.
            if (rig._isAuto)
            {
                continue;
            }

            if (rig._isTower)
            {
                continue;
            }

            // Heroes at 0 HP or below keep whatever selection mark they had.
            if (rig._isHero && rig._nowHp > 0)
            {
                if (_isAllOrder)
                {
                    rig.chooseTeam();
                }
                else
                {
                    rig.cancelChoose();
                }
            }
        }
    }

    /// <summary>
    /// Network entry point. Net.recv decodes the payload for its header id, then the switch routes
    /// it to a handler, and ids not listed go to IncClass.getResult. An exception inside a handler
    /// is logged and reported, so later messages are still handled.
    /// </summary>
    public void requestData(ServerData e)
    {
        // Messages that arrive while the screen is inactive are dropped without being decoded.
        if (!isActiveAndEnabled)
        {
            return;
        }

        ushort headData = e.HeadData;
        object obj = Net.recv(headData, e._data);

        try
        {
            switch (headData)
            {
                case 10200://加载战斗
                    loadRes(obj);
                    break;
                case 10250://战斗行为
                    battleAction(obj);
                    break;
                case 10206://增援
                    getReinforcements(obj);
                    break;
                case 10207://准备结束战斗
                    readyBattleOver();
                    break;
                case 10252://战斗回放
                    getBattleVideo(obj);
                    break;
                case 10258://掉落物品
                    getRewardItem(obj);
                    break;
                case 10259://技能数
                    getSkillNum(obj);
                    break;
                case 10260://剧情对话
                    getTalkStep(obj);
                    break;
                case 10261://死亡检查
                    checkIsDead(obj);
                    break;
                default:
                    IncClass.getResult(obj);
                    break;
            }
        }
        catch (Exception ex)
        {
            // Only the stack trace is logged; the exception itself goes to BuglyAgent together
            // with this object's name.
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, this.name);
        }
    }

    /// <summary>
    /// The server lists rigs it has confirmed dead, and each one found starts its death.
    /// </summary>
    private void checkIsDead(object obj)
    {
        recv_ref_battle_rig rVo = (recv_ref_battle_rig)obj;
        for (int i = 0; i < rVo.bid_list.Count; i++)
        {
            // Ids with no spawned rig are skipped.
            Rig rig = selectRig(rVo.bid_list[i]);
            if (rig)
            {
                rig.readyDead(null);
            }
        }
    }

    private void getTalkStep(object obj)
    {
        recv_battle_send_new_step rVo = (recv_battle_send_new_step)obj;
        // Only shared Common fields change here; battle state and timers are untouched.
        Common.talkStep = rVo.new_step;
        Common.talkStepSortId = rVo.sort_id;

        Main.Instance.OpenWindow("TalkWin");
    }

    /// <summary>
    /// 准备结束战斗
    /// </summary>
    private void readyBattleOver()
    {
        CancelInvoke("battleOverTimer");
        // Each 10207 pushes the report back by 4 s from the latest notice.
        Invoke("battleOverTimer", 4);
    }

    /// <summary>
    /// 返回技能编号
    /// </summary>
    /// <param name="obj"></param>
    private void getSkillNum(object obj)
    {
        recv_battle_skill_hit rVo = (recv_battle_skill_hit)obj;
        long targetBid = rVo.id;
        int skillNum = rVo.skill_num;

        // The rig is looked up before the result check, so a reply for an unknown id still reaches
        // the error tip when auto-skill is off.
        Rig targetRig = selectRig(targetBid);
        // Result 0 means the skill fired, so the cooldown starts from its full length. Any other
        // result clears the cooldown, and the error tip is shown only when auto-skill is off.
        if (rVo.result == 0)
        {
            if (targetRig)
            {
                targetRig.heroHead._nowCoolTime = targetRig.heroHead._coolTime;
                targetRig.heroHead.initSkillNum(skillNum);
            }
        }
        else
        {
            if (targetRig)
            {
                targetRig.heroHead._nowCoolTime = 0;
            }

            if (PlayerPrefs.GetInt("AutoUseSkill_" + Common.userId) == 0)
            {
                IncClass.tipTextWin(rVo.result);
            }
        }
    }

    private void getRewardItem(object obj)
    {
        // The prefab is loaded once per message and cloned once per entry, and an empty goods_list
        // spawns nothing.
        GameObject goodsPrefab = LoadRes.loadRes("BattleGoods");

        recv_battle_goods rVo = (recv_battle_goods)obj;
        for (int i = 0; i < rVo.goods_list.Count; i++)
        {
            proto_battle_goods_info aVo = rVo.goods_list[i];
            float _x = aVo.x;
            float _y = aVo.y;

            GameObject goods = NGUITools.AddChild(effectLayer.gameObject, goodsPrefab);
            goods.transform.localPosition = new Vector2(_x, _y);
            // The reward items fly to the middle hero slot over 2 s, and each is destroyed in
            // battleGoodsFlyEnd.
            Vector2 startPoint = goods.transform.position;
            Vector2 endPoint = heroHead_3.transform.position;

            // onCompleteParams passes the item itself, so battleGoodsFlyEnd destroys exactly the
            // object that arrived and plays one sound per item.
            iTween.MoveTo(goods, iTween.Hash("x", endPoint.x, "y", endPoint.y, "time", 2f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true, "onComplete", "battleGoodsFlyEnd", "onCompleteTarget", this.gameObject, "onCompleteParams", goods));
        }
    }

    private void battleGoodsFlyEnd(GameObject __item)
    {
        Destroy(__item);
        SoundAction.PlayUISound("battleGoodsSound");
    }

    /// <summary>
    /// Replay entry point. After the over check, it builds the battle through loadResVideo, then
    /// starts two coroutines that run side by side: one plays actions by round and one releases
    /// reinforcement waves by round. Any exception here closes the window.
    /// </summary>
    private void getBattleVideo(object obj)
    {
        try
        {
            recv_get_battle_video rVo = (recv_get_battle_video)obj;

            bool isOver = rVo.is_over;
            if (isOver)
            {
                IncClass.tipTextWin(537);
                Invoke("timerClose", 1);
                return;
            }

            heroActBox.gameObject.SetActive(false);

            //联盟战，少于2个阵营，会结束回放
            int __campsNum = rVo.battle_info.army_list.GroupBy((n) => n.camps).Count();
            // With one camp or none, the replay report opens after 10 s. For example, armies whose
            // camps are 4, 4 and 4 form one group and start that timer.
            if (__campsNum <= 1)
            {
                Invoke("videoBattleOverTimer", 10);
            }

            // The first army batch starts spawning here, before the action coroutines run. Actions
            // that name rigs not yet spawned are skipped or, for queued shots, retried by their
            // handlers.
            loadResVideo(rVo);
            StartCoroutine(videoActionList(rVo.action_list));
            StartCoroutine(videoArmyAction(rVo.army_list));
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
            BuglyAgent.ReportException(e, "getBattleVideo");
            closeWin();
        }
    }

    private void videoBattleOverTimer()
    {
        // Unlike battleOverGetReport, this path opens the report without checking isHaveHelpArmy
        // or whether this object is active.
        Main.Instance.OpenWindow("BattleReportWin");
        BattleReportWin.Instance.battleId = Common.battleId;
        CancelInvoke("battleTimer");
    }

    /// <summary>
    /// 回放战斗队伍
    /// </summary>
    /// <param name="__armyList"></param>
    /// <returns></returns>
    private IEnumerator videoArmyAction(List<recv_battle_ref_team_info> __armyList)
    {
        // Wave timing is measured from round 0, the same base that videoActionList uses, so waves
        // and actions line up by round.
        int __preRound = 0;
        // While waves are still pending, battleOverGetReport does not open the report for a
        // replay.
        isHaveHelpArmy = true;

        // OrderBy is a stable sort, so waves that share a round keep their list order.
        __armyList = __armyList.OrderBy(n => n.atk_round).ToList();

        for (int preI = 0; preI < __armyList.Count; preI++)
        {
            int __round = __armyList[preI].atk_round;
            // Reinforcement waves wait 0.5 s per round of difference. Rounds 0, 4 and 6 give
            // pauses of 0, 2 and 1 seconds. The list is sorted by atk_round first, so the pause is
            // never negative.
            yield return new WaitForSeconds(0.5f * (__round - __preRound));
            __preRound = __round;

            // Each wave spawns in its own coroutine, so slow spawning of one wave does not delay
            // the timing of the next.
            StartCoroutine(getBattleInfoList(__armyList[preI].army_list));
        }

        isHaveHelpArmy = false;
    }

    /// <summary>
    /// 播放战斗视频
    /// </summary>
    private IEnumerator videoActionList(List<recv_battle_action> __actionList)
    {
        int __preRound = 0;
        // Stable sort by round, so actions of the same round keep their server order.
        __actionList = __actionList.OrderBy(n => n.atk_round).ToList();

        for (int preI = 0; preI < __actionList.Count; preI++)
        {
            int __round = __actionList[preI].atk_round;
            // The coroutine waits 0.5 s times the gap to the previous round, then runs all actions
            // of the round at once.
            yield return new WaitForSeconds(0.5f * (__round - __preRound));
            __preRound = __round;

            for (int j = 0; j < __actionList[preI].action_list.Count; j++)
            {
                proto_battle_action_info aVo = __actionList[preI].action_list[j];
                int aType = aVo.action_type;

                //移动动作
                if (aType == 2)
                {
                    // Only types 2, 3 and 4 are played. Unlike battleAction, nested skill entries
                    // are not played on their own here, and useSkill drops them from the target
                    // list.
                    doMoveAction(aVo);
                }
                else if (aType == 3)//开火动作
                {
                    addFireAction(aVo);
                }
                //技能动作
                else if (aType == 4)
                {
                    useSkill(aVo);
                }
            }
        }
    }

    /// <summary>
    /// 更多增援战斗队伍
    /// </summary>
    /// <param name="obj"></param>
    private void getReinforcements(object obj)
    {
        // The flag set here makes getBattleInfoList play the spawn effect and scale-in for rigs
        // created from this list; rigs that already exist are only updated.
        recv_battle_ref_team_info rVo = (recv_battle_ref_team_info)obj;
        for (int i = 0; i < rVo.army_list.Count; i++)
        {
            rVo.army_list[i].is_reinforcements = true;
        }
        StartCoroutine(getBattleInfoList(rVo.army_list));
    }

    /// <summary>
    /// 加载战斗
    /// </summary>
    private void loadRes(object obj)
    {
        recv_get_battle_info rVo = (recv_get_battle_info)obj;

        bool isOver = rVo.is_over;
        // A finished battle shows the tip and closes after 1 s without loading anything.
        if (isOver)
        {
            IncClass.tipTextWin(536);
            Invoke("timerClose", 1);
            return;
        }

        startLoad(obj);

        // The loading window is closed once startLoad has started spawning, not after spawning
        // ends.
        if (isFirstLoad)
        {
            isFirstLoad = false;
            if (LoadingWin.Instance && LoadingWin.Instance.isActiveAndEnabled)
            {
                LoadingWin.Instance.readyCloseWin();
            }
        }
    }

    private void startLoad(object obj)
    {
        recv_get_battle_info rVo = (recv_get_battle_info)obj;
        // Stored before spawning starts, since getBattleInfoList colours each hero by comparing
        // its camp with this value.
        userCamps = rVo.user_camps;

        List<proto_battle_rule_info> ruleList_data = rVo.battle_info.rule_list;
        // A null rule list is allowed, and rules from every load reply accumulate in ruleList.
        if (ruleList_data != null)
        {
            for (int i = 0; i < rVo.battle_info.rule_list.Count; i++)
            {
                proto_battle_rule_info rule = ruleList_data[i];
                BattleRule __battleRule = new BattleRule();
                __battleRule.ruleId = rule.rule_id;
                __battleRule.ruleStr = rule.tool;
                this.ruleList.Add(__battleRule);
            }
        }

        // The reply's is_index replaces the value sent in the request, so later requests carry the
        // server's value.
        Common.isIndex = rVo.battle_info.is_index;
        battleType = rVo.battle_info.battle_type;
        // Remaining seconds equal end_time minus begin_time, and battleTimer counts this down by
        // one each second.
        battleTimeSecond = rVo.battle_info.end_time - rVo.battle_info.begin_time;

        string mapPic = rVo.battle_info.map_pic;
        int width = rVo.battle_info.width;
        int height = rVo.battle_info.height;
        int isMyturn = rVo.order;

        // Guarded so that a reload of the same battle does not start a second one-second
        // countdown.
        if (!IsInvoking("battleTimer"))
            InvokeRepeating("battleTimer", 0, 1);

        mapWidth = width;
        mapHeight = height;
        // Live battles allow scrolling right up to the map width.
        limitMapX = mapWidth;
        limitMapY = mapHeight;

        // Each load reply adds another map instance under bgLayer, and bg1 to bg4 point at the
        // newest one.
        GameObject mapPrefab = LoadRes.loadRes(mapPic);
        UIPanel mapObj = NGUITools.AddChild(bgLayer.gameObject, mapPrefab).GetComponent<UIPanel>();
        bg1 = mapObj.transform.Find("battleMapBg1").GetComponent<UIPanel>();
        bg2 = mapObj.transform.Find("battleMapBg2").GetComponent<UIPanel>();
        bg3 = mapObj.transform.Find("battleMapBg3").GetComponent<UIPanel>();
        bg4 = mapObj.transform.Find("battleMapBg4").GetComponent<UIPanel>();

        // Spawning runs as a coroutine, so this returns before any rig exists.
        StartCoroutine(getBattleInfoList(rVo.battle_info.army_list));
    }

    private void loadResVideo(recv_get_battle_video __rVo)
    {
        bool isOver = __rVo.is_over;
        if (isOver)
        {
            IncClass.tipTextWin(536);
            Invoke("timerClose", 1);
            return;
        }

        startLoadVideo(__rVo);

        if (isFirstLoad)
        {
            isFirstLoad = false;

            if (LoadingWin.Instance && LoadingWin.Instance.isActiveAndEnabled)
            {
                LoadingWin.Instance.readyCloseWin();
            }
        }
    }

    private void startLoadVideo(object obj)
    {
        recv_get_battle_video rVo = (recv_get_battle_video)obj;

        //联盟战阵营数据
        if (Common.openBattleType == 2)
        {
            // Each camp becomes one UserCampsVo with its user ids; a user listed in two camps
            // appears in both entries.
            for (int i = 0; i < rVo.battle_info.camps_list.Count; i++)
            {
                proto_battle_camps_info __battleCamps = rVo.battle_info.camps_list[i];
                List<long> __userIdList = __battleCamps.user_list;

                long __camps = __battleCamps.camps;
                UserCampsVo __cVo = new UserCampsVo();
                __cVo.camps = __camps;
                this.userCampsList.Add(__cVo);

                for (int j = 0; j < __userIdList.Count; j++)
                {
                    long __userId = __userIdList[j];
                    UserBattleVo __battleVo = new UserBattleVo();
                    __battleVo.userId = __userId;
                    __battleVo.camps = __camps;

                    __cVo.userIdList.Add(__userId);
                }
            }
        }

        List<proto_battle_rule_info> ruleList_data = rVo.battle_info.rule_list;
        if (ruleList_data != null)
        {
            for (int i = 0; i < rVo.battle_info.rule_list.Count; i++)
            {
                proto_battle_rule_info rule = ruleList_data[i];
                BattleRule __battleRule = new BattleRule();
                __battleRule.ruleId = rule.rule_id;
                __battleRule.ruleStr = rule.tool;
                this.ruleList.Add(__battleRule);
            }
        }

        Common.isIndex = rVo.battle_info.is_index;
        battleType = rVo.battle_info.battle_type;
        battleTimeSecond = rVo.battle_info.end_time - rVo.battle_info.begin_time;

        string mapPic = rVo.battle_info.map_pic;
        int width = rVo.battle_info.width;
        int height = rVo.battle_info.height;

        if (!IsInvoking("battleTimer"))
            InvokeRepeating("battleTimer", 0, 1);

        // Loaded with Resources.Load here rather than LoadRes.loadRes, so the map path must exist
        // under a Resources folder.
        UnityEngine.Object mapPrefab = Resources.Load(mapPic);
        UIPanel mapObj = (NGUITools.AddChild(bgLayer.gameObject, mapPrefab as GameObject).GetComponent<UIPanel>());
        bg1 = mapObj.transform.Find("battleMapBg1").GetComponent<UIPanel>();
        bg2 = mapObj.transform.Find("battleMapBg2").GetComponent<UIPanel>();
        bg3 = mapObj.transform.Find("battleMapBg3").GetComponent<UIPanel>();
        bg4 = mapObj.transform.Find("battleMapBg4").GetComponent<UIPanel>();

        mapWidth = width;
        mapHeight = height;
        // Replays limit scrolling to the map size minus half the screen. For example, a 3000-wide
        // map on a 1280 screen gives limitMapX 2360. Live battles use the full width.
        limitMapX = mapWidth - Common.ScreenWidth / 2;
        limitMapY = mapHeight - Common.ScreenHeight / 2;

        StartCoroutine(getBattleInfoList(rVo.battle_info.army_list));
    }

    /// <summary>
    /// 初始化战斗场景
    /// </summary>
    /// <param name="__rVos"></param>
    /// <returns></returns>
    IEnumerator getBattleInfoList(List<proto_battle_army_info> __rVos)
    {
        // Spawns or updates one Rig per army entry, pausing between entries, then applies the
        // rules and, in replays, recolours every hero by camp. The minimap dot prefab is loaded
        // once per batch.
        GameObject miniIcon = LoadRes.loadRes("MiniIcon");
        int heroHeadNum = myRigList.Count(n => n != null && n._isHero && n.heroHead != null);

        for (int i = 0; i < __rVos.Count; i++)
        {
            proto_battle_army_info armyVo = __rVos[i];

            // The pauses sit after this try block because C# does not allow yield return inside a
            // try that has a catch. A failing entry is logged and the loop goes on.
            try
            {
                int armyId = armyVo.army_id;

                long rigId = armyVo.rig_id;
                int rigRank = armyVo.rig_rank;
                string rigPic = armyVo.rig_pic;
                int rigLv = armyVo.rig_lv;
                string rigName = armyVo.rig_name;


                // _id is the key that every action uses through selectRig, while army_id is what
                // rules and chooseRig search by.
                int _id = armyVo.id;

                long userId = armyVo.user_id;
                bool isHero = armyVo.is_hero;
                string heroPic = armyVo.partner_pic;
                string heroName = armyVo.partner_name;
                float rotationSpeed = armyVo.rotation_speed;
                //速度加一点，因为步兵不动画会加快
                float speed = armyVo.speed * 1.1f;
                long camps = armyVo.camps;
                float atkRange = armyVo.atk_range;
                int rigTypeId = armyVo.rig_type_id;
                // Rig type 8 is a tower. Types 7, 8 and 10 count as buildings below.
                bool isTower = (rigTypeId == 8 ? true : false);
                bool isMainRig = armyVo.is_mian_rig;
                int nowHp = armyVo.now_hp;
                int maxHp = armyVo.max_hp;
                int mainId = armyVo.main_id;
                int _callTeamId = armyVo.call_team_id;

                int hero_rank = armyVo.hero_rank;

                float fly_px = armyVo.fly_px;
                float fly_py = armyVo.fly_py;

                // fly_px and fly_py are used only for soldiers that join a loaded hero, as their
                // formation offset.
                float _pxVec3X = fly_px;
                float _pxVec3Y = fly_py;

                int _x = armyVo.x;
                int _y = armyVo.y;

                GameObject rigPrefab = LoadRes.loadRes(rigPic);
                // A missing prefab continues straight to the next entry, which skips the pause
                // below.
                if (rigPrefab == null)
                {
                    Debug.Log("缺少RigPic资源，RigId：" + rigId + "  RigName:" + rigName);
                    continue;
                }

                // A rig with the same _id that already exists is reused and updated, not added
                // again. Spawn effects play only for new reinforcement rigs.
                Rig rig = allRigList.Find(n => n._id == _id);

                if (rig == null)
                {
                    // A new rig is an instance of the prefab under rigLayer with a Rig component
                    // added.
                    rig = NGUITools.AddChild(rigLayer.gameObject, rigPrefab).AddComponent<Rig>();
                    //特效
                    if (armyVo.is_reinforcements)
                    {
                        GameObject sendEffect = LoadRes.loadRes("Eff_Send1");
                        GameObject effObj = NGUITools.AddChild(rig.gameObject, sendEffect);
                        if (armyVo.is_hero)
                        {
                            SoundAction.PlayAudio("Send1_0", effObj.transform);
                        }

                        // The spawn flash is removed after 0.5 s, and the rig grows from zero
                        // scale over 0.45 s.
                        Destroy(effObj.gameObject, 0.5f);
                        iTween.ScaleFrom(rig.gameObject, new Vector3(0, 0, 0), 0.45f);
                    }
                }

                //战将
                rig.movie = rig.transform.Find("rigSprite").gameObject;
                // rigSprite is looked up without a check, so every rig prefab needs that child;
                // the click handler, fire points and alpha tweens all hang on it.
                if (isHero)
                {
                    // Star, level and HP sprites are optional, and each is wired only when the
                    // prefab has that child.
                    if (rigRank > 0 && rig.transform.Find("rigStar") != null)
                    {
                        rig.star = rig.transform.Find("rigStar").GetComponent<UISprite>();
                        if (rig.star)
                        {
                            // The star sprite fills by rank out of 5. For example, rank 3 gives
                            // fillAmount 0.6.
                            rig.star.fillAmount = rigRank / 5f;
                        }
                    }

                    if (rigLv > 0 && rig.transform.Find("rigLv") != null)
                    {
                        rig.rigLv = rig.transform.Find("rigLv").GetComponent<UISprite>();
                        if (rig.rigLv)
                        {
                            // For example, rigLv 3 selects the sprite named rigLv3.
                            rig.rigLv.spriteName = "rigLv" + rigLv;
                        }
                    }

                    if (rig.transform.Find("hpBg/hpPro") != null)
                    {
                        rig.hpPro = rig.transform.Find("hpBg/hpPro").GetComponent<UISprite>();
                    }

                    // Only heroes get a click handler, name label, HP sprite and minimap dot;
                    // soldiers are neither clickable nor shown on the minimap.
                    UIEventListener.Get(rig.movie.gameObject).onClick = chooseMoveTarget;
                    // UIDragScrollView forwards drags that start on the sprite to the enclosing
                    // NGUI scroll view.
                    rig.movie.AddComponent<UIDragScrollView>();
                    if (rig.transform.Find("rigName") != null)
                    {
                        rig.rigName = rig.transform.Find("rigName").GetComponent<UILabel>();
                        rig.rigName.gameObject.SetActive(isShowRigName);
                    }

                    // Name, HP bar and minimap dot colours: green for the player, yellow for the
                    // same camp, red for anyone else.
                    string rigNameColor = "[FFFFFF]";
                    UISprite _miniIcon = NGUITools.AddChild(miniMap.gameObject, miniIcon).GetComponent<UISprite>();
                    if (userId == Common.userId)
                    {
                        rigNameColor = "[46C714]";
                        _miniIcon.spriteName = "Spot0";
                        if (rig.hpPro != null)
                        {
                            rig.hpPro.spriteName = "HPImg0";
                        }
                    }
                    else if (camps == userCamps)
                    {
                        rigNameColor = "[FFFF00]";
                        _miniIcon.spriteName = "Spot1";
                        if (rig.hpPro != null)
                        {
                            rig.hpPro.spriteName = "HPImg1";
                        }
                    }
                    else
                    {
                        rigNameColor = "[FF2525]";
                        _miniIcon.spriteName = "Spot2";
                        if (rig.hpPro != null)
                        {
                            rig.hpPro.spriteName = "HPImg2";
                        }
                    }
                    if (rig.rigName != null)
                    {
                        // NGUI colour markup: the hex in brackets colours the name, and [-] ends
                        // the colour.
                        rig.rigName.text = rigNameColor + rigName + "[-]";
                    }
                    rig.miniIcon = _miniIcon;
                }

                //设置Rig火点
                List<proto_battle_fire_info> fireList_data = armyVo.fire_list;
                // One FirePoint per entry, each with its own copy of the FirePoint prefab under
                // the sprite.
                for (int j = 0; j < fireList_data.Count; j++)
                {
                    proto_battle_fire_info fVo = fireList_data[j];
                    FirePoint armyTemp = new FirePoint();
                    armyTemp._point = new Vector3(fVo.x, fVo.y);
                    armyTemp._nowHp = fVo.now_hp;
                    armyTemp._position = fVo.position;
                    armyTemp._isFire = fVo.is_fire;
                    armyTemp._effectName = fVo.effect_name;
                    armyTemp._soundEffect = fVo.sound_effect;
                    armyTemp._bombEffect = fVo.bomb_effect;
                    armyTemp._bombSound = fVo.bomb_sound;
                    armyTemp._fireNum = fVo.fire_num;
                    armyTemp._fireSpeed = fVo.fire_speed;
                    armyTemp._fireTime = fVo.fire_time;
                    armyTemp._weaponType = fVo.weapon_type;
                    armyTemp._coolTime = fVo.cool_time;
                    armyTemp._nowCoolTime = fVo.now_cool_time;
                    armyTemp._holdTime = fVo.hold_time;
                    armyTemp._holdSound = fVo.hold_sound;
                    armyTemp._skillId = fVo.skill_id;
                    armyTemp._skillPic = fVo.skill_pic;
                    armyTemp._skillNum = fVo.skill_num;

                    //火点
                    armyTemp._firePoint = NGUITools.AddChild(rig.movie.gameObject, fireGameObject);
                    armyTemp._firePoint.transform.localPosition = rig.transform.localPosition + armyTemp._point;
                    // A second fire point at the same position is not added, and the first one
                    // kept wins.
                    if (!rig._fireList.ContainsKey(armyTemp._position))
                    {
                        rig._fireList.Add(armyTemp._position, armyTemp);
                    }
                }

                //父炮台没有Data，而辅助火点取0，所以加一个默认数据
                if (!rig._fireList.ContainsKey(0))
                {
                    // The default point has only a position. Its skill and cooldown fields keep
                    // their defaults, and the head setup below copies those when fire_list has no
                    // position 0.
                    FirePoint armyTemp = new FirePoint();
                    armyTemp._point = new Vector3(0, 0, 0);
                    //火点
                    armyTemp._firePoint = NGUITools.AddChild(rig.movie.gameObject, fireGameObject);
                    armyTemp._firePoint.transform.localPosition = rig.transform.localPosition + armyTemp._point;
                    rig._fireList.Add(0, armyTemp);
                }

                // These fields are written on every call, so a repeated army entry refreshes an
                // existing rig.
                rig._armyId = armyId;
                rig._id = _id;
                rig._rigLv = rigLv;
                rig._rigName = rigName;
                rig._rigTypeId = rigTypeId;
                rig._teamId = mainId;
                rig._callTeamId = _callTeamId;
                rig._rigId = rigId;
                rig._rotationSpeed = rotationSpeed;
                // For example, a server speed of 200 becomes 220, and _oldSpeed keeps the same
                // raised value.
                rig._speed = speed;
                rig._oldSpeed = speed;
                rig._userId = userId;
                // The spawn point is also stored as the rig's own point; doMoveAction replaces it
                // with the current position before each move.
                rig._myPointVec = new Vector2(_x, _y);
                //先设置再获取坐标
                rig.transform.localPosition = new Vector2(_x, _y);
                rig._isHero = isHero;
                rig.heroPic = heroPic;
                rig._camps = camps;
                rig._atkRange = atkRange;
                rig._isTower = isTower;
                rig._isBuild = rigTypeId == 7 || rigTypeId == 8 || rigTypeId == 10 ? true : false;
                rig._isMainRig = isMainRig;
                // HP is copied from the entry, so a repeated entry can also update health.
                rig._nowHp = nowHp;
                rig._maxHp = maxHp;
                rig._isAuto = armyVo.is_auto;

                // Soldiers join their hero's formation only if the hero was loaded earlier in the
                // list. Otherwise the formation offset is also not applied.
                if (!isHero)
                {
                    Rig teamRig = selectRig(rig._teamId);
                    if (teamRig)
                    {
                        // The soldier-to-hero lookup uses _teamId, which holds main_id at this
                        // point.
                        teamRig._formationArmyList.Add(rig);
                        rig._pxVec = new Vector3(_pxVec3X, _pxVec3Y, 0);
                    }
                }

                // A rig that has a call team is also listed under that caller, if the caller is
                // already loaded.
                if (rig._callTeamId > 0)
                {
                    Rig callTeamRig = selectRig(rig._callTeamId);
                    if (callTeamRig)
                    {
                        callTeamRig._callArmyList.Add(rig);
                    }
                }

                // Contains guards the update path, where the rig was already found in allRigList
                // above.
                if (!allRigList.Contains(rig))
                {
                    allRigList.Add(rig);
                }

                //战符召唤士兵
                if (armyVo.is_copy)
                {
                    // A last_delete_time above 0 is handed to rig.autoDismiss.
                    if (armyVo.last_delete_time > 0)
                    {
                        rig.autoDismiss(armyVo.last_delete_time);
                    }
                    if (armyVo.user_id == Common.userId)
                    {
                        // The player's own summoned copies pulse between 0.4 and 0.8 alpha.
                        TweenAlpha.Begin(rig.movie.gameObject, 0, 0.4f, 0);
                        TweenAlpha tw = TweenAlpha.Begin(rig.movie.gameObject, 2f, 0.8f, 0);
                        tw.style = UITweener.Style.PingPong;
                    }
                }

                // Only the player's own non-copy, non-auto units are controllable, and at most
                // five heroes get a head slot. heroHeadNum starts from the slots already filled,
                // so later calls continue after them.
                if (rig._userId == Common.userId && !armyVo.is_copy && (heroHeadNum < 5 || rig.heroHead) && !armyVo.is_auto)
                {
                    if (Common.openBattleType == 1)
                    {
                        // In live battles the controls reappear as soon as any controllable unit
                        // of the player arrives.
                        setIsLookViewBattle(false);
                    }

                    // A reused rig is not added twice.
                    if (!myRigList.Contains(rig))
                    {
                        myRigList.Add(rig);
                    }
                    if (isHero)
                    {
                        // A hero's team id is its own id, so head selection and move orders find
                        // it through _teamId.
                        rig._teamId = rig._id;

                        // ++heroHeadNum increments before the comparison. For example, with two
                        // slots filled, the next new hero makes it 3 and takes heroHead_3, while a
                        // hero that already has a slot skips the increment.
                        ItemBattleHeroHead heroHead = null;
                        if (rig.heroHead)
                        {
                            // A hero sent again keeps the head slot it already has.
                            heroHead = rig.heroHead;
                        }
                        else if (++heroHeadNum == 1)
                        {
                            heroHead = heroHead_1;
                        }
                        else if (heroHeadNum == 2)
                        {
                            heroHead = heroHead_2;
                        }
                        else if (heroHeadNum == 3)
                        {
                            heroHead = heroHead_3;
                        }
                        else if (heroHeadNum == 4)
                        {
                            heroHead = heroHead_4;
                        }
                        else if (heroHeadNum == 5)
                        {
                            heroHead = heroHead_5;
                        }

                        // A reused slot is also refreshed with the new rank, HP and skill values
                        // below.
                        if (heroHead)
                        {
                            rig.heroHead = heroHead;
                            heroHead._rigRank = armyVo.rig_rank;
                            heroHead._heroRank = hero_rank;
                            heroHead._teamId = rig._teamId;
                            // Rig HP is cast to int for the head.
                            heroHead._nowHp = (int)rig._nowHp;
                            heroHead._maxHp = rig._maxHp;
                            heroHead._nowMp = rig._nowMp;
                            heroHead._maxMp = rig._maxMp;
                            heroHead._heroPic = rig.heroPic;
                            heroHead._rigPic = armyVo.rig_pic;
                            heroHead._userId = armyVo.user_id;

                            // Position 0 always exists by now because the default point is added
                            // above, so the head always takes its skill fields from it.
                            if (rig._fireList.ContainsKey(0))
                            {
                                FirePoint firePointTemp = rig._fireList[0];
                                heroHead._skillId = firePointTemp._skillId;
                                heroHead._coolTime = firePointTemp._coolTime;
                                heroHead._nowCoolTime = firePointTemp._nowCoolTime;
                                heroHead._skillNum = firePointTemp._skillNum;
                                heroHead._skillPic = firePointTemp._skillPic;
                            }

                            // The head's initData runs only after all its fields are set.
                            heroHead.initData();
                        }
                    }
                }
                else
                {
                    // Units the player cannot control go to enemyRigList only when they are heroes
                    // of another camp.
                    if (camps != userCamps)
                    {
                        if (isHero)
                        {
                            enemyRigList.Add(rig);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The army's rig_id is logged, and the report to BuglyAgent is tagged separately.
                Debug.Log("Rig Data Error:" + __rVos[i].rig_id);
                Debug.Log(ex.StackTrace);
                BuglyAgent.ReportException(ex, "Battle - loadRes");
            }
            // Loading pauses 0.1 s after each hero and one fixed step after other units, spreading
            // the spawning over several frames.
            if (armyVo.is_hero)
            {
                yield return new WaitForSeconds(0.1f);
            }
            else
            {
                yield return Data.waitFixTime;
            }
        }

        //加载战斗规则
        if (ruleList.Count > 0)
        {
            // Runs after the whole batch, since rules 9 and 10 need rigs by army id. A parse error
            // in any rule is caught here and stops the rest of that rule list.
            try
            {
                loadRule();
            }
            catch (Exception e)
            {
                Debug.Log(e.StackTrace);
                BuglyAgent.ReportException(e, "loadRule");
            }
        }

        //看战斗，处理角色颜色
        if (Common.openBattleType == 2)
        {
            // This local shadows the field. -1 means the viewer is in neither camp.
            long userCamps = -1;//-1为第三方视角

            // Outside alliance battles, the viewer's camp is the first camp whose user list
            // contains the viewer; if none does, the local stays -1.
            if (battleType != 5)//5为联盟战
            {
                List<UserCampsVo> campsList = userCampsList.FindAll(n => n.userIdList.Contains(Common.userId));
                if (campsList.Count > 0)
                {
                    userCamps = campsList[0].camps;
                }
            }

            // Seven colours for foreign players. For example, the first two foreign users get
            // [FF2525] and [FF00A2], and the eighth and every later one get [FF7F7F].
            string[] colorArr = { "[FF2525]", "[FF00A2]", "[C600FF]", "[4835FF]", "[FF4E00]", "[0AB7FF]", "[FF7F7F]" };
            int colorNum = 0;

            List<long> myRigUserIdList = new List<long>();
            foreach (UserCampsVo cVo in userCampsList)
            {
                long __camps = cVo.camps;
                foreach (long __userId in cVo.userIdList)
                {
                    try
                    {
                        // Each of the player's own ids is coloured only once.
                        if (myRigUserIdList.Contains(__userId))
                        {
                            continue;
                        }

                        string rigNameColor = string.Empty;

                        // In alliance battles the camp is compared with the viewer's league id
                        // instead of the local camp.
                        if (battleType == 5)
                        {
                            if (__camps == Common.userVo.league_id)
                            {
                                if (__userId == Common.userId)
                                {
                                    myRigUserIdList.Add(__userId);
                                    rigNameColor = "[46C714]";
                                }
                                else
                                {
                                    rigNameColor = "[FFFF00]";
                                }
                            }
                            else
                            {
                                // Once the palette runs out, every further foreign player gets the
                                // last colour.
                                if (colorNum > colorArr.Length - 1)
                                {
                                    colorNum = colorArr.Length - 1;
                                }
                                rigNameColor = colorArr[colorNum++];
                            }
                        }
                        else
                        {
                            if (__camps == userCamps)
                            {
                                if (__userId == Common.userId)
                                {
                                    myRigUserIdList.Add(__userId);
                                    rigNameColor = "[46C714]";
                                }
                                else
                                {
                                    rigNameColor = "[FFFF00]";
                                }
                            }
                            else
                            {
                                if (colorNum > colorArr.Length - 1)
                                {
                                    colorNum = colorArr.Length - 1;
                                }
                                rigNameColor = colorArr[colorNum++];
                            }
                        }

                        // All rigs of the user are fetched, but only heroes are recoloured, since
                        // only heroes have a name label, HP sprite and minimap dot.
                        List<Rig> __myRigList = allRigList.FindAll(n => n._userId == __userId);

                        foreach (Rig __myRig in __myRigList)
                        {
                            if (__myRig && __myRig._isHero)
                            {
                                if (__myRig.rigName != null)
                                {
                                    __myRig.rigName.text = rigNameColor + __myRig._rigName + "[-]";
                                }

                                // The HP sprite and minimap dot are picked by comparing the colour
                                // string, so green maps to set 0, yellow to set 1 and every
                                // palette colour to set 2.
                                if (rigNameColor == "[46C714]")
                                {
                                    if (__myRig.hpPro != null)
                                    {
                                        __myRig.hpPro.spriteName = "HPImg0";
                                    }
                                    __myRig.miniIcon.spriteName = "Spot0";
                                }
                                else if (rigNameColor == "[FFFF00]")
                                {
                                    if (__myRig.hpPro != null)
                                    {
                                        __myRig.hpPro.spriteName = "HPImg1";
                                    }
                                    __myRig.miniIcon.spriteName = "Spot1";
                                }
                                else
                                {
                                    if (__myRig.hpPro != null)
                                    {
                                        __myRig.hpPro.spriteName = "HPImg2";
                                    }
                                    __myRig.miniIcon.spriteName = "Spot2";
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failure for one user is logged by its message only, and the loop goes
                        // on with the next user.
                        Debug.Log(ex.Message);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 战斗规则
    /// </summary>
    private void loadRule()
    {
        // Rules 6 and 11 mark a map point, rules 9 and 10 mark a rig by army id, and other rule
        // ids are ignored. A rule naming an army that has not spawned adds nothing.
        for (int i = 0; i < ruleList.Count; i++)
        {
            BattleRule rule = ruleList[i];
            if (rule.ruleId == 6)
            {
                // Rule strings are comma-separated. Fields 1 and 2 are map x and y, and field 0 is
                // skipped. Rule 10 is a bare army id.
                string[] ruleArr = rule.ruleStr.Split(",".ToCharArray());
                // For example, a rule string whose second and third fields are 300 and 450 places
                // the marker at (300, 450).
                int _x = int.Parse(ruleArr[1]);
                int _y = int.Parse(ruleArr[2]);

                GameObject effectPrefab = LoadRes.loadRes("BattlePlaceEffect");
                GameObject effect = NGUITools.AddChild(rigLayer.gameObject, effectPrefab);
                effect.transform.localPosition = new Vector2(_x, _y);
            }
            else if (rule.ruleId == 9)
            {
                string[] ruleArr = rule.ruleStr.Split(",".ToCharArray());
                // For rule 9, field 1 holds the army id; rule 10 below parses the whole string as
                // the id.
                int _armyId = int.Parse(ruleArr[1]);
                Rig rig = allRigList.Find(n => n._armyId == _armyId);

                if (rig)
                {
                    GameObject targetEffect = LoadRes.loadRes("BattleRigEffect");
                    NGUITools.AddChild(rig.gameObject, targetEffect);
                }
            }
            else if (rule.ruleId == 10)
            {
                // int.Parse throws on anything but a bare integer, and the catch around loadRule
                // handles it.
                int _armyId = int.Parse(rule.ruleStr);
                Rig rig = allRigList.Find(n => n._armyId == _armyId);

                if (rig)
                {
                    GameObject targetEffect = LoadRes.loadRes("BattleRigEffect");
                    NGUITools.AddChild(rig.gameObject, targetEffect);
                }
            }
            else if (rule.ruleId == 11)
            {
                string[] ruleArr = rule.ruleStr.Split(",".ToCharArray());
                int _x = int.Parse(ruleArr[1]);
                int _y = int.Parse(ruleArr[2]);

                GameObject effectPrefab = LoadRes.loadRes("BattlePlaceEffect");
                GameObject effect = NGUITools.AddChild(rigLayer.gameObject, effectPrefab);
                effect.transform.localPosition = new Vector2(_x, _y);
            }
        }
    }

    /// <summary>
    /// 战斗行为
    /// </summary>
    private void battleAction(object obj)
    {
        // Live actions: moves and skills play at once, while fire actions wait in actionList for
        // fireAction.
        recv_battle_action rVo = (recv_battle_action)obj;
        for (int i = 0; i < rVo.action_list.Count; i++)
        {
            proto_battle_action_info aVo = rVo.action_list[i];
            int aType = aVo.action_type;

            //移动动作
            if (aType == 2)
            {
                doMoveAction(aVo);
            }
            else if (aType == 3)//开火动作
            {
                addFireAction(aVo);
            }
            else if (aType == 4)//技能动作
            {
                // Nested skill actions inside the target list are played before the outer skill.
                List<proto_battle_action_info> skillAttackList = aVo.target_list.FindAll(n => n.action_type == 4);
                for (int j = 0; j < skillAttackList.Count; j++)
                {
                    useSkill(skillAttackList[j]);
                }
                useSkill(aVo);
            }
        }
    }

    /// <summary>
    /// 使用技能
    /// </summary>
    private void useSkill(proto_battle_action_info __obj)
    {
        // Dispatches one skill action by id. A weapon_type of 98 is checked first, so it overrides
        // any skill id. Every branch looks its rigs up by id and skips entries whose rig is
        // missing.
        int skillId = __obj.skill_id;
        int sendId = __obj.send_id;
        int targetId = __obj.target_id;
        int weaponType = __obj.weapon_type;
        int sendPosition = __obj.send_position;

        // Nested skill entries are taken out here because battleAction plays them on their own.
        List<proto_battle_action_info> __targetList = __obj.target_list.FindAll(n => n.action_type != 4);
        Rig __sendHero = selectRig(sendId);
        if (__targetList == null)
        {
            __targetList = new List<proto_battle_action_info>();
        }

        //超级狙击
        if (weaponType == 98)
        {
            // Damage is applied directly with no projectile, and is_kill starts the death at once.
            for (int i = 0; i < __targetList.Count; i++)
            {
                proto_battle_action_info aVo = __targetList[i];
                int targetId1 = aVo.target_id;
                int hitHp = aVo.hit_hp;
                bool isKill = aVo.is_kill;

                Rig targetHero = selectRig(targetId1);
                if (targetHero)
                {
                    targetHero.changeHp(hitHp, 0);
                    if (isKill)
                    {
                        targetHero.readyDead(null);
                    }
                }
            }
        }
        else if (skillId == 1 || skillId == 2)//范围伤害
        {
            // Each target gets its own volley from the sender through skillFireManyMissile, with
            // that target's hit slot and HP.
            for (int i = 0; i < __targetList.Count; i++)
            {
                proto_battle_action_info aVo = __targetList[i];
                int targetId1 = aVo.target_id;
                int hitHp = aVo.hit_hp;
                bool isKill = aVo.is_kill;
                bool isBeHit = aVo.is_be_hit;
                int targetPosition = aVo.target_position;

                Rig targetHero = selectRig(targetId1);
                if (__sendHero && targetHero)
                {
                    __sendHero.skillFireManyMissile(sendPosition, targetPosition, targetHero, hitHp, isKill, isBeHit);
                }
            }
        }
        //范围伤害限制数量
        else if (skillId == 3 || skillId == 4 ||
            skillId == 20 || skillId == 21)
        {
            // Each target is hit by one bullet with no splash list, and the sender must still
            // exist.
            for (int i = 0; i < __targetList.Count; i++)
            {
                proto_battle_action_info aVo = __targetList[i];
                int targetId1 = aVo.target_id;
                int hitHp = aVo.hit_hp;
                bool isKill = aVo.is_kill;
                bool isNeedMiss = aVo.is_need_miss;
                int targetPosition = aVo.target_position;

                Rig targetHero = selectRig(targetId1);
                if (__sendHero && targetHero)
                {
                    bulletAction(sendPosition, targetPosition, sendId, targetId1, hitHp, 0, isKill, isNeedMiss, null);
                }
            }
        }
        //战争召唤
        else if (skillId == 5)
        {
            // is_team is passed to holdFormation unchanged.
            bool isTeam = __obj.is_team;
            if (__sendHero)
            {
                __sendHero.holdFormation(isTeam);
            }
        }
        //改变阴晴
        else if (skillId == 6)
        {
            // The target effect prefab loads at once, while the sender effect loads
            // asynchronously. The callback captures __sendHero and __targetList, and the Unity
            // null checks inside it skip rigs destroyed before it runs.
            GameObject buffPrefab = LoadRes.loadRes("ItemSkillEff006");
            LoadRes.Instance.loadResAysn("Skill_6", (object obj) =>
            {
                SoundAction.PlayUISound("sound_skill_6");
                GameObject selfEff = (GameObject)obj;

                if (__sendHero)
                {
                    FrameMovie selfTarget = NGUITools.AddChild(effectLayer.gameObject, selfEff).AddComponent<FrameMovie>();
                    selfTarget._target = __sendHero;
                    selfTarget._isBindTarget = true;
                    selfTarget._isLoop = true;
                    selfTarget.transform.localPosition = __sendHero.transform.localPosition;

                    // The sender effect scales up to 5 over 1.8 s while fading to 0 over 1.3 s,
                    // and it is destroyed at 1.3 s, before the scale tween ends.
                    iTween.ScaleTo(selfTarget.gameObject, new Vector3(5, 5, 5), 1.8f);
                    TweenAlpha.Begin(selfTarget.gameObject, 1.3f, 0f, 0);
                    Destroy(selfTarget.gameObject, 1.3f);
                }

                //火焰
                for (int i = 0; i < __targetList.Count; i++)
                {
                    proto_battle_action_info aVo = __targetList[i];
                    int targetId1 = aVo.target_id;
                    int effTime = aVo.time;
                    Rig targetHero = selectRig(targetId1);
                    if (targetHero)
                    {
                        FrameMovie frameMovie = NGUITools.AddChild(effectLayer.gameObject, buffPrefab).AddComponent<FrameMovie>();
                        frameMovie._target = targetHero;
                        frameMovie._isBindTarget = true;
                        frameMovie._isLoop = true;
                        frameMovie.transform.localPosition = targetHero.transform.localPosition;

                        // Effect durations arrive in milliseconds. For example, 2500 gives 2.5 s.
                        Destroy(frameMovie.gameObject, effTime / 1000f);
                    }
                }
            });
        }
        else if (skillId == 7)//天罚
        {
            // Same sequence as skill 6 with other sender and target effects; it plays the same
            // sound.
            GameObject buffPrefab = LoadRes.loadRes("ItemSkillEff007");
            LoadRes.Instance.loadResAysn("Skill_7", (object obj) =>
            {
                SoundAction.PlayUISound("sound_skill_6");
                GameObject selfEff = (GameObject)obj;

                if (__sendHero)
                {
                    FrameMovie selfTarget = NGUITools.AddChild(effectLayer.gameObject, selfEff).AddComponent<FrameMovie>();
                    selfTarget._target = __sendHero;
                    selfTarget._isBindTarget = true;
                    selfTarget._isLoop = true;
                    selfTarget.transform.localPosition = __sendHero.transform.localPosition;

                    iTween.ScaleTo(selfTarget.gameObject, new Vector3(5, 5, 5), 1.8f);
                    TweenAlpha.Begin(selfTarget.gameObject, 1.3f, 0f, 0);
                    Destroy(selfTarget.gameObject, 1.3f);
                }

                //火焰
                for (int i = 0; i < __targetList.Count; i++)
                {
                    proto_battle_action_info aVo = __targetList[i];
                    int targetId1 = aVo.target_id;
                    int effTime = aVo.time;
                    Rig targetHero = selectRig(targetId1);
                    if (targetHero)
                    {
                        FrameMovie frameMovie = NGUITools.AddChild(effectLayer.gameObject, buffPrefab).AddComponent<FrameMovie>();
                        frameMovie._target = targetHero;
                        frameMovie._isBindTarget = true;
                        frameMovie._isLoop = true;
                        frameMovie.transform.localPosition = targetHero.transform.localPosition;

                        Destroy(frameMovie.gameObject, effTime / 1000f);
                    }
                }
            });
        }
        else if (skillId == 8)//切换炮炮模式
        {
            // Skill 8 fires a single missile with splash, and these temporaries collect the main
            // target's entry.
            Rig tempTarget = null;
            List<HitRig> hitRigList = new List<HitRig>();
            int tempHp = 0;
            int tempPosition = 0;
            bool tempIsKill = false;
            bool tempIsBeHit = false;

            for (int i = 0; i < __targetList.Count; i++)
            {
                proto_battle_action_info aVo = __targetList[i];
                int targetId1 = aVo.target_id;
                int hitHp = aVo.hit_hp;
                bool isKill = aVo.is_kill;
                bool isBeHit = aVo.is_be_hit;
                int targetPosition = aVo.target_position;

                Rig targetHero = selectRig(targetId1);
                if (__sendHero && targetHero)
                {
                    // The entry matching the main target becomes the missile's target, and the
                    // others become its splash list. Without a main-target entry, nothing is
                    // fired.
                    if (targetId == targetId1)
                    {
                        tempTarget = targetHero;
                        tempHp = hitHp;
                        tempPosition = targetPosition;
                        tempIsKill = isKill;
                        tempIsBeHit = isBeHit;
                    }
                    else
                    {
                        HitRig hr = new HitRig();
                        hr._targetRig = targetHero;
                        hr._hitHp = hitHp;
                        hr._isKill = isKill;
                        hr._targetPosition = targetPosition;
                        hitRigList.Add(hr);
                    }
                }
            }

            if (tempTarget)
            {
                missileAction(sendPosition, tempPosition, sendId, tempTarget._id, tempHp, 0, tempIsKill, tempIsBeHit, hitRigList);
            }
        }
        else if (skillId == 10)//七杀
        {
            // Target effects play only on heroes; soldiers in the list get nothing.
            LoadRes.Instance.loadResAysn("Skill_10", (object obj) =>
            {
                SoundAction.PlayUISound("sound_skill_10");
                GameObject selfEff = (GameObject)obj;

                //火焰
                for (int i = 0; i < __targetList.Count; i++)
                {
                    proto_battle_action_info aVo = __targetList[i];
                    int targetId1 = aVo.target_id;
                    int effTime = aVo.time;
                    Rig targetHero = selectRig(targetId1);
                    if (targetHero && targetHero._isHero)
                    {
                        FrameMovie frameMovie = NGUITools.AddChild(effectLayer.gameObject, selfEff).AddComponent<FrameMovie>();
                        frameMovie._target = targetHero;
                        frameMovie._isBindTarget = true;
                        frameMovie._isLoop = true;
                        frameMovie.transform.localPosition = targetHero.transform.localPosition;

                        Destroy(frameMovie.gameObject, effTime / 1000f);
                    }
                }
            });
        }
        else if (skillId == 11)//珠峰
        {
            // These particle effects end through destroyTime rather than Destroy, and 0.2 is the
            // scale passed to ParticleMovie.
            LoadRes.Instance.loadResAysn("Skill_11", (object obj) =>
            {
                SoundAction.PlayUISound("sound_skill_11");
                GameObject selfEff = (GameObject)obj;

                //火焰
                for (int i = 0; i < __targetList.Count; i++)
                {
                    proto_battle_action_info aVo = __targetList[i];
                    int targetId1 = aVo.target_id;
                    int effTime = aVo.time;
                    int scope = aVo.scope;
                    Rig targetHero = selectRig(targetId1);
                    if (targetHero && targetHero._isHero)
                    {
                        ParticleMovie particleMovie = NGUITools.AddChild(effectLayer.gameObject, selfEff).AddComponent<ParticleMovie>();
                        particleMovie._target = targetHero;
                        particleMovie._isBindTarget = true;
                        particleMovie.scaleSize = 0.2f;
                        particleMovie.transform.localPosition = targetHero.transform.localPosition;

                        particleMovie.destroyTime = effTime / 1000f;
                    }
                }
            });
        }
        else if (skillId == 12)//隐身士兵
        {
            // The sound plays before the sender check, so it is heard even when the sender rig is
            // gone.
            SoundAction.PlayUISound("sound_skill_13");
            bool isTeam = __obj.is_team;
            if (__sendHero)
            {
                __sendHero.holdFormation(isTeam);
            }

            for (int i = 0; i < __targetList.Count; i++)
            {
                proto_battle_action_info aVo = __targetList[i];
                int targetId1 = aVo.target_id;
                int effTime = aVo.time;
                Rig targetHero = selectRig(targetId1);
                if (targetHero)
                {
                    // The entry's time is handed to hideArmy as is.
                    targetHero.hideArmy(effTime);
                }
            }
        }
        else if (skillId == 13 || skillId == 2120)//隐身士兵作用于自己，弱点打击
        {
            // Each target hides for its own time and gets an effect that is destroyed after a
            // fixed 3 s, whatever that time is.
            LoadRes.Instance.loadResAysn("Skill_13", (object obj) =>
            {
                SoundAction.PlayUISound("sound_skill_13");
                GameObject selfEff = (GameObject)obj;
                for (int i = 0; i < __targetList.Count; i++)
                {
                    proto_battle_action_info aVo = __targetList[i];
                    int targetId1 = aVo.target_id;
                    int effTime = aVo.time;
                    Rig targetHero = selectRig(targetId1);
                    if (targetHero)
                    {
                        targetHero.hideArmy(effTime);
                        FrameMovie selfTarget = NGUITools.AddChild(effectLayer.gameObject, selfEff).AddComponent<FrameMovie>();
                        selfTarget._target = targetHero;
                        selfTarget._isBindTarget = true;
                        selfTarget._isLoop = true;
                        selfTarget.transform.localPosition = __sendHero.transform.localPosition;

                        Destroy(selfTarget.gameObject, 3f);
                    }
                }
            });
        }
        else if (skillId == 14)//采矿
        {
            // Mining: a laser from the sender to the first target if it is a hero, and a missile
            // for every later target. Nothing happens without a sender.
            if (__sendHero)
            {
                if (__targetList.Count > 0)//技能攻击目标Rig
                {
                    SoundAction.PlayUISound("sound_skill_6");
                    proto_battle_action_info aVo = __targetList[0];
                    int targetId1 = aVo.target_id;

                    Rig targetHero = selectRig(targetId1);
                    if (targetHero && targetHero._isHero)
                    {
                        GameObject laserPrefab = LoadRes.loadRes("ItemMining");
                        LaserMovie laserMovie = NGUITools.AddChild(__sendHero.gameObject, laserPrefab).AddComponent<LaserMovie>();
                        laserMovie.initData(__sendHero, targetHero, 3.8f);
                    }
                }

                if (__targetList.Count > 1)
                {
                    // Only the first target gets the laser.
                    for (int i = 1; i < __targetList.Count; i++)
                    {
                        proto_battle_action_info aVo = __targetList[i];
                        // Targets after the first are replayed as missile shots with weapon_type
                        // forced to 2.
                        aVo.weapon_type = 2;//导弹
                        // doFireAction is called directly, bypassing the actionList queue, so a
                        // shot that fails here is not retried.
                        doFireAction(aVo);
                    }
                }
            }
        }
        else if (skillId == 15)//闪电震撼
        {
            LoadRes.Instance.loadResAysn("ItemSkillEff015", (object obj) =>
            {
                SoundAction.PlayUISound("sound_skill_6");
                GameObject selfEff = (GameObject)obj;

                //火焰
                for (int i = 0; i < __targetList.Count; i++)
                {
                    proto_battle_action_info aVo = __targetList[i];
                    int targetId1 = aVo.target_id;
                    int effTime = aVo.time;
                    Rig targetHero = selectRig(targetId1);
                    if (targetHero)
                    {
                        ParticleMovie particleMovie = NGUITools.AddChild(effectLayer.gameObject, selfEff).AddComponent<ParticleMovie>();
                        particleMovie.scaleSize = 0.2f;
                        particleMovie._target = targetHero;
                        particleMovie._isBindTarget = true;

                        particleMovie.transform.localPosition = targetHero.transform.localPosition;
                        particleMovie.destroyTime = effTime / 1000f;
                    }
                }
            });
        }
        else if (skillId == 16 || skillId == 2117)//增加护盾
        {
            LoadRes.Instance.loadResAysn("ItemSkillEff016", (object obj) =>
            {
                SoundAction.PlayUISound("sound_skill_6");
                GameObject selfEff = (GameObject)obj;

                //火焰
                for (int i = 0; i < __targetList.Count; i++)
                {
                    proto_battle_action_info aVo = __targetList[i];
                    int targetId1 = aVo.target_id;
                    int effTime = aVo.time;
                    Rig targetHero = selectRig(targetId1);
                    if (targetHero)
                    {
                        ParticleMovie particleMovie = NGUITools.AddChild(effectLayer.gameObject, selfEff).AddComponent<ParticleMovie>();
                        particleMovie._target = targetHero;
                        // Shield effects use scale 1, unlike the 0.2 used by skills 11 and 15.
                        particleMovie.scaleSize = 1;
                        particleMovie._isBindTarget = true;
                        particleMovie.transform.localPosition = targetHero.transform.localPosition;

                        particleMovie.destroyTime = effTime / 1000f;
                    }
                }
            });
        }
        else if (skillId == 18)//治疗
        {
            // Heal entries and damage entries share one list, and action_type tells them apart.
            LoadRes.Instance.loadResAysn("ItemSkillEff018", (object obj) =>
            {
                SoundAction.PlayUISound("sound_skill_8");
                GameObject selfEff = (GameObject)obj;

                //火焰
                for (int i = 0; i < __targetList.Count; i++)
                {
                    proto_battle_action_info aVo = __targetList[i];
                    int targetId1 = aVo.target_id;
                    Rig targetHero = selectRig(targetId1);
                    if (targetHero)
                    {
                        //主动技能伤害目标
                        if (aVo.action_type == 3)
                        {
                            // Damage entries only change HP; they get no effect and are not killed
                            // here.
                            targetHero.changeHp(aVo.hit_hp, 0);
                        }
                        else
                        {
                            int effTime = __targetList[i].time;
                            ParticleMovie particleMovie = NGUITools.AddChild(effectLayer.gameObject, selfEff).AddComponent<ParticleMovie>();
                            particleMovie._target = targetHero;
                            particleMovie.scaleSize = 2.2f;
                            particleMovie._isBindTarget = true;
                            particleMovie.transform.localPosition = targetHero.transform.localPosition;

                            particleMovie.destroyTime = effTime / 1000f;
                        }
                    }
                }
            });
        }
        else if (skillId == 19)//悠然自得
        {
            LoadRes.Instance.loadResAysn("ItemSkillEff019", (object obj) =>
            {
                SoundAction.PlayUISound("sound_skill_8");
                GameObject selfEff = (GameObject)obj;

                //火焰
                if (__sendHero)
                {
                    // holdFormation always gets false here, unlike skills 5 and 12, which pass
                    // is_team.
                    __sendHero.holdFormation(false);

                    for (int i = 0; i < __targetList.Count; i++)
                    {
                        proto_battle_action_info aVo = __targetList[i];
                        int targetId1 = aVo.target_id;
                        int effTime = aVo.time;
                        Rig targetHero = selectRig(targetId1);
                        if (targetHero)
                        {
                            // These effects are not looped and get no destroy time here; each is
                            // placed at the sender but bound to its target.
                            FrameMovie frameMovie = NGUITools.AddChild(effectLayer.gameObject, selfEff).AddComponent<FrameMovie>();
                            frameMovie._target = targetHero;
                            frameMovie._isBindTarget = true;
                            frameMovie.transform.localPosition = __sendHero.transform.localPosition;
                        }
                    }
                }
            });
        }
        else if (skillId == 22)//兵归原主
        {
            // Like skill 6, but the sender effect is Skill_6 loaded synchronously inside the
            // callback, ItemSkillEff022 is the target effect, and each target also loses the
            // entry's hit_hp.
            LoadRes.Instance.loadResAysn("ItemSkillEff022", (object obj) =>
            {
                SoundAction.PlayUISound("sound_skill_10");
                GameObject selfEff = (GameObject)obj;

                if (__sendHero)
                {
                    GameObject effect = LoadRes.loadRes("Skill_6");
                    FrameMovie selfTarget = NGUITools.AddChild(effectLayer.gameObject, effect).AddComponent<FrameMovie>();
                    selfTarget._target = __sendHero;
                    selfTarget._isBindTarget = true;
                    selfTarget._isLoop = true;
                    selfTarget.transform.localPosition = __sendHero.transform.localPosition;

                    iTween.ScaleTo(selfTarget.gameObject, new Vector3(5, 5, 5), 1.8f);
                    TweenAlpha.Begin(selfTarget.gameObject, 1.3f, 0f, 0);
                    Destroy(selfTarget.gameObject, 1.3f);
                }

                //火焰
                for (int i = 0; i < __targetList.Count; i++)
                {
                    proto_battle_action_info aVo = __targetList[i];
                    int targetId1 = aVo.target_id;
                    int effTime = aVo.time;
                    Rig targetHero = selectRig(targetId1);
                    if (targetHero)
                    {
                        targetHero.changeHp(aVo.hit_hp, 0);
                        FrameMovie frameMovie = NGUITools.AddChild(effectLayer.gameObject, selfEff).AddComponent<FrameMovie>();
                        frameMovie._target = targetHero;
                        frameMovie._isBindTarget = true;
                        frameMovie._isLoop = true;
                        frameMovie.transform.localPosition = targetHero.transform.localPosition;

                        Destroy(frameMovie.gameObject, effTime / 1000f);
                    }
                }
            });
        }
        //更新技能数
        else if (skillId == 2102)
        {
            // The target is looked up by targetId and updated only for the player's own rig.
            Rig tempRig = selectRig(targetId);
            // hit_num carries the new skill count.
            if (tempRig && tempRig._userId == Common.userId && tempRig.heroHead)
            {
                tempRig.heroHead.initSkillNum(__obj.hit_num);
            }
        }
    }

    private void addFireAction(proto_battle_action_info aVo)
    {
        // Only queued here; fireAction plays it later, so a shot can lag behind the message that
        // carried it.
        actionList.Add(aVo);
    }

    /// <summary>
    /// 开火动作
    /// </summary>
    IEnumerator fireAction()
    {
        // Each tick drains at most five queued fire actions, then waits Data.waitFixTime. The head
        // of the queue stays until doFireAction reports it played. Once __checkNum reaches 5, the
        // head is dropped whether or not it played, and each failed try waits 0.5 s first.
        while (true)
        {
            List<proto_battle_action_info> __tempVos = new List<proto_battle_action_info>();

            for (int i = 0; i < 5; i++)
            {
                if (actionList.Count > 0)
                {
                    // The head is peeked, not removed, so a failed try leaves it first in line.
                    proto_battle_action_info __bVo = actionList[0];

                    // doFireAction runs before the counter check, so even the dropping try
                    // attempts the shot once more. For example, a head whose rigs never load fails
                    // five times with five 0.5 s waits, then is tried a sixth time and dropped,
                    // about 2.5 s in all.
                    if (doFireAction(__bVo) || __checkNum >= 5)
                    {
                        actionList.RemoveAt(0);
                        __checkNum = 0;
                    }
                    else
                    {
                        __checkNum++;
                        yield return new WaitForSeconds(0.5f);
                    }
                }
            }

            // Data.waitFixTime is the same yield instruction that getBattleInfoList uses between
            // soldiers.
            yield return Data.waitFixTime;
        }
    }

    /// <summary>
    /// Returns true only when an effect or damage was actually started. A false result leaves the
    /// action at the head of actionList so fireAction retries it.
    /// </summary>
    private bool doFireAction(proto_battle_action_info aVo)
    {
        // Called by fireAction for queued shots and directly by the mining skill.
        bool _result = false;
        bool isGetPoint = true;
        int firePosition = 0;
        // With this skill the sender itself flies into the target (_isMyDead), so no fire point or
        // projectile is used.
        if (aVo.skill_id == 19)//采矿攻击
        {
            // Skill 19: the sender gets a HitRig marked _isMyDead and moves onto the target's
            // position, and the result is true only when both rigs exist.
            Rig targetRig = selectRig(aVo.target_id);
            HitRig __targetHit = new HitRig();
            __targetHit._targetRig = targetRig;
            __targetHit._hitHp = aVo.hit_hp;
            __targetHit._isKill = aVo.is_kill;
            __targetHit._isMyDead = true;

            Rig myRig = selectRig(aVo.send_id);
            if (myRig && targetRig)
            {
                myRig._hitRig = __targetHit;
                myRig.moveTo(targetRig.transform.localPosition);
                _result = true;
            }

            isGetPoint = false;
        }
        else if (aVo.skill_id == 2110)//兵归原主攻击
        {
            // The result is true as soon as the target exists, although the HP change and the
            // effect come later in the async callback.
            Rig __target = selectRig(aVo.target_id);
            if (__target != null)
            {
                LoadRes.Instance.loadResAysn("ItemSkillEff022", (object obj) =>
                {
                    SoundAction.PlayUISound("sound_skill_10");
                    GameObject effect = (GameObject)obj;
                    __target.changeHp(aVo.hit_hp, 0);
                    FrameMovie frameMovie = NGUITools.AddChild(effectLayer.gameObject, effect).AddComponent<FrameMovie>();
                    frameMovie._target = __target;
                    frameMovie._isBindTarget = true;
                    frameMovie._isLoop = true;
                    frameMovie.transform.localPosition = __target.transform.localPosition;

                    Destroy(frameMovie.gameObject, 1.5f);
                });
                _result = true;
            }
            isGetPoint = false;
        }

        //射击类型
        if (isGetPoint)
        {
            // Each HitRig in the splash list points at the rig its sub-entry names, with that
            // entry's hp, kill flag and position.
            Rig targetRig = selectRig(aVo.target_id);
            List<HitRig> _hitRigList = new List<HitRig>();
            // A null target_list gives an empty splash list, and entries whose rig is missing
            // still get a HitRig with a null _targetRig.
            if (aVo.target_list != null)
            {
                for (int i = 0; i < aVo.target_list.Count; i++)
                {
                    proto_battle_action_info bVo = aVo.target_list[i];
                    Rig _targetHit = selectRig(bVo.target_id);
                    HitRig __targetHit = new HitRig();
                    __targetHit._targetRig = _targetHit;
                    __targetHit._hitHp = bVo.hit_hp;
                    __targetHit._isKill = bVo.is_kill;
                    __targetHit._targetPosition = bVo.target_position;
                    _hitRigList.Add(__targetHit);
                }
            }

            //直接伤害类型,主要用于表现范围伤害
            if (aVo.weapon_type == 0 || aVo.weapon_type == 98 || aVo.weapon_type == 99)
            {
                // Weapon types 0, 98 and 99 change HP at once without a projectile and need only
                // the target.
                if (targetRig)
                {
                    targetRig.changeHp(aVo.hit_hp, 0);
                    if (aVo.is_kill)
                    {
                        targetRig.readyDead(null);
                    }
                    _result = true;
                }
            }
            else
            {
                // Projectile weapons need both rigs; with either one missing, the result stays
                // false and fireAction retries the action.
                Rig myRig = selectRig(aVo.send_id);

                if (myRig && targetRig)
                {
                    if (aVo.weapon_type == 1)//子弹
                    {
                        bulletAction(aVo.send_position, aVo.target_position, aVo.send_id, aVo.target_id, aVo.hit_hp, firePosition, aVo.is_kill, aVo.is_need_miss, _hitRigList);
                    }
                    else if (aVo.weapon_type == 2)//导弹
                    {
                        missileAction(aVo.send_position, aVo.target_position, aVo.send_id, aVo.target_id, aVo.hit_hp, firePosition, aVo.is_kill, aVo.is_be_hit, _hitRigList);
                    }
                    else if (aVo.weapon_type == 3)//激光
                    {
                        laserAction(aVo.send_position, aVo.target_position, aVo.send_id, aVo.target_id, aVo.hit_hp, firePosition, aVo.is_kill, _hitRigList);
                    }
                    _result = true;
                }
            }
        }

        return _result;
    }

    /// <summary>
    /// 移动动作
    /// </summary>
    /// <param name="aVo"></param>
    private void doMoveAction(proto_battle_action_info aVo)
    {
        int myRigId = aVo.send_id;
        int targetRigId = aVo.target_id;
        int moveStatus = aVo.move_status;
        float targetX = aVo.move_x;
        float targetY = aVo.move_y;

        Rig myRig = selectRig(myRigId);

        if (myRig)
        {
            // move_status is stored on the rig as its order state before it moves.
            myRig._orderState = moveStatus;

            // Assigning the Vector3 to a Vector2 drops z.
            Vector2 targetVec = new Vector3(targetX, targetY);

            myRig._myPointVec = myRig.transform.localPosition;
            // The current position is saved as the start point before moving.
            myRig.moveTo(targetVec);
        }
    }

    /// <summary>
    /// 陨石生成
    /// </summary>
    private void FixedUpdate()
    {
        // Clamping and parallax run on every fixed step once a map is loaded.
        if (bg1)
        {
            checkMapMove();
        }

        //陨石的生成和撞击时的判定
        if (Time.frameCount % 25 == 0)
        {
            // This frame-count check sits in FixedUpdate, so it passes on fixed steps whose frame
            // count is a multiple of 25; depending on frame rate, such a frame can have no fixed
            // step or several.
            for (int i = 0; i < allRigList.Count; i++)
            {
                Rig __rig = allRigList[i];
                if (__rig != null)
                {
                    // The hit radius is 30 for soldiers and 100 for heroes, and only the first
                    // stone in range of a rig explodes per check.
                    int __dis = 30;
                    if (__rig._isHero)
                    {
                        __dis = 100;
                    }

                    GameObject __initStone = stoneList.Find(n => n != null && Vector2.Distance(n.transform.localPosition, __rig.transform.localPosition) < __dis);
                    if (__initStone != null)
                    {
                        GameObject __stoneEtoniate = LoadRes.loadRes("ItemMeteoriteEff");
                        GameObject __bombEffect = NGUITools.AddChild(effectLayer.gameObject, __stoneEtoniate);
                        __bombEffect.transform.localPosition = __initStone.transform.localPosition;
                        SoundAction.PlayAudio("bomb_101", __bombEffect.transform);
                        // Towers are not shaken.
                        if (!__rig._isTower)
                        {
                            iTween.ShakePosition(__rig.movie.gameObject, iTween.Hash("x", 4f, "y", 4f, "time", 1f, "isLocal", true));
                        }
                        // The stone leaves the list before Destroy, so later rigs in this pass
                        // cannot hit it again.
                        stoneList.Remove(__initStone);
                        Destroy(__initStone.gameObject);

                        // The blast effect lives for 2 s.
                        Destroy(__bombEffect.gameObject, 2);
                    }
                }

            }

            // At most 12 meteors exist at once, and only one is spawned per check.
            if (stoneList.Count < 12)
            {
                // A new System.Random is created each time, and ran.Next(1, 6) picks prefab
                // suffixes 1 to 5.
                System.Random ran = new System.Random();
                GameObject __stonePrefab = LoadRes.loadRes("Meteorite" + ran.Next(1, 6));
                GameObject __stone = NGUITools.AddChild(effectLayer.gameObject, __stonePrefab);
                float tempX = 0;
                float tempY = 0;
                float _x = 0;
                float _y = 0;
                // Spawns 600 units outside one random edge and flies to a random point 600 units
                // beyond the opposite edge, over 50 to 79 s. For example, edge 0 goes from x=-600
                // to x=mapWidth+600.
                int posNum = 600;

                int _num = ran.Next(0, 4);
                if (_num == 0)
                {
                    tempX = 0 - posNum;
                    // Random.Next with equal bounds returns the lower one, so a map of height 0
                    // gives y 0.
                    tempY = ran.Next(0, (int)mapHeight);
                    _x = (int)mapWidth + posNum;
                    _y = ran.Next(0, (int)mapHeight);
                }
                else if (_num == 1)
                {
                    tempX = ran.Next(0, (int)mapWidth);
                    tempY = (int)mapHeight + posNum;
                    _x = ran.Next(0, (int)mapWidth);
                    _y = 0 - posNum;
                }
                else if (_num == 2)
                {
                    tempX = (int)mapWidth + posNum;
                    tempY = ran.Next(0, (int)mapHeight);
                    _x = 0 - posNum;
                    _y = ran.Next(0, (int)mapHeight);
                }
                else if (_num == 3)
                {
                    tempX = ran.Next(0, (int)mapWidth);
                    tempY = 0 - posNum;
                    _x = ran.Next(0, (int)mapWidth);
                    _y = (int)mapHeight + posNum;
                }

                __stone.transform.localPosition = new Vector3(tempX, tempY);
                iTween.MoveTo(__stone.gameObject, iTween.Hash("x", _x, "y", _y, "isLocal", true, "time", ran.Next(50, 80), "easetype", iTween.EaseType.linear, "onComplete", "stoneMoveOver", "onCompleteTarget", this.gameObject, "onCompleteParams", __stone));
                stoneList.Add(__stone);
            }
        }

        // Every 8 s the server is asked about every rig whose _checkIsDeadNum has reached 0.
        // Replies arrive as 10261 and are handled in checkIsDead.
        if (isCheckBack)
        {
            // The ids of all rigs whose _checkIsDeadNum has reached 0 or below go out together in
            // one request.
            List<int> __bidList = allRigList.FindAll(n => n._checkIsDeadNum <= 0).Select(n => n._id).ToList();

            // With no such rig, the flag stays raised, and the list is rebuilt on every fixed step
            // until one appears.
            if (__bidList.Count > 0)
            {
                isCheckBack = false;
                CancelInvoke("checkBackTimer");
                Invoke("checkBackTimer", 8);

                send_ref_battle_rig __rVo = new send_ref_battle_rig();
                __rVo.bid_list = __bidList;
                __rVo.battle_id = Common.battleId;
                __rVo.is_index = Common.isIndex;
                Net.send(10261, __rVo);
            }
        }
        else if (!IsInvoking("checkBackTimer"))
        {
            // Arms the first 8 s wait; after that, each send re-arms it.
            Invoke("checkBackTimer", 8);
        }
    }

    private void checkBackTimer()
    {
        isCheckBack = true;
    }

    private void stoneMoveOver(GameObject go)
    {
        // Called when a meteor finishes its flight without hitting anything. Destroy is deferred
        // to the end of the frame, so Remove still finds the reference.
        Destroy(go);
        stoneList.Remove(go);
    }

    /// <summary>
    /// 地图移动
    /// </summary>
    public void mapMoveTo(Vector2 vec2, float __time)
    {
        // Map layer coordinates are the negation of the focus point, clamped the same way as in
        // checkMapMove.
        float _vec2X = -vec2.x;
        // For example, with a 1280 by 720 screen and limitMapX 3000, focus x 2000 gives -2000,
        // which is inside the range, while focus x 100 gives -100 and is clamped to -640.
        float _vec2Y = -vec2.y;

        if (_vec2X > -Common.ScreenWidth / 2)
        {
            _vec2X = -Common.ScreenWidth / 2;
        }

        if (_vec2X < -limitMapX)
        {
            _vec2X = -limitMapX;
        }

        if (_vec2Y > -Common.ScreenHeight / 2)
        {
            _vec2Y = -Common.ScreenHeight / 2;
        }

        if (_vec2Y < -limitMapY)
        {
            _vec2Y = -limitMapY;
        }

        // A new move request is ignored while a tween is still running. mapMoveOver clears the
        // flag.
        if (!_isMapMoving)
        {
            _isMapMoving = true;
            iTween.MoveTo(mainLayer.gameObject, iTween.Hash("x", _vec2X, "y", _vec2Y, "time", __time, "islocal", true, "onComplete", "mapMoveOver", "onCompleteTarget", this.gameObject));
        }
    }

    private void mapMoveOver()
    {
        // Called by iTween on this object when the map tween ends.
        _isMapMoving = false;
    }

    /// <summary>
    /// 检查地图是否越界
    /// </summary>
    private void checkMapMove()
    {
        // Clamps the layer offset into [-limit, -half screen] on each axis. With a 1280-wide
        // screen, x can never exceed -640.
        Vector2 __map = mainLayer.transform.localPosition;

        if (__map.x > -Common.ScreenWidth / 2)
        {
            __map.x = -Common.ScreenWidth / 2;
        }

        if (__map.x < -limitMapX)
        {
            __map.x = -limitMapX;
        }

        if (__map.y > -Common.ScreenHeight / 2)
        {
            __map.y = -Common.ScreenHeight / 2;
        }

        if (__map.y < -limitMapY)
        {
            __map.y = -limitMapY;
        }

        // Writing the clamped value back on every fixed step snaps the layer back whenever
        // anything has moved it past the edges.
        mainLayer.transform.localPosition = __map;

        // Parallax: the minimap frame moves at 5% in the opposite direction. The background panels
        // follow at 5%, 33%, 67% and 100% of the layer offset, from far to near.
        emptyFrame.transform.localPosition = mainLayer.transform.localPosition * -0.05f;
        bg1.transform.localPosition = __map * 0.05f;
        bg2.transform.localPosition = __map * 0.33f;
        bg3.transform.localPosition = __map * 0.67f;
        bg4.transform.localPosition = __map * 1.00f;
    }

    /// <summary>
    ///　选择目标
    /// </summary>
    private void chooseMoveTarget(GameObject go)
    {
        // Replays only show a tip, and no selection or order is possible.
        if (Common.openBattleType == 2)
        {
            IncClass.tipTextWin(533);
            return;
        }

        // The click handler sits on rigSprite, so the Rig is looked up on a parent.
        Rig rig = go.GetComponentInParent<Rig>();

        // Clicking one of the player's own heroes forces select-all off through a null sender,
        // then selects the head slot with the same _teamId. Clicking a rig of another camp issues
        // an attack order, and rigs of the same camp owned by others do nothing.
        if (rig._userId == Common.userId)//自己的武将
        {
            chooseMyAllRig(null);
            if (rig._id == heroHead_1._teamId)
            {
                heroHead_1.chooseHero(heroHead_1.gameObject);
            }
            else if (rig._id == heroHead_2._teamId)
            {
                heroHead_2.chooseHero(heroHead_2.gameObject);
            }
            else if (rig._id == heroHead_3._teamId)
            {
                heroHead_3.chooseHero(heroHead_3.gameObject);
            }
            else if (rig._id == heroHead_4._teamId)
            {
                heroHead_4.chooseHero(heroHead_4.gameObject);
            }
            else if (rig._id == heroHead_5._teamId)
            {
                heroHead_5.chooseHero(heroHead_5.gameObject);
            }
        }
        else
        {
            if (rig._camps != userCamps) //选择对方攻击目标
            {
                if (_isAllOrder)
                {
                    // All-order attack: every living hero gets a line to the target, and one 10257
                    // request lists them all.
                    List<int> bidList = new List<int>();
                    for (int i = 0; i < myRigList.Count; i++)
                    {
                        Rig myRig = myRigList[i];
                        if (myRig && myRig._isHero && myRig._nowHp > 0)
                        {
                            // Heroes already heading for this target are skipped, so no duplicate
                            // line or request is made.
                            if (myRig._moveTarget == rig)
                            {
                                continue;
                            }

                            // The old line is cleared before the target and the line change.
                            myRig.clearLine();

                            myRig._moveTarget = rig;
                            // The target marker is created once per target rig and reactivated on
                            // later orders.
                            if (rig.targetMovie == null)
                            {
                                GameObject __moveMovie = LoadRes.loadRes("MoveImg");
                                rig.targetMovie = NGUITools.AddChild(rig.gameObject, __moveMovie);
                            }
                            else
                            {
                                rig.targetMovie.SetActive(true);
                            }
                            if (myRig.moveLine == null)
                            {
                                GameObject __moveLine = LoadRes.loadRes("MoveLine");
                                myRig.moveLine = NGUITools.AddChild(myRig.gameObject, __moveLine).GetComponent<UISprite>();
                            }

                            // The target keeps every line that points at it in beMoveLineList.
                            rig.beMoveLineList.Add(myRig.moveLine);

                            myRig.drawLine();

                            bidList.Add(myRig._id);
                        }
                    }

                    // No request is sent when every hero was skipped or dead.
                    if (bidList.Count > 0)
                    {
                        send_battle_move_tid __send = new send_battle_move_tid();
                        __send.battle_id = Common.battleId;
                        __send.bid_list = bidList;
                        __send.is_index = Common.isIndex;
                        __send.tid = rig._id;

                        Net.send(10257, __send);
                    }
                }

                // Runs after the all-order block as well, so a selected head can send a second
                // request for its own hero.
                if (nowTeamHead)
                {
                    // The head's _teamId equals its hero's _id, so this finds the hero rig.
                    Rig myRig = selectRig(nowTeamHead._teamId);
                    if(myRig == null || myRig._moveTarget == rig)
                    {
                        return;
                    }

                    myRig.clearLine();

                    myRig._moveTarget = rig;
                    if (rig.targetMovie == null)
                    {
                        GameObject __moveMovie = LoadRes.loadRes("MoveImg");
                        rig.targetMovie = NGUITools.AddChild(rig.gameObject, __moveMovie);
                    }
                    else
                    {
                        rig.targetMovie.SetActive(true);
                    }
                    if (myRig.moveLine == null)
                    {
                        GameObject __moveLine = LoadRes.loadRes("MoveLine");
                        myRig.moveLine = NGUITools.AddChild(myRig.gameObject, __moveLine).GetComponent<UISprite>();
                    }

                    rig.beMoveLineList.Add(myRig.moveLine);

                    myRig.drawLine();

                    List<int> __bidList = new List<int>();
                    __bidList.Add(myRig._id);

                    send_battle_move_tid __send = new send_battle_move_tid();
                    __send.battle_id = Common.battleId;
                    __send.bid_list = __bidList;
                    __send.is_index = Common.isIndex;
                    __send.tid = rig._id;

                    Net.send(10257, __send);
                }
            }
        }
    }

    /// <summary>
    /// 当出现Rig点击请求时，调用此方法
    /// </summary>
    /// <param name="__armyId"></param>
    public void chooseRig(int __armyId)
    {
        // Earlier talk is cancelled first, so only one rig talks at a time; an unknown army id
        // just leaves all talk cancelled.
        cancelAllTalk();
        Rig __rig = allRigList.Find(n => n._armyId == __armyId);
        if (__rig)
        {
            __rig.chooseAndTalk();
        }
    }

    public void cancelAllTalk()
    {
        for (int i = 0; i < allRigList.Count; i++)
        {
            Rig __rig = allRigList[i];
            if (__rig)
            {
                __rig.cancelTalk();
            }
        }
    }

    /// <summary>
    /// 按下空格
    /// </summary>
    private void onPressMap()
    {
        if (nowTeam)
        {
            nowTeam = null;
        }
    }

    private void onMapPress(GameObject go, bool s)
    {
        // Only the press-down clears nowTeam; the release is ignored.
        if (s)
        {
            nowTeam = null;
        }
    }

    /// <summary>
    /// 点击地图
    /// </summary>
    private void onMapClick(GameObject go)
    {
        if (Common.openBattleType == 2)
        {
            IncClass.tipTextWin(533);
            return;
        }

        //得到地图坐标
        float _x = 0;
        float _y = 0;

        // A mouse release takes priority over touch. If neither is present, the point stays at
        // (0,0) and is clamped to (1,1) below.
        if (Input.GetMouseButtonUp(0))
        {
            // Screen pixels are scaled to the design resolution. For example, mouse x 960 on a
            // 1920 pixel screen with ScreenWidth 1280 gives 640.
            _x = Input.mousePosition.x * Common.ScreenWidth / Screen.width;
            _y = Input.mousePosition.y * Common.ScreenHeight / Screen.height;
        }
        else if (Input.touchCount > 0)
        {
            _x = Input.GetTouch(0).position.x * Common.ScreenWidth / Screen.width;
            _y = Input.GetTouch(0).position.y * Common.ScreenHeight / Screen.height;
        }

        // Converts the screen point to map space. The point is scaled by mapSize and offset by the
        // layer position and half the screen. For example, x=640 on a 1280 screen with mapSize 1
        // and layer x=-1000 gives 640 - (-1000) - 640 = 1000.
        float _x1 = _x * Common.mapSize - mainLayer.transform.localPosition.x - Common.ScreenWidth / 2 * Common.mapSize;
        float _y1 = _y * Common.mapSize - mainLayer.transform.localPosition.y - Common.ScreenHeight / 2 * Common.mapSize;
        // Coordinates below 1 are clamped to 1, so a move target never lands on or beyond the
        // map's zero edge.
        int __x = (int)(_x1 < 1 ? 1 : _x1);
        int __y = (int)(_y1 < 1 ? 1 : _y1);
        Vector3 target = new Vector3(__x, __y);

        GameObject moveObj = null;

        Rig __myRig = null;
        // All-order move: every living hero gets its own marker and line at the point, and one
        // 10255 request of type 5 carries all their team ids.
        if (_isAllOrder)
        {
            messageBox.gameObject.SetActive(false);
            List<int> __myRigList = new List<int>();
            for (int i = 0; i < myRigList.Count; i++)
            {
                __myRig = myRigList[i];
                if (__myRig && __myRig._isHero && __myRig._nowHp > 0)
                {
                    __myRig.clearLine();

                    // _teamId is the hero's own id, set when the hero was given a head.
                    __myRigList.Add(__myRig._teamId);

                    GameObject moveImg = LoadRes.loadRes("MoveImg");
                    moveObj = NGUITools.AddChild(effectLayer.gameObject, moveImg);
                    __myRig.targetMovie = moveObj;
                    __myRig.targetMovie.transform.localPosition = target;

                    if (__myRig.moveLine)
                    {
                        Destroy(__myRig.moveLine);
                    }

                    GameObject moveLine = LoadRes.loadRes("MoveLine");
                    __myRig.moveLine = NGUITools.AddChild(effectLayer.gameObject, moveLine).GetComponent<UISprite>();
                    __myRig.moveLine.transform.localPosition = target;

                    __myRig.drawLine();
                }
            }

            // No request is sent when no hero is alive.
            if (__myRigList.Count > 0)
            {
                send_battle_move_x_y send = new send_battle_move_x_y();
                send.battle_id = Common.battleId;
                send.bid_list = __myRigList;
                send.is_index = Common.isIndex;
                send.type = 5;
                send.x = __x;
                send.y = __y;

                Net.send(10255, send);
            }
        }

        // The selected head's hero gets its own marker, line and request, which can happen after
        // the all-order block in the same click.
        if (nowTeamHead && nowTeamHead._rig)
        {
            __myRig = nowTeamHead._rig;
            if (__myRig._isHero)
            {
                __myRig.clearLine();

                GameObject moveImg = LoadRes.loadRes("MoveImg");
                moveObj = NGUITools.AddChild(effectLayer.gameObject, moveImg);

                List<int> __myRigList = new List<int>();
                __myRigList.Add(__myRig._teamId);

                send_battle_move_x_y send = new send_battle_move_x_y();
                send.battle_id = Common.battleId;
                send.bid_list = __myRigList;
                send.is_index = Common.isIndex;
                send.type = 5;
                send.x = __x;
                send.y = __y;

                Net.send(10255, send);
            }

            __myRig.targetMovie = moveObj;
            __myRig.targetMovie.transform.localPosition = target;

            if (__myRig.moveLine)
            {
                Destroy(__myRig.moveLine);
            }

            GameObject moveLine = LoadRes.loadRes("MoveLine");
            __myRig.moveLine = NGUITools.AddChild(effectLayer.gameObject, moveLine).GetComponent<UISprite>();
            __myRig.moveLine.transform.localPosition = target;

            __myRig.drawLine();
        }

        // Any map click shows auto-battle as off, although no auto change is sent here.
        battleActionBt1.normalSprite = "FunctionBt2_0";
    }

    /// <summary>
    /// 改变自动战斗
    /// </summary>
    /// <param name="go"></param>
    private void changeAutoBattle(GameObject go)
    {
        string goName = go.name;

        sbyte autoType = 0;

        // Only battleActionBt1 toggles the mode. Any other sender sends type 0, which means auto
        // off.
        if (goName == "battleActionBt1")//第一个是自动战斗
        {
            if (battleActionBt1.normalSprite == "FunctionBt2_0")
            {
                battleActionBt1.normalSprite = "FunctionBt2_1";
                autoType = 1;
            }
            else
            {
                battleActionBt1.normalSprite = "FunctionBt2_0";
                autoType = 0;
            }
        }

        //显示提示
        CancelInvoke("messageTipHideTimer");
        Invoke("messageTipHideTimer", 3);

        // The tip box shows only when auto is being turned on, but the hide timer is re-armed
        // either way.
        messageBox.gameObject.SetActive(autoType == 1);
        messageLabel.text = IncClass.Inter(709);

        // The move lines of the player's heroes are removed whichever way the toggle goes.
        for (int i = 0; i < myRigList.Count; i++)
        {
            Rig __rig = myRigList[i];
            if (__rig && __rig._isHero)
            {
                __rig.deleteMoveLine();
            }
        }

        // Same message as a map move but with no bid list. type 0 or 1 sets auto battle, and 5 is
        // a point move.
        send_battle_move_x_y send = new send_battle_move_x_y();
        send.battle_id = Common.battleId;
        send.is_index = Common.isIndex;
        send.type = autoType;

        Net.send(10255, send);
    }

    /// <summary>
    ///　关闭移动提示
    /// </summary>
    private void messageTipHideTimer()
    {
        messageBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// 按ID查找Rig
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Rig selectRig(long id)
    {
        // Linear search by _id that returns null when nothing matches. Every action handler calls
        // it, so its cost grows with the number of spawned rigs.
        Rig __rig = allRigList.Find(n => n._id == id);
        return __rig;
    }

    private void missileAction(int __sendPosition, int __targetPosition, long __sendId, long __targetId, int __hitHp, int __hitShieldHp, bool __isKill, bool __isBeHit, List<HitRig> __targetList)
    {
        // Both ids are resolved again here, and the shot is dropped when either rig is missing.
        Rig __sendRig = selectRig(__sendId);
        Rig __targetRig = selectRig(__targetId);

        //总有时候遗落一些Attack没有Rig
        if (__sendRig && __targetRig)
        {
            __sendRig.fireMissile(__targetRig, __sendPosition, __targetPosition, __hitHp, __hitShieldHp, __isKill, __isBeHit, __targetList);
        }
    }


    private void bulletAction(int __sendPosition, int __targetPosition, int __sendId, int __targetId, int __hitHp, int __hitShieldHp, bool __isKill, bool __isNeedMiss, List<HitRig> __targetList)
    {
        // Same lookup as missileAction, but the shot is a bullet with a miss flag.
        Rig __sendRig = selectRig(__sendId);
        Rig __targetRig = selectRig(__targetId);

        //总有时候遗落一些Attack没有Rig
        if (__sendRig && __targetRig)
        {
            __sendRig.fireBullet(__sendPosition, __targetPosition, __targetRig, __hitHp, __hitShieldHp, __isKill, __isNeedMiss, __targetList);
        }
    }

    private void laserAction(int __sendPosition, int __targetPosition, int __sendId, int __targetId, int __hitHp, int __hitShieldHp, bool __isKill, List<HitRig> __targetList)
    {
        // Same lookup, and the laser call takes neither the shield value nor a miss flag.
        Rig __sendRig = selectRig(__sendId);
        Rig __targetRig = selectRig(__targetId);

        //总有时候遗落一些Attack没有Rig
        if (__sendRig && __targetRig)
        {
            __sendRig.fireLaser(__sendPosition, __targetPosition, __targetRig, __hitHp, __isKill, __targetList);
        }
    }

    public void cameraShakeOver()
    {
        // Puts the camera back at the world origin after a shake; z becomes 0 because a Vector2 is
        // assigned.
        mainCamera.transform.position = new Vector2(0, 0);
    }

    private void timerClose()
    {
        // Invoke target used after the over tips in loadRes, loadResVideo and getBattleVideo.
        closeWin();
    }

    /// <summary>
    /// 战斗时间
    /// </summary>
    private void battleTimer()
    {
        // The countdown pauses while the current guide step has IsStopBattle set.
        if (Common.userVo.new_step > 0)
        {
            // The guide config list is searched on every tick while a guide step is active.
            new_guide_config __config = new_guide_config.GetList(false).Find(n => n.Step == Common.userVo.new_step && n.NewGuideSortId == Common.userVo.new_step_sortid);
            if (__config != null && __config.IsStopBattle)
            {
                return;
            }
        }

        // For example, with 180 s: InvokeRepeating fires at once, so the first tick shows 179, the
        // 180th shows 0, and the 181st reaches -1 and asks for the report.
        battleTimeSecond--;

        // After the count passes 0, the report opens on each tick until CancelInvoke stops the
        // timer.
        if (battleTimeSecond >= 0)
        {
            battleTime.text = IncClass.secondToTime(battleTimeSecond);
        }
        else
        {
            battleOverGetReport();
        }
    }

    public void battleOverGetReport()
    {
        // Nothing happens while this object is inactive, for example after closeWin.
        if (Instance && !Instance.isActiveAndEnabled)
        {
            return;
        }

        // In a replay the report waits until videoArmyAction has played every wave.
        if (Common.openBattleType == 2 && isHaveHelpArmy)
        {
            return;
        }

        Main.Instance.OpenWindow("BattleReportWin");

        BattleReportWin.Instance.battleId = Common.battleId;
        // Stopping the countdown here ends the repeated report requests that battleTimer makes
        // once the time is up.
        CancelInvoke("battleTimer");
    }

    private void battleOverTimer()
    {
        battleOverGetReport();
    }

    public void setIsLookViewBattle(bool __isLook)
    {
        // Text 708 is written even when the box is hidden; callers that need other text set it
        // afterwards, as initData does for replays.
        messageBox.gameObject.SetActive(__isLook);
        messageLabel.text = IncClass.Inter(708);
        heroPanel.gameObject.SetActive(!__isLook);
        heroActBox.gameObject.SetActive(!__isLook);
    }

    /// <summary>
    /// 是否是战场的超数量(屏蔽技能多重伤害)
    /// </summary>
    /// <returns></returns>
    public bool isManyRig()
    {
        // More than 50 heroes counts as crowded.
        return allRigList.FindAll(n => n._isHero == true).Count > 50;
    }

    public void showSkillTipBox(ItemBattleHeroHead __item, bool __isShow)
    {
        // The box moves to the head's x and keeps its own y.
        skillTipBox.gameObject.SetActive(__isShow);
        skillTipBox.transform.localPosition = new Vector2(__item.transform.localPosition.x, skillTipBox.transform.localPosition.y);

        UILabel skillName = skillTipBox.transform.Find("skillNameLab").GetComponent<UILabel>();
        UILabel skillTip = skillTipBox.transform.Find("skillTipLab").GetComponent<UILabel>();

        equip_config config = equip_config.GetList(false).Find(n => n.SkillId == __item._skillId);
        // With no matching equip_config, the labels keep their previous text.
        if (config != null)
        {
            skillName.text = config.EquipName;
            skillTip.text = config.EquipInfo;
        }
    }

    private void showHideRigName(GameObject go)
    {
        // The stored flag is flipped, then read back, so the field and the stored value always
        // match.
        if (PlayerPrefs.GetInt("IsShowRigName") == 1)
        {
            PlayerPrefs.SetInt("IsShowRigName", 0);
        }
        else
        {
            PlayerPrefs.SetInt("IsShowRigName", 1);
        }

        isShowRigName = PlayerPrefs.GetInt("IsShowRigName") == 1;
        TopRight.transform.Find("hideNameBt").GetComponent<UIButton>().normalSprite = isShowRigName ? "FunctionBt4_1" : "FunctionBt4_0";

        // Applies to rigs already spawned; later rigs read isShowRigName when they spawn.
        for (int i = 0; i < allRigList.Count; i++)
        {
            Rig __rig = allRigList[i];
            if (__rig && __rig.rigName)
            {
                __rig.rigName.gameObject.SetActive(isShowRigName);
            }
        }
    }

    /// <summary>
    /// 点击关闭
    /// </summary>
    /// <param name="go"></param>
    private void clickCloseWin(GameObject go)
    {
        // Replays close without any checks.
        if (Common.openBattleType == 2)
        {
            closeWin();
            return;
        }

        bool is_team = true;
        long camp1 = 0;
        // is_team stays true when every rig belongs to one user id. camp1 holds the first id seen,
        // so leaving is allowed freely.
        if (allRigList != null)
        {
            for (int i = 0; i < allRigList.Count; i++)
            {
                Rig rig = allRigList[i];
                if (rig)
                {
                    if (camp1 == 0)
                    {
                        camp1 = rig._userId;
                    }

                    if (camp1 != rig._userId)
                    {
                        is_team = false;
                        break;
                    }
                }
            }
        }

        // An open report window also lets the player leave without the checks below.
        if (is_team || BattleReportWin.Instance)
        {
            closeWin();
        }
        else
        {
            // The checks run in order: special guide step, battle type 10, then the per-type VIP
            // limits. For example, a hard story stage with VIP 1 shows the VIP 2 tip, while VIP 2
            // passes.
            if (Common.isSpecialNewStep)
            {
                IncClass.tipTextWin(573);
                return;
            }

            if (Common.battleType == 10)
            {
                IncClass.tipTextWin(599);
                return;
            }

            //根据VIP等级过滤是否可以退出
            if (Common.battleType == 13)//主线副本
            {
                // Normal story stages can never be left early. Hard ones need VIP 2.
                if (!Common.battleStoryIsHard || (Common.battleStoryIsHard && Common.userVo.vip_lv < 2))
                {
                    if (!Common.battleStoryIsHard)
                    {
                        IncClass.tipTextWin(644);
                    }
                    else
                    {
                        IncClass.tipTextWin(string.Format(IncClass.Inter(1645), IncClass.getVipTitle(2)));
                    }

                    return;
                }
            }
            else if (Common.battleType == 8)//小关卡
            {
                // Type 8 needs VIP 3 and type 7 needs VIP 4. Types 10 and 23 and special guide
                // steps cannot be left at all.
                if (Common.userVo.vip_lv < 3)
                {
                    IncClass.tipTextWin(string.Format(IncClass.Inter(1645), IncClass.getVipTitle(3)));
                    return;
                }
            }
            else if (Common.battleType == 7)
            {
                if (Common.userVo.vip_lv < 4)
                {
                    IncClass.tipTextWin(string.Format(IncClass.Inter(1645), IncClass.getVipTitle(4)));
                    return;
                }
            }
            else if (Common.battleType == 23)
            {
                IncClass.tipTextWin(844);
                return;
            }
            closeWin();
        }
    }

    public void closeWin()
    {
        // The close request goes out first, while the battle id and flags are still set.
        send_close_battle __rigInfo = new send_close_battle();
        __rigInfo.battle_id = Common.battleId;
        __rigInfo.is_index = Common.isIndex;
        Net.send(10204, __rigInfo);

        // The flag is reset after the close request has gone out, so that request still carries
        // the battle's own is_index.
        Common.isIndex = false;
        // The cache is cleared here and again by the next initData.
        Cache.clearCache();
        // Stops fireAction and any spawn or replay coroutines before their objects are destroyed
        // below.
        StopAllCoroutines();

        // DestroyImmediate is needed in these while loops. Destroy is deferred to the end of the
        // frame, so childCount would never drop and the loop would not end.
        while (rigLayer.transform.childCount > 0)
        {
            DestroyImmediate(rigLayer.transform.GetChild(0).gameObject);
        }

        while (effectLayer.transform.childCount > 0)
        {
            DestroyImmediate(effectLayer.transform.GetChild(0).gameObject);
        }

        while (bgLayer.transform.childCount > 0)
        {
            DestroyImmediate(bgLayer.transform.GetChild(0).gameObject);
        }

        // This loop walks by index with the deferred Destroy, so the child count stays fixed
        // during iteration. emptyFrame is kept because it is the viewport marker reused by the
        // next battle.
        for (int i = 0; i < miniMap.transform.childCount; i++)
        {
            if (miniMap.transform.GetChild(i).name == "emptyFrame")
            {
                continue;
            }
            Destroy(miniMap.transform.GetChild(i).gameObject);
        }

        // Pending report timers are cancelled so that they cannot open a report for a closed
        // battle.
        CancelInvoke("battleOverTimer");
        CancelInvoke("videoBattleOverTimer");
        // Only these two lists are cleared here; the others are cleared by the next initData.
        allRigList.Clear();
        stoneList.Clear();

        // Deactivated rather than destroyed, so the object stays available for the next initData.
        gameObject.SetActive(false);
        // Returns to the scene stored in Common.PreScence.
        Main.Instance.openScene(Common.PreScence);
    }
}
