/*
 * Holds named Int32 identifiers as compile-time constants, so each use is copied into the calling
 * code at build time and no instance is needed to read them. The values are distinct and rise in
 * declaration order, but the sequence has gaps, so any code that treats these values as a
 * contiguous range would be wrong.
 */
using System;

/// <summary>
/// The class has only constants, so an instance carries nothing; members are read through the type
/// name, as in FunId.isOpenGate.
/// </summary>
public class FunId
{
    public const Int32 isOpenRaid = 2;

    public const Int32 isOpenTrading = 3;

    public const Int32 isOpenScience = 4;

    public const Int32 isOpenArena = 5;

    /// <summary>
    /// Value 6 is skipped between isOpenArena and this one.
    /// </summary>
    public const Int32 isOpenGate = 7;

    public const Int32 isOpenInterior = 8;

    public const Int32 isOpenMarch = 9;

    public const Int32 isOpenMap = 10;

    public const Int32 isOpenChallenge = 11;

    public const Int32 isOpenBattleScience = 12;

    public const Int32 isOpenLeagueBattle = 13;

    public const Int32 isOpenBaseBattle = 14;

    public const Int32 isOpenBuyRes = 15;

    public const Int32 isOpenMedal = 16;

    public const Int32 isOpenForamtion = 17;

    public const Int32 isOpenLeagueRaid = 18;

    public const Int32 isOpenRich = 19;

    public const Int32 isOpenMineBattle = 20;

    public const Int32 isOpenRelics = 21;

    public const Int32 isOpenAcross = 22;

    public const Int32 isOpenQuestion = 23;

    public const Int32 isOpenActivity = 24;

    public const Int32 isOpenSale = 25;

    public const Int32 isOpenPushGiftPay = 26;

    public const Int32 isOpenFirstPay = 27;

    public const Int32 isOpenActivtyCenter = 28;

    /// <summary>
    /// Value 29 is skipped here, and 49 is skipped later before isOpenFireHero.
    /// </summary>
    public const Int32 isOpenTradingBattle = 30;

    public const Int32 isOpenSign = 31;

    public const Int32 isOpenDestroyRig = 32;

    public const Int32 isOpenSocial = 33;

    public const Int32 isOpenMessage = 34;

    public const Int32 isOpenBattleReportList = 35;

    public const Int32 isOpenLocation = 36;

    public const Int32 isOpenRepair = 37;

    public const Int32 isOpenTask = 38;

    public const Int32 isOpenLeague = 39;

    public const Int32 isOpenBag = 40;

    public const Int32 isOpenCard = 41;

    public const Int32 isOpenRig = 42;

    public const Int32 isOpenHero = 43;

    public const Int32 isOpenShop = 44;

    public const Int32 isOpenBattleList = 45;

    public const Int32 isOpenActivitySwitch = 46;

    public const Int32 isOpenWeekSign = 47;

    public const Int32 isOpenVipExp = 48;

    public const Int32 isOpenFireHero = 50;

    public const Int32 isOpenDiscover = 51;

    public const Int32 isOpenWorldMap = 52;

    public const Int32 isOpenBindAccout = 53;

    /// <summary>
    /// Numbering jumps from 53 to a second run that starts at 102.
    /// </summary>
    public const Int32 isOpenLanguage = 102;

    public const Int32 isOpenMessagePush = 103;

    public const Int32 isOpenRank = 104;

    public const Int32 isOpenGiftCode = 105;

    public const Int32 isOpenWorldTask = 106;
}
