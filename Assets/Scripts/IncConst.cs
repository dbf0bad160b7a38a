/// <summary>
/// 主城用的常量
/// </summary>
public class IncConst
{
    /// <summary>
    /// 建筑类型 build_sort_id
    /// </summary>
    public enum EBuildType
    {
        /// <summary>
        /// Each value is the BuildSort constant it names, fixed at compile time, so casting between
        /// them keeps the number, and a change in BuildSort takes effect only after a rebuild.
        /// </summary>
        COREBOX = BuildSort.Core,
        EXPLOREBOX = BuildSort.Discover,
        SCIENCEBOX = BuildSort.Science,
        SHIPBOX = BuildSort.RigFactroy,
        EMPLOYBOX = BuildSort.Employ,
        WARBOX = BuildSort.Dock,
        METALBOX = BuildSort.Metal,
        PARTICLEBOX = BuildSort.Particle,
        METALWAREHOUSE = BuildSort.MetalWarehouse,
        PARTICLEWAREHOUSE = BuildSort.ParticleWarehouse,
        TRADINGBOX = BuildSort.Trading,
        SPECIALWAREHOUSE = BuildSort.SpecialWarehouse,
        DEFENSIVEFIELD = BuildSort.CityDef,
        FORTRESS = BuildSort.Fortress,
    }

    /// <summary>
    /// 功能解锁 id（unlock_fun_config）
    /// </summary>
    public enum EUnlockFunType
    {
        /// <summary>
        /// Values equal the FunId constants, so a member casts to the id used in unlock_fun_config.
        /// </summary>
        RAID = FunId.isOpenRaid,
        ARENA = FunId.isOpenArena,
        INTERIORADMINISTRATION = FunId.isOpenInterior,
        INLAND = FunId.isOpenMarch,
        HEROTRIAL = FunId.isOpenChallenge,
        ARMSSCIENCE = FunId.isOpenBattleScience,
        RESEXCHANGE = FunId.isOpenBuyRes,
        FLEET = FunId.isOpenForamtion,
        ENTERPRISE = FunId.isOpenWeekSign,
        ENTERSPECIALSTORE = FunId.isOpenVipExp,
    }

    /// <summary>
    /// 地图元素类型
    /// </summary>
    public enum EMapSortId
    {
        /// <summary>
        /// Single member, so casting any other map sort id to EMapSortId gives an unnamed value.
        /// </summary>
        CITY = MapItemSort.City,
    }
}
