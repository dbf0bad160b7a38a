/// <summary>
/// 武器类型
/// </summary>
public class WeaponType
{
    /// <summary>
    /// 直射武器
    /// </summary>
    public const int Direct = 0;

    /// <summary>
    /// 子弹武器
    /// </summary>
    public const int Bullet = 1;

    /// <summary>
    /// 导弹武器
    /// </summary>
    public const int Missile = 2;

    /// <summary>
    /// 激光武器
    /// </summary>
    public const int Laser = 3;

    /// <summary>
    /// 防卫队造成的伤害
    /// </summary>
    public const int DefAtk = 98;

    /// <summary>
    /// AOE伤害
    /// </summary>
    public const int AOE = 99;
}
