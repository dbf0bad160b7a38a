using UnityEngine;
/// <summary>
/// 军团状态
/// </summary>
public class ArmyState
{
    /// <summary>
    /// 准备
    /// </summary>
    public const int BattleReady = 1;
    /// <summary>
    /// 进攻 
    /// </summary>
    public const int Battle = 2;
    /// <summary>
    /// 待机 
    /// </summary>
    public const int Waiting = 3;
    /// <summary>
    /// 驻守
    /// </summary>
    public const int Stand = 4;
    /// <summary>
    /// 返回
    /// </summary>
    public const int Back = 5;
    /// <summary>
    /// 采集
    /// </summary>
    public const int Mine = 6;
    /// <summary>
    /// 移动
    /// </summary>
    public const int Move = 7;
    /// <summary>
    /// 攻击舰队
    /// </summary>
    public const int AtkArmyTeam = 8;
    /// <summary>
    /// 支援
    /// </summary>
    public const int Help = 9;
    /// <summary>
    /// 探索
    /// </summary>
    public const int Discover = 10;
    /// <summary>
    /// 护送
    /// </summary>
    public const int Convoy = 11;
    /// <summary>
    /// 检查视野链
    /// </summary>
    public const int Support = 12;
    /// <summary>
    /// 交易
    /// </summary>
    public const int Trading = 13;
    /// <summary>
    /// 驻留
    /// </summary>
    public const int StandPlanet = 15;
    /// <summary>
    /// 准备战斗
    /// </summary>
    public const int ReadyBattle = 16;
}


/// <summary>
/// 建筑类型
/// </summary>
public class BuildSort
{
    /// <summary>
    /// 中枢
    /// </summary>
    public const int Core = 1;
	/// <summary>
	/// 探测站
	/// </summary>
	public const int Discover = 2;
    /// <summary>
    /// 科技
    /// </summary>
    public const int Science = 3;
    /// <summary>
    /// 战争工厂
    /// </summary>
    public const int RigFactroy = 4;
    /// <summary>
    /// 雇佣大厅
    /// </summary>
    public const int Employ = 5;
    /// <summary>
    /// 船坞
    /// </summary>
    public const int Dock = 6;
    /// <summary>
    /// 采矿场
    /// </summary>
    public const int Metal = 8;
    /// <summary>
    /// 微粒废料场
    /// </summary>
    public const int Particle = 9;
    /// <summary>
    /// 金属仓库
    /// </summary>
    public const int MetalWarehouse = 10;
    /// <summary>
    /// 微粒废料仓库
    /// </summary>
    public const int ParticleWarehouse = 11;
    /// <summary>
    /// 交易所
    /// </summary>
    public const int Trading = 15;
    /// <summary>
    /// 特殊仓库
    /// </summary>
    public const int SpecialWarehouse = 17;
    /// <summary>
    /// 行星要塞
    /// </summary>
    public const int CityDef = 18;
    /// <summary>
    /// 恒星要塞
    /// </summary>
    public const int Fortress = 19;

}
