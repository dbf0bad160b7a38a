/// <summary>
/// 游戏数据
/// </summary>
public class PrefsName :UnityEngine.MonoBehaviour
{

    /// <summary>
    /// Each constant is a key name whose string equals the field name, with a trailing underscore
    /// on prefix keys, except OpenId, whose string is "UserId".
    /// </summary>
    public const string PreAppVer = "PreAppVer";    //目前APP版本
    public const string UploadVer = "UploadVer";    //强制更新版本
    public const string IsNoTipAgreement = "IsNoTipAgreement";    //是否阅读过平台提示信息

    public const string PreAccount = "PreAccount";          //上次登陆账号
    public const string PrePassword = "PrePassword";        //上次登陆密码
    public const string PrePhoneNum = "PrePhoneNum";    //上次登陆电话号码

    //(其他SDk第三方注册账号保存多个，之前只有一个时弹窗，玩家没有办法选择)
    public const string PhoneRegAccount = "PhoneRegAccount_";       //(SKD账号，注册方式) (【手机注册过的账号】)
    /// <summary>
    /// Unlike PhoneRegAccount this key has no trailing underscore, so it names a single stored
    /// entry.
    /// </summary>
    public const string MyRegAccount = "MyRegAccount";    //友方账号平台账号初始

    //作废
    public const string OpenId = "UserId"; //IOS 第三方平台 session
   

    /// <summary>
    /// Prefix key: the trailing underscore separates it from the suffix appended at use, so one
    /// name covers one entry per suffix.
    /// </summary>
    public const string PayReceipt = "PayReceipt_";//用户ID
    public const string RaidHard = "RaidHard_";//用户ID
    //领主外购买飞城券弹窗
    public const string IsNoTipBuyCardBox = "IsNoTipBuyCardBox_";

    //攻城副本刷新悬赏花费钻石弹窗
    public const string IsNoTipRefreshHeroUseMoney = "IsNoTipRefreshHeroUseMoney_";

    //仓库刷新商品花费钻石弹窗
    public const string IsNoTipRefreshShopUseMoney = "IsNoTipRefreshShopUseMoney";

    //跳转移动充值绑定平台
    public const string IsTipBind = "IsTipBind";

    //领主外是否提示使用维修道具！
    public const string IsNoTipUseRepairItem = "IsNoTipUseRepairItem_";


    //领主外是否提示使用钻石加速建筑升级！
    public const string IsNoTipQuickBuildUseMoney = "IsNoTipQuickBuildUseMoney_";
    //加速撤退
    public const string IsNoTipCallBackArmy = "IsNoTipCallBackArmy_";
    //是否提示快速召回军队
    public const string IsNoTipQuickBackUseMoney = "IsNoTipQuickBackUseMoney_";

    //平台上一次登陆账号
    public const string VisitorAccount = "VisitorAccount_";//第三方平台登陆的账号按平台保存


    //GameCenter上次登陆账号
    public const string GameCenterAccount = "GameCenterAccount";//IOSGameCenter上一次登陆账号


    public const string AutoUseSkill = "AutoUseSkill_";

    //是否让头像右侧显示军衔
    public const string IsShowRigName = "IsShowRigName";

    //行军自动战斗
    public const string MarchAutoBattle = "MarchAutoBattle_";
    //主线副本自动战斗
    public const string StoryAutoBattle = "StoryAutoBattle_";
    //伏击副本自动战斗
    public const string RaidAutoBattle = "RaidAutoBattle_";

    //竞技场排名
    public const string PreArenaRank = "PreArenaRank";

    /// <summary>
    /// SoundAction reads this with PlayerPrefs.GetInt and a default of 1; only a stored 0 turns
    /// effects off.
    /// </summary>
    public const string SoundSwitch = "SoundSwitch";//游戏音效
    /// <summary>
    /// Read the same way by PlayMusic: a missing key or any value but 0 lets music load and play.
    /// </summary>
    public const string MusicSwitch = "MusicSwitch";//游戏音乐
    public const string PushActive = "PushActive";//推送活动
    public const string PushDefense = "PushDefense";//推送防御

    /// <summary>
    /// Prefix key like the others ending in an underscore; the appended part is added where it is
    /// read.
    /// </summary>
    public const string PreUserLv = "PreUserLv_";


    public const string TeamNum = "TeamNum_";//世界表情快捷组

    public const string SignDate = "SignDate";

    public const string MedalDate = "MedalDate";


    //聊天是否屏蔽
    public const string HideWorldChat = "HideWorldChat";
    /// <summary>
    /// Like HideWorldChat, each chat channel has its own key, so channels are hidden independently.
    /// </summary>
    public const string HideLeagueChat = "HideLeagueChat";
    public const string HideBattleChat = "HideBattleChat";
    public const string HideSystemChat = "HideSystemChat";

}
