using System;

/// <summary>
/// 定义ｆａｒｔｈｅｒ来源类型
/// </summary>
public class MissionType
{
    #region People call Type
    /// <summary>
    /// 走地图物品
    /// </summary>
    public const int Map_Res = 3000;
    /// <summary>
    /// 探索移动
    /// </summary>
    public const int Exploration_Move = 3001;
    /// <summary>
    /// 探索
    /// </summary>
    public const int Exploration = 3002;
    #endregion

    #region Battle Call Type
    /// <summary>
    /// 占领地图物品
    /// </summary>
    public const int Battle_AtkMapGoods = 8000;
    /// <summary>
    /// 打落单
    /// </summary>
    public const int Battle_AtkHeadOff = 8001;
    /// <summary>
    /// 攻城
    /// </summary>
    public const int Battle_AtkCity = 8002;
    /// <summary>
    /// 加盟攻城
    /// </summary>
    public const int Battle_AddBattle = 8003;
    /// <summary>
    /// 攻城后军队回城
    /// </summary>
    public const int Battle_ComeBack = 8004;
    /// <summary>
    /// 副本
    /// </summary>
    public const int Battle_FB = 8006;
    /// <summary>
    /// 走
    /// </summary>
    public const int Battle_Walk = 8008;
    /// <summary>
    /// 攻打星球
    /// </summary>
    public const int Battle_AtkStar = 8009;

    /// <summary>
    /// 占领星球
    /// </summary>
    public const int Battle_AtkGarrison = 8010;
    /// <summary>
    /// 停留
    /// </summary>
    public const int Battle_Stand = 8011;
    /// <summary>
    /// 远征
    /// </summary>
    public const int Battle_Expedition = 8012;
    /// <summary>
    /// 运输
    /// </summary>
    public const int Battle_Cargo = 8013;
    /// <summary>
    /// 竞技场
    /// </summary>
    public const int Battle_Arena = 8014;
    /// <summary>
    /// 名将副本
    /// </summary>
    public const int Battle_Famous = 8015;
    /// <summary>
    /// 主线副本
    /// </summary>
    public const int Battle_Chapter = 8016;
    /// <summary>
    /// 布防
    /// </summary>
    public const int Battle_Set = 8020;
    /// <summary>
    /// 驻扎要塞
    /// </summary>
    public const int Battle_Battle_Fort = 8021;
    /// <summary>
    /// BOSS巢穴攻打
    /// </summary>
    public const int Battle_Boss_Home = 8022;
    /// <summary>
    /// 联盟守御副本
    /// </summary>
    public const int Battle_Guild_FBSet = 8023;
    /// <summary>
    /// 虫洞攻打
    /// </summary>
    public const int Battle_Atk_Stargate = 8024;



    /// <summary>
    /// 联盟副本
    /// </summary>
    public const int Battle_Guild_FB = 8999;

    #endregion
    #region Bulid Call Type
    /// <summary>
    /// 升级
    /// </summary>
    public const int Build_Up = 9000;
    #endregion
}
