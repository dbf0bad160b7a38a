using UnityEngine;


/// <summary>
/// 资源种类
/// </summary>
public class ResSort
{
    /// <summary>
    /// Resource type codes 1 to 7. They share numbers with ItemSort codes but are a separate set.
    /// </summary>
    public const int Money = 1;     //奖励贡献币
    public const int GameMoney = 2;  //金币
    public const int Exp = 3;        //领主经验
    public const int Metal = 4;      //金属
    public const int Particle = 5;   //粒子
    public const int Card = 6;       //补给卡数量：玩家每天获取一次补给卡。
    public const int Science=7;        //科研点数量
}
