/// <summary>
/// 音效名称
/// </summary>
public class SoundName
{
    /// <summary>
    /// 领取物资音效：  弹出物资领取界面 也属于此功能
    /// </summary>
    public const string GetItemSound = "weekGift";
    /// <summary>
    /// 确定按钮
    /// </summary>
    public const string AllButton = "buttonAll";
    /// <summary>
    /// 建筑升级完成
    /// </summary>
    public const string RigLvUpSound = "rigLvUpSound";
    /// <summary>
    /// 任务完成
    /// </summary>
    public const string TaskFinishSound = "rigLvUpSound";

    /// <summary>
    /// 建筑升级完成
    /// </summary>
    public const string BuildLvUp = "buildLvUp";

    /// <summary>
    /// 雇佣英雄成功
    /// </summary>
    public const string EmployHeroSuccess = "sound_EmployHero";

    //增加好友
    public const string AddFriendly = "sound_addfriendly";

    //治疗技能 stateOn   
    public const string Skill_6 = "sound_skill_6";

    //张家特性技能
    public const string Skill_10 = "sound_skill_10";

    //刘备特性技能
    public const string Skill_11 = "sound_skill_11";

    //趁火拿明珠
    public const string Skill_13 = "sound_skill_13";

    /// <summary>
    /// 开卡
    /// </summary>
    /// 
    public const string OpenCard = "OpenCard";
    /// <summary>
    /// 开卡
    /// </summary>
    public const string OpenCardBox = "openCardBox";

    /// <summary>
    /// 商店兑换物品IAAction_UseItemScript
    /// </summary>
    /// 
    public const string AutoShopGoods = "autoShopGoods";

    /// <summary>
    /// 远距离移除
    /// </summary>
    public const string Disappear = "Send1_0";

    /// <summary>
    /// 穿越时空
    /// </summary>
    public const string Transmission = "Send1_1";

    /// <summary>
    /// 收到好友邮件
    /// </summary>
    public const string NewMail = "sound_GetMail";


}
