/// <summary>
/// Names category codes as sbyte constants, so each must fit a signed byte (-128 to 127). The codes
/// run from 1 to 21, are distinct, skip 13, 17 and 19, and are copied into callers at compile time.
/// </summary>
public class GoodsSort
{
    public const sbyte Equip = 1;

    public const sbyte Item = 2;

    public const sbyte Material = 3;

    public const sbyte GameMoney = 4;

    public const sbyte Exp = 5;

    public const sbyte Money = 6;

    public const sbyte Hero = 7;

    public const sbyte Metal = 8;

    public const sbyte Particle = 9;

    public const sbyte Science = 10;

    public const sbyte Rig = 11;

    public const sbyte Honor = 12;

    public const sbyte TradeGoods = 14;

    public const sbyte LeagueGameMoney = 15;

    public const sbyte Score = 16;

    public const sbyte LeagueHonor = 18;

    public const sbyte Eff = 20;

    public const sbyte AcrossHonor = 21;
}
