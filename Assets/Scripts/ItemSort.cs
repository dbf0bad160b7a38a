using UnityEngine;

/// <summary>
/// Item category codes. Values are not contiguous, so 6 to 11, 15 and 21 to 31 name no category
/// here.
/// </summary>
public class ItemSort
{
    public const int Card = 1;       //卡牌
    public const int Shield = 2;     //盾牌
    public const int Gift = 3;       //礼包
    public const int ExpBook = 4;    //经验书
    public const int FlyCity = 5;    //迁城券


    public const int AddRepair = 12;         //建造队队列
    public const int HeroGift = 13;          //英雄经验道具
    public const int AddMoveSpeed = 14;      //行军速度道具
    public const int ChangeName = 16;        //改名卡道具
    public const int  AddBuildSpeed = 17;    //加建筑速度道具
    public const int  GiftLimit = 18;        //联盟贡献币礼包
    public const int  GiftRandom = 19;       //联盟贡献币随机礼包

    public const int  HeroWash = 20;            //  英雄洗髓丹

    public const int CallBackQuick = 32;     //召回材料

}
