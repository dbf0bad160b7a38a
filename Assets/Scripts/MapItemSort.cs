/// <summary>
/// 地图元素类型
/// </summary>
public class MapItemSort
{
    /// <summary>
    /// 主城
    /// </summary>
    public const int City = 1;

    /// <summary>
    /// NPC
    /// </summary>
    public const int NPC = 2;

    /// <summary>
    /// 宝箱
    /// </summary>
    public const int Box = 3;

    /// <summary>
    /// 金属块
    /// </summary>
    public const int Metal = 4;

    /// <summary>
    /// 电磁块
    /// </summary>
    public const int Particle = 5;

    /// <summary>
    /// 战争
    /// </summary>
    public const int Battle = 6;

    /// <summary>
    /// 战斗中的部队
    /// </summary>
    public const int ArmyTeam = 7;

    /// <summary>
    /// 星球
    /// </summary>
    public const int Planet = 8;

    /// <summary>
    /// 驻扎的部队
    /// </summary>
    public const int StandArmy = 9;

    /// <summary>
    /// 星门
    /// </summary>
    public const int StarGate = 10;

    /// <summary>
    /// 前哨站
    /// </summary>
    public const int StarGateOutpost = 11;

    /// <summary>
    /// 船队(回收者)
    /// </summary>
    public const int EventConvoy = 12;

    /// <summary>
    /// 运输船
    /// </summary>
    public const int EventTransport = 13;

    /// <summary>
    /// 野怪(尤格拉兰陷阱)
    /// </summary>
    public const int EventBuff = 14;

    /// <summary>
    /// 世界BOSS：遨游者      
    /// </summary>
    public const int Boss = 18;

    /// <summary>
    /// 要塞
    /// </summary>
    public const int Fort = 19;

    /// <summary>
    /// 小型星球
    /// </summary>
    public const int SmallPlanet = 20;

    /// <summary>
    /// 太阳
    /// </summary>
    public const int Sun = 21;
}
