/// <summary>
/// 画面名字集合
/// </summary>
public class WinName  
{
    /// <summary>
    /// Every value in this class is identical to its constant's name. Keep the two in step when
    /// renaming, so a name always maps to the same string.
    /// </summary>
    public const string CityWin = "CityWin";

    /// <summary>
    /// This is distinct from Battle below. The value differs only by the Win suffix, so the two
    /// must not be swapped.
    /// </summary>
    public const string BattleWin = "BattleWin";

    /// <summary>
    /// Main, City, Battle and Map have no Win suffix, unlike the other entries. Don't add one to
    /// keep the set uniform, because that changes the string value.
    /// </summary>
    public const string Main = "Main";

    /// <summary>
    /// This is distinct from CityWin above, which differs only by the Win suffix.
    /// </summary>
    public const string City = "City";

    public const string Battle = "Battle";

    public const string Map = "Map";

    /// <summary>
    /// 道具物品界面
    /// </summary>
    public const string ItemGoodsWin = "ItemGoodsWin";

    /// <summary>
    /// 战舰信息窗口
    /// </summary>
    public const string ShipInfoWin = "ShipInfoWin";

    /// <summary>
    /// 成员界面
    /// </summary>
    public const string MemberBoxWin = "MemberBoxWin";

    /// <summary>
    /// 地图提示窗口
    /// </summary>
    public const string MapTipWin = "MapTipWin";

    /// <summary>
    /// 问题界面
    /// </summary>
    public const string ProblemWin = "ProblemWin";

    /// <summary>
    /// 跨服地图
    /// </summary>
    public const string AcrossMapWin = "AcrossMapWin";

    /// <summary>
    /// 消息盒子
    /// </summary>
    public const string InformationWin = "InformationWin";

    /// <summary>
    /// 建筑信息窗口
    /// </summary>
    public const string BuildInfoWin = "BuildInfoWin";

    /// <summary>
    /// VIP经验获取窗口 
    /// </summary>
    public const string VipExpWin = "VipExpWin";

    /// <summary>
    /// 城市遭受攻击提示
    /// </summary>
    public const string UnderAttackWin = "UnderAttackWin";

    /// <summary>
    /// 解锁提示界面
    /// </summary>
    public const string UnLockWin = "UnLockWin";

    /// <summary>
    /// 购买资源界面
    /// </summary>
    public const string BuyResWin = "BuyResWin";

    /// <summary>
    /// 选择路线窗口
    /// </summary>
    public const string ChooseRoadWin = "ChooseRoadWin";

    /// <summary>
    /// 特技界面
    /// </summary>
    public const string SpecialSkillWin = "SpecialSkillWin";

    /// <summary>
    /// 聊天过滤界面
    /// </summary>
    public const string ChatFilterWin = "ChatFilterWin";

     /// <summary>
    /// 头像功能界面
    /// </summary>
    public const string HeadFunctionWin = "HeadFunctionWin";

    /// <summary>
    /// 改变玩家名字窗口
    /// </summary>
    public const string ChangeUserNameWin = "ChangeUserNameWin";

    /// <summary>
    /// 改变玩家头像窗口
    /// </summary>
    public const string ChangeUserHeadWin = "ChangeUserHeadWin";

    /// <summary>
    /// 获得新英雄窗口
    /// </summary>
    public const string NewHeroWin = "NewHeroWin";

    /// <summary>
    /// 信息提示窗口
    /// </summary>
    public const string DesTipWin = "DesTipWin";

    /// <summary>
    /// 区域提示窗口
    /// </summary>
    public const string AreaTipWin = "AreaTipWin";

    /// <summary>
    /// 建筑加速窗口
    /// </summary>
    public const string BuildingSpeedUpWin = "BuildingSpeedUpWin";

    /// <summary>
    /// 大本等级提升窗口
    /// </summary>
    public const string BaseUpgradeWin = "BaseUpgradeWin";

    /// <summary>
    /// 申请加为好友窗口
    /// </summary>
    public const string ApplyFriendWin = "ApplyFriendWin";

    /// <summary>
    /// 邀请加入联盟窗口
    /// </summary>
    public const string InviteLeagueWin = "InviteLeagueWin";

    /// <summary>
    /// 推荐联盟窗口
    /// </summary>
    public const string RecommendLeagueWin = "RecommendLeagueWin";

    /// <summary>
    /// 联盟礼物
    /// </summary>
    public const string LeagueGiftWin = "LeagueGiftWin";

    /// <summary>
    /// 活动资源窗口
    /// </summary>
    public const string ActiveResTipWin = "ActiveResTipWin";

    /// <summary>
    /// 世界Boss活动窗口
    /// </summary>
    public const string ActiveBossTipWin = "ActiveBossTipWin";

    /// <summary>
    /// 星球活动窗口
    /// </summary>
    public const string ActiveEscapeTipWin = "ActiveEscapeTipWin";

    /// <summary>
    /// 战报窗口
    /// </summary>
    public const string ReportWin = "ReportWin";

    /// <summary>
    /// 支付窗口
    /// </summary>
    public const string PayChooseWin = "PayChooseWin";

    /// <summary>
    /// 加载进度窗口
    /// </summary>
    public const string LoadingWin = "LoadingWin";

    /// <summary>
    /// This is separate from BuyRmbWin below. The two values differ only by the Go prefix.
    /// </summary>
    public const string GoBuyRmbWin = "GoBuyRmbWin";

    /// <summary>
    /// ChooseBattleWin
    /// </summary>
    public const string ChooseBattleWin = "ChooseBattleWin";



    /// <summary>
    /// BattleWarningWin
    /// </summary>
    public const string BattleWarningWin = "BattleWarningWin";

    /// <summary>
    /// BuyRmbWin
    /// </summary>
    public const string BuyRmbWin = "BuyRmbWin";

    /// <summary>
    /// WaitWin
    /// </summary>
    public const string WaitWin = "WaitWin";

    /// <summary>
    /// These four entries have no summary but follow the same rule that the value equals the name.
    /// </summary>
    public const string HelpWin = "HelpWin";
    public const string LoginWin = "LoginWin";
    public const string TaskWin = "TaskWin";
    public const string TalkWin = "TalkWin";

    /// <summary>
    /// 背包界面
    /// </summary>
    public const string BagWin = "BagWin";

    /// <summary>
    /// 战争界面
    /// </summary>
    public const string WarWin = "WarWin";


    /// <summary>
    /// boss界面
    /// </summary>
    public const string BossWin = "BossWin";


    /// <summary>
    /// There is no space before the equals sign here, but the value still equals the constant name.
    /// </summary>
    public const string BattleListWin= "BattleListWin";

    /// <summary>
    /// 战斗界面
    /// </summary>
    public const string BattleReportWin = "BattleReportWin";

    /// <summary>
    /// 改装工厂
    /// </summary>
    public const string RigFactoryWin = "RigFactoryWin";

    /// <summary>
    /// 强化界面
    /// </summary>
    public const string StrengthenWin = "StrengthenWin";

    /// <summary>
    /// 战报界面
    /// </summary>
    public const string BattleReportListWin = "BattleReportListWin";

    /// <summary>
    /// 英雄界面
    /// </summary>
    public const string HeroWin = "HeroWin";

    /// <summary>
    /// 科技物品界面
    /// </summary>
    public const string ScienceWin = "ScienceWin";

    /// <summary>
    /// 维修界面
    /// </summary>
    public const string RepairWin = "RepairWin";

    /// <summary>
    /// 宝箱界面
    /// </summary>
    public const string BoxWin = "BoxWin";

    /// <summary>
    /// 战术商店界面
    /// </summary>
    public const string ShopWin = "ShopWin";

    /// <summary>
    /// 世界地图界面
    /// </summary>
    public const string WorldMapWin = "WorldMapWin";

    /// <summary>
    /// 突袭界面
    /// </summary>
    public const string RaidWin = "RaidWin";

    /// <summary>
    /// 雇佣界面
    /// </summary>
    public const string EmployHeroWin = "EmployHeroWin";

    /// <summary>
    /// 聊天界面
    /// </summary>
    public const string ChatWin = "ChatWin";

    /// <summary>
    /// 附近地图界面
    /// </summary>
    public const string NearMapWin = "NearMapWin";

    /// <summary>
    /// 任务说明界面
    /// </summary>
    public const string NewGuideWin = "NewGuideWin";

    /// <summary>
    /// VIP界面
    /// </summary>
    public const string VipWin = "VipWin";

    /// <summary>
    /// 玩家信息界面
    /// </summary>
    public const string UserInfoWin = "UserInfoWin";

    /// <summary>
    /// 选项界面
    /// </summary>
    public const string SysWin = "SysWin";

    /// <summary>
    /// 创建角色界面
    /// </summary>
    public const string CreateRoleWin = "CreateRoleWin";

    /// <summary>
    /// 采集界面
    /// </summary>
    public const string MineWin = "MineWin";

    /// <summary>
    /// 事件界面
    /// </summary>
    public const string EventWin = "EventWin";

    /// <summary>
    /// 星门界面
    /// </summary>
    public const string GateWin = "GateWin";

    /// <summary>
    /// 银河地图界面
    /// </summary>
    public const string GalaxyMapWin = "GalaxyMapWin";
    /// <summary>
    /// 特惠商店界面
    /// </summary>
    public const string SpecialShopWin = "SpecialShopWin";

    /// <summary>
    /// 自动补给
    /// </summary>
    public const string AutoShopWin = "AutoShopWin";

    /// <summary>
    /// 远征物品界面
    /// </summary>
    public const string MarchWin = "MarchWin";

    /// <summary>
    /// 变强界面
    /// </summary>
    public const string StrongerWin = "StrongerWin";

    /// <summary>
    /// 作战要塞界面
    /// </summary>
    public const string OperationWin = "OperationWin";

    /// <summary>
    /// 贸易站界面
    /// </summary>
    public const string TradingWin = "TradingWin";

    /// <summary>
    /// 情报员界面
    /// </summary>
    public const string GeneralWin = "GeneralWin";

    /// <summary>
    /// 竞技场界面
    /// </summary>
    public const string ArenaWin = "ArenaWin";

    /// <summary>
    /// 编队界面
    /// </summary>
    public const string FormationWin = "FormationWin";

    /// <summary>
    /// 挑战进度面
    /// </summary>
    public const string ChallengeWin = "ChallengeWin";

    /// <summary>
    /// 装修界面
    /// </summary>
    public const string InteriorWin = "InteriorWin";

    /// <summary>
    /// 建造要塞界面
    /// </summary>
    public const string FortressWin = "FortressWin";

    /// <summary>
    /// 战前说明界面
    /// </summary>
    public const string BattleScienceWin = "BattleScienceWin";

    /// <summary>
    /// 排行榜
    /// </summary>
    public const string UserRankWin = "UserRankWin";

    /// <summary>
    /// 剧情界面
    /// </summary>
    public const string StoryWin = "StoryWin";

    /// <summary>
    /// 排行榜
    /// </summary>
    public const string PositionListWin = "PositionListWin";

    /// <summary>
    /// This entry has no summary. Its value follows the same rule that the value equals the name.
    /// </summary>
    public const string StarExplorationWin = "StarExplorationWin";

    /// <summary>
    /// 好友界面
    /// </summary>
    public const string SocialWin = "SocialWin";

    /// <summary>
    /// 防卫队设置
    /// </summary>
    public const string DefensSettingWin = "DefensSettingWin";

    /// <summary>
    /// 世界任务界面
    /// </summary>
    public const string WorldTaskWin = "WorldTaskWin";

    /// <summary>
    /// 联盟界面
    /// </summary>
    public const string LeagueWin = "LeagueWin";
    /// <summary>
    /// 联盟要塞界面
    /// </summary>
    public const string LeaguePlanetWin = "LeaguePlanetWin";

    /// <summary>
    /// 联盟星门界面
    /// </summary>
    public const string LeagueGateWin = "LeagueGateWin";

    /// <summary>
    /// 联盟战争界面
    /// </summary>
    public const string LeagueBattleWin = "LeagueBattleWin";

    /// <summary>
    /// 联盟战争界面
    /// </summary>
    public const string LeagueCompetitionWin = "LeagueCompetitionWin";

    /// <summary>
    /// 联盟突袭界面
    /// </summary>
    public const string LeagueRaidWin = "LeagueRaidWin";

    /// <summary>
    /// 排行榜界面
    /// </summary>
    public const string LeagueGalaxyFameWin = "LeagueGalaxyFameWin";

    /// <summary>
    /// 活动界面
    /// </summary>
    public const string ActivityWin = "ActivityWin";

    /// <summary>
    /// 活动资源界面
    /// </summary>
    public const string ActiveCenterWin = "ActiveCenterWin";

    /// <summary>
    /// 限时礼包界面
    /// </summary>
    public const string WeekGiftWin = "WeekGiftWin";


    /// <summary>
    /// 70元礼包界面
    /// </summary>
    public const string PromotionWin = "PromotionWin";

    /// <summary>
    /// 勋章界面
    /// </summary>
    public const string MedalWin = "MedalWin";

    /// <summary>
    /// 首充礼包界面
    /// </summary>
    public const string FirstPayWin = "FirstPayWin";

    /// <summary>
    /// This entry has no summary. Its value follows the same rule that the value equals the name.
    /// </summary>
    public const string PushGiftWin = "PushGiftWin";

    /// <summary>
    /// 新手引导界面
    /// </summary>
    public const string BaseBattleWin = "BaseBattleWin";

    /// <summary>
    /// 决斗暨排行界面
    /// </summary>
    public const string RichWin = "RichWin";

    /// <summary>
    /// 遗物
    /// </summary>
    public const string RelicsWin = "RelicsWin";

    /// <summary>
    /// This is separate from AcrossMapWin and the other Across-prefixed windows. Each one has its
    /// own string value.
    /// </summary>
    public const string AcrossWin = "AcrossWin";

    /// <summary>
    /// 跨服商店界面
    /// </summary>
    public const string AcrossShopWin = "AcrossShopWin";

    /// <summary>
    /// 跨服排行界面
    /// </summary>
    public const string AcrossPositionWin = "AcrossPositionWin";

    /// <summary>
    /// 跨服改造界面
    /// </summary>
    public const string AcrossRigWin = "AcrossRigWin";

    /// <summary>
    /// 跨服联盟界面
    /// </summary>
    public const string AcrossLeagueWin = "AcrossLeagueWin";

}
