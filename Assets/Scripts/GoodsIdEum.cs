/*
 * Names integer item identifiers as compile-time constants; the values are distinct but sparse, so
 * they are not a range.
 */
using System;

public class GoodsIdEum
{
    //card
    public const Int32 Card = 1;

    public const Int32 Repair = 13;

    public const Int32 ChangeUserName = 91;

    public const Int32 CallBackQuick = 206;

    //客服
    public const Int32 SupportItem = 207;

    public const Int32 WashRigWeapon = 503;

    public const Int32 WashRigArmo = 504;

    public const Int32 WashRigOther = 505;
}
