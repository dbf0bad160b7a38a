using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using LitJson;
#if UNITY_5_6_OR_NEWER
using UnityEngine.SceneManagement;
#else
#endif

public class Common
{
    public static int PlatCode = 0;
    //官方CPS标识字段
    public static int CPSCode = 0;
    //客户端与web交互
    public static string Ver = "0.0.0";
    public const string URLHead = "http://game-server.example/";
    public const string serverPath = "sw_mg_rpg";
    public const int ChangeNumTime = 30;
    public const int TeamNum = 4;
    public const int GameWidth = 1334;
    public const int GameHeight = 750;
    public const float MapWidth = 25000f;
    public const float MapHeight = 14000f;
    public const int MapGridWidth = 200;
    public const int MapGridHeight = 200;
    public const float VedioTime = 0.5f;
    public const int SupportGameMoney = 2000;
    public const float showLabSize = 3f;
    public const int MaxAtk = 1000;
    public const int MaxHp = 20000;
    public const int SpeedShowNum = 2;
    public const float MaxSpeed = 10f;
    public const int MaxRange = 1500;
    public const float MaxDodge = 2f;
    public const float MaxHit = 2.5f;
    public const int MaxStarRank = 5;
    public const int MaxStrengthenLv = 10;
    public static int PreWinDepth;
    public static GameObject NowWin;
    public static SocketVo socketVo;
    public static string TalkingDataAppKeyId = "YOUR_TALKINGDATA_APP_KEY";
    public static string AppKeyId = "YOUR_APP_KEY_ID";
    public static string ChanelId = string.Empty;
    public static string payAppId = string.Empty;
    public static bool IsShowLoginInput = true;
    public static bool IsUseGameStandLogin = false;

    public static int IsLoadLocalConfigVer = 0;
    public static string ReyunAppKey = string.Empty;

    public static string UpdateDownloadUrl = "YOUR_APPSTORE_ID";
    public static string LoginUrl = URLHead + serverPath + "/index.php/Home/Login/login?sid={0}&pwd={1}&plat={2}&v={3}&appid={4}&platcode={5}&pid={6}";
    public static string PayUrl = URLHead + serverPath + "/index.php/Home/sdk/apple/pay.html";
    public static string NoteUrl = URLHead + serverPath + "/index.php/Home/Index/post?istest=0&aid={0}&chl={1}";
    public static string RandomAccountUrl = URLHead + serverPath + "/index.php/Home/Index/randomaccount";
    public static string RegisterAccountUrl = URLHead + serverPath + "/index.php/Home/ServerData/register_account?plat={0}&sid={1}&pwd={2}&is_user={3}";
    public static string GetAppstoreIdUrl = URLHead + serverPath + "/index.php/Home/Index/getaddress?appid={0}";
    public static string GetProductListUrl = URLHead + serverPath + "/index.php/Home/pay/get_product_id?appid={0}";
    public static string GetVerUrl = URLHead + serverPath + "/index.php/Home/Login/getserverinfo?service_id={0}&v={1}";
    public static string GetHelpUrl = URLHead + serverPath + "/index.php/Home/ServerData/get_contact_info?appid={0}";
    public static string UploadResUrl = URLHead + "data/sw_rpg";
    public static string GetPhoneCode = URLHead + serverPath + "/index.php/Home/ServerData/send_tel_code?tel={0}";
    public static string GetPhoneAccount = URLHead + serverPath + "/index.php/Home/ServerData/get_account?tel={0}&code={1}&plat={2}";
    //客服系统
    public static string GetProblemListUrl = URLHead + serverPath + "/index.php/Home/ServerData/get_answer?server_id={0}&user_id={1}";                                     //获取问题解答列表地址
    public static string AddProblemUrl = URLHead + serverPath + "/index.php/Home/ServerData/add_problem?server_id={0}&user_id={1}&name={2}&title={3}&message={4}";  //添加问题地址
    public static string AddAnswerUrl = URLHead + serverPath + "/index.php/Home/ServerData/add_answer?id={0}&server_id={1}&user_id={2}&name={3}&message={4}";        //添加新回答地址
    public static string AddErrorLog = URLHead + serverPath + "/index.php/Home/ServerData/add_client_err";
    public static string AddReportUrl = URLHead + serverPath + "/index.php/Home/ServerData/add_usesr_report?report_player_id={0}&player_id={1}&server_id={2}&message={4}&report_type={3}";
    //Loading文件夹
    public static string IosFileUrl = "file://" + Application.streamingAssetsPath + "/";
    public static string AndriodFileUrl = Application.streamingAssetsPath + "/";
    public static string PcFileUrl = "file://" + Application.streamingAssetsPath + "/";
    public static int loginState = 1;
    public static int preServerId = 0;
    public static string serverName = string.Empty;
    public static int serverId = 0;
    public static string serverIp = string.Empty;
    public static int serverState = 0;
    public static int serverPort = 8888;
    public static string serverVerStr = string.Empty;
    public static int ScreenPx = 375;
    public static int ScreenWidth = 1334;
    public static int ScreenHeight = 750;
    public static float mapSize = 1.0f;
    public static float citySize = 1.0f;
    public static float preMapSize = 1.0f;
    public static string socialUserName = string.Empty;
    public static string socialUserId = string.Empty;
    public static bool isUseSocialAccount = false;
    public static string loginResult = string.Empty;
    public static string PreScence = string.Empty;
    public static string NowLoadScene = "City";
    public static string ReadyLoadScene = string.Empty;
    public static string pushClientId = string.Empty;
    public static string pushServerClientId = string.Empty;
    public static bool isPaying = false;
    public static int payType = 0;
    public static string helpStr = string.Empty;
    public static string languageKey = "ch";
    public static float discount = 1;

    public static proto_user_info userVo = new proto_user_info();

    public static List<Build> allBuildItemVos = new List<Build> ();//所有建筑
    public static List<MapItem> allMapItemVos = new List<MapItem>();//地图子物品

    public static List<ProductVo> productIdList = new List<ProductVo>();//充值价格表
    public static List<ServerVo> allServerVos = new List<ServerVo>();

    public static Dictionary<int, bool> unlockFun = new Dictionary<int, bool> ();

    public static List<string> newRigList = new List<string> ();//已经更换的装甲判断是否拥有nowplayer

    public static List<proto_active_remind_type_info> activeList = new List<proto_active_remind_type_info> ();//红点list

    public static List<RedTip> redTipList = new List<RedTip> ();

    public static List<Fun> funList = new List<Fun> ();

    public static List<long> myFriendVos = new List<long>();

    public static List<long> myBlackVos = new List<long>();

    public static string openId = string.Empty;
    public static string password = string.Empty;
    public static long userId = 0;
    public static int newStepSortId = 0;
    public static int newStep = 0;
    public static bool isServerStep = false;
    public static bool isSpecialNewStep = false;
    public static bool isTipStronger = false;
    public static int talkStep = 0;
    public static short talkStepSortId = 0;
    public static string userName = string.Empty;
    public static int cityId = 1;

    public static bool isGateIsNoPass = false;

    public static bool isShowGift = false;

    public static bool isShowActivity = false;

    public static bool isInitSysWin = true;

    public static int showRankType = 1;

    public static int chatChanel = 0;

    public static bool isFirstLoad = true;

    public static int needBattlePoint = 0;

    public static long missionId = 0;
    public static int raidId = 0;
    public static int raidHard = 1;
    public static int raidIndex = 0;
    public static int battleType = 1;		//战斗类型
    public static int openBattleType = 1; //打开地图类型

	public static int shopType = 1;

	public static bool isIndex = false;

	public static int leagueWinType = 0;

	public static string storyWinInfo = string.Empty;
	public static string storyLoseInfo = string.Empty;

	public static int userGeneralId = 0;

	public static long friendUserId = 0;

	public static string autoOpenWin = string.Empty;
	public static int autoOpenBuildId = 0;
	public static int autoOpenScienceId = 0;
	public static int autoOpenRigId = 0;
	public static int autoOpenNearMapWinSort = 1;
	public static int autoOpenEquipTypeId = 0;


	public static bool isTipBuildUpButton = false;	//建筑升级
	public static bool isTipTradeButton = false;		//商城兑换
	public static bool isTipStrengthenButton = false;	//装备强化
	public static bool isTipRigFactoryButton = false;	//机甲工厂
	public static bool isTipScienceButton = false;	//科技
	public static bool isTipEmployButton = false;		//招募
	public static bool isTipDiscoverButton = false;	//开发
	public static bool isTipQuickWarButton = false;	//速战
	public static bool isTipStoryHardButton = false;	//身经百战

	public static long chooseHeroId = 0;
 
	public static bool isUseAddRepair = false;

	public static long moveTargetId = 0;
	public static int moveTargetSortId = 0;
	public static int moveMapX = 0;
	public static int moveMapY = 0;

	public static int payGameId = 0;
	public static string productId = string.Empty;
	public static string productName = string.Empty;

	public static string receipt = string.Empty;
	public static long orderId = 0;


	public static Build nowBuild = null;
	public static MapItem nowMapItem = null;

	public static recv_map_ui_get_city_list mapDataVo = null;
	
	public static int vipLv = -1;
	public static int nowVipExp = 0;
	public static int nextVipExp = 0;
	public static int nowTaskId  = 0;


	public static int gameMoneyPre = 0;
	public static int metalPre = 0;
	public static int particlePre = 0;
	public static int acrossHonor = 0;

	public static int battleRaidIsUseMoney = 0;
	public static long battleId = 0;

	public static int battleMinePosition = 0;
	public static int battleCamps = 0;
	public static sbyte battleAreaId = 0;
	public static short battleMapSortId = 0;
	public static long battleMapId = 0;
	public static string battleTUserName = string.Empty;
	public static long battleTUserId = 0;
	public static long battleTLeagueId = 0;
	public static int battleMapX = 0;
	public static int battleMapY = 0;
	public static int battleMoveX = 0;
	public static int battleMoveY = 0;
	public static int battleTradingGoodsId = 0;
	public static int battleArenaRank = 0;
	public static int battleMarchPosition = 0;
	public static int battleChallengeId = 0;
	public static int battleDiscoverId = 0;
	public static int battleBaseId = 0;
	public static int baseBattleType = 0 ;		//[1 声望,2万国;3防御;4争霸;5开发] 

	//活动
	public static int battleChapterId = 0;

	public static long battleStoryId = 0;
	public static bool battleStoryIsHard = false;

	public static float readyBuyRMB = 0;

	public static proto_pay_info limitPayVo;

	public static string talkType = string.Empty;

	public static int shopItemId = 0;

	public static string chatInfo = string.Empty;

	public static System.DateTime systemTime;

	public static int freeBuildTime = 0;
	public static int freeRepairTime = 0;

	public static bool isAcccount = false;

	public static sbyte mapAreaId = 0;

	public static string areaName = string.Empty;

	public static bool isSafeArea = true;
}

public class Data
{
	public static GameObject itemGoodsPrefab;
	public static GameObject rigHeroPerfab;
	public static GameObject soundPerfab;

	public static List<proto_goods_info> userBagGoodsVos = new List<proto_goods_info>();//背包物品

	public static List<Goods> goodsVos = new List<Goods>();

	public static WaitForSeconds waitFixTime = new WaitForSeconds (0.017f);

	//消息号，值为 proto_config 里对应消息的编号
	public const ushort ALERT_MSG = 20000;//recv_show_message
	public const ushort GET_USER_INFO = 20001;//recv_user_info
	public const ushort REF_USER_INFO = 20002;//recv_ref_user_info
	public const ushort GET_BAG_LIST = 20003;//recv_get_bag_list
	public const ushort GO_BATTLE = 20004;//recv_battle_id
	public const ushort REF_USER_BAG = 20005;//recv_ref_user_bag
	public const ushort HEART = 20006;//heart_beat
	public const ushort GET_MAP = 20007;//send_map_ui_get_city_list
	public const ushort REF_MAP = 20007;//recv_map_ui_get_city_list
	public const ushort REF_DEL_MAP = 20008;//recv_ref_hide
	public const ushort REF_FRIEND_BLACK = 20012;//recv_ref_friend_back
	public const ushort GOODS_MOVIE = 20015;//recv_goods_list_message
	public const ushort GET_NEW_STEP = 20016;//recv_send_step
	public const ushort HEART_NEW_STEP = 20016;//问新手段落，回 recv_send_step
	public const ushort GET_WORLD_CHAT = 20017;//recv_world_chat
	public const ushort TIP_GO_BATTE = 20018;//recv_battle_open
	public const ushort GET_BUTTON_RED = 20020;//同 SysWin 的 20020
	public const ushort BUTTON_RED_TIP = 20020;//recv_get_button_list
	public const ushort RE_CONNECT_BACK = 20021;//recv_reconnection
	public const ushort RE_CONNECT = 20022;//断线，Net.CloseSocket 投递
	public const ushort REF_REMOVE_CHAT = 20023;//recv_remove_chat
	public const ushort UPDATE_USER_NAME_BACK = 20024;//recv_update_user_name
	public const ushort PAY_RESULT = 20025;//client_result
	public const ushort REF_FUN_LIST = 20027;//recv_ref_fun_list
	public const ushort GET_DISCOUNT = 20029;//get_shop_rebate
	public const ushort GET_SPECIAL_TASK_LIST = 20030;//回 recv_ref_special_task_list
	public const ushort REF_SPECIAL_TASK = 20030;//recv_ref_special_task_list
	public const ushort UPDATE_PUSH = 20032;//send_update_push
	public const ushort GET_PUSH_BACK = 20032;//recv_update_push
	public const ushort CONFIRM_ENTER_RELICS = 20085;//recv_ref_open_unlock
	public const ushort HEART_ACTIVE_REMIND_TYPE = 20086;//send_active_remind_type_list
	public const ushort GET_ACTIVTY_TIME = 20086;//recv_active_remind_type_list
	public const ushort GET_SOCKET_HEART = 20087;//recv_ref_socket_head
	public const ushort BIND_GAMECENTER = 20088;//send_bind_game_center
	public const ushort BIND_GAMECENTER_BACK = 20088;//recv_bind_game_center
	public const ushort GET_COORDINATE_BACK = 20092;//recv_get_goods_x_y
	public const ushort GET_TASK = 13100;//task_navigate_list，回到 SysWin
	public const ushort HEART_CARD_GAME = 10302;//get_build_list，回到 CityWin
	public const ushort GET_FREE_BUILD = 10309;//show_seven_days（功能 47），回到 CityWin
	public const ushort GET_FREE_REPAIR = 10310;//show_day_vip_exp（功能 48），回到 CityWin

	public Data ()
	{
		Common.battleType = 0;
	}

	public static string getFilePath (string __fileName)
	{
		string _path = string.Empty;

        _path = Common.AndriodFileUrl + __fileName;

		return _path;
	}


	public static string FindInter (string keyStr)
	{
		language_config _config = language_config.GetList (false).Find (delegate(language_config n) {	   
			return n.Name == keyStr;
		});

		if (_config == null) {
			Debug.Log (keyStr);
			return keyStr;
		}
		return _config.Info;
	}

	public static string FindInterById (int keyId)
	{
		language_config _config = language_config.GetList (false).Find (delegate(language_config n) {	   
			return n.Id == keyId;
		});

		if (_config == null) {
			Debug.Log (keyId);
			return keyId.ToString ();
		}
		return _config.Info;
	}

	//重新请求数据时 要重新清空静态类中的容器类变量
	public static void clearCache()
	{
		Common.unlockFun.Clear();
		Common.newRigList.Clear();
		Common.activeList.Clear();
		Common.funList.Clear();
		Common.redTipList.Clear();
		Common.myFriendVos.Clear();
		Common.myBlackVos.Clear();

		Common.allMapItemVos.Clear ();
		Common.allBuildItemVos.Clear ();
		Common.productIdList.Clear ();
		Common.allServerVos.Clear ();

		Common.socialUserName = string.Empty;
		Common.socialUserId = string.Empty;
		Common.isUseSocialAccount = false;
		Common.loginResult = string.Empty;
		Common.pushClientId = string.Empty;

        Common.isPaying = false;
		Common.userId = 0;
		Common.newStepSortId = 0;
		Common.newStep = 0;
		Common.mapDataVo = null;
		Common.isShowGift = false;
		Common.isShowActivity = false;
		Common.isTipStronger = false;
		Common.isServerStep = false;
		Common.isInitSysWin = true;

		Common.nowBuild = null;
		Common.nowMapItem = null;

		goodsVos.Clear ();

		userBagGoodsVos.Clear ();
	}

	public static void initConfig () 
	{
		List<activity_rec_config> _activity_rec_configs = activity_rec_config.GetList (true);
		List<activity_day_config> _activity_day_configs = activity_day_config.GetList (true);
		List<account_robot_config> _account_robot_configs = account_robot_config.GetList (true);
		List<active_remind_config> _active_remind_configs = active_remind_config.GetList (true);
		List<active_remind_type_config> _active_remind_type_configs = active_remind_type_config.GetList (true);
		
		
		List<equip_config> _equip_configs = equip_config.GetList (true);
		List<equip_sort_config> _equip_sort_configs = equip_sort_config.GetList (true);
		List<expedition_config> _expedition_configs = expedition_config.GetList (true);
		List<rig_config> _rig_configs = rig_config.GetList (true);
		List<rig_sort_config> _rig_sort_configs = rig_sort_config.GetList (true);
		List<rig_type_config> _rig_type_configs = rig_type_config.GetList (true);
		List<rig_position_config> _rig_position_configs = rig_position_config.GetList (true);
		List<battle_fort_config> _BattleFortConfigs = battle_fort_config.GetList (true);
		List<battle_fort_rank_config> _BattleFortRankConfigs = battle_fort_rank_config.GetList (true);
		List<build_config> _build_configs = build_config.GetList (true);
		List<build_sort_config> _build_sort_configs = build_sort_config.GetList (true);
		List<build_up_config> _build_up_configs = build_up_config.GetList (true);
		List<compensate_config> _compensate_configs = compensate_config.GetList (true);
		List<drop_notice_config> _drop_notice_configs = drop_notice_config.GetList (true);
		List<language_config> _language_configs = language_config.GetList (true);
		List<language_chat_config> _language_chat_configs = language_chat_config.GetList (true);
		List<team_name_config> _team_name_configs = team_name_config.GetList (true);
		List<guild_name_config> _guild_name_configs = guild_name_config.GetList (true);
		List<formation_config> _formation_configs = formation_config.GetList (true);
		List<formation_position_config> _formation_position_configs = formation_position_config.GetList (true);
		List<formation_up_config> _formation_up_configs = formation_up_config.GetList (true);
		List<task_config> _task_configs = task_config.GetList (true);
		List<task_type_config> _task_type_configs = task_type_config.GetList (true);
		List<task_goods_config> _task_goods_configs = task_goods_config.GetList (true);
		List<task_active_goods_config> _task_active_goods_configs = task_active_goods_config.GetList (true);
		List<planet_config> _planet_configs = planet_config.GetList (true);
		List<eff_config> _eff_configs = eff_config.GetList (true);
		List<item_config> _item_configs = item_config.GetList (true);
		List<item_goods_config> _item_goods_configs = item_goods_config.GetList (true);
		List<goods_sort_config> _goods_sort_configs = goods_sort_config.GetList (true);
		List<map_army_config> _map_army_configs = map_army_config.GetList (true);
		List<map_battle_config> _map_battle_configs = map_battle_config.GetList (true);
		List<map_area_config> _map_area_configs = map_area_config.GetList (true);
		List<material_config> _material_configs = material_config.GetList (true);
		List<map_res_config> _map_res_configs = map_res_config.GetList (true);
		List<map_sort_config> _map_sort_configs = map_sort_config.GetList (true);
		List<mail_sort_config> _mail_sort_configs = mail_sort_config.GetList (true);
		List<mail_config> _mail_configs = mail_config.GetList (true);
		List<mystery_config> _mystery_configs = mystery_config.GetList (true);
		List<mystery_rule_config> _mystery_rule_configs = mystery_rule_config.GetList (true);
		List<task_sort_config> _task_sort_configs = task_sort_config.GetList (true);
		List<prize_goods_config> _prize_goods_configs = prize_goods_config.GetList (true);
		List<fb_config> _fb_configs = fb_config.GetList (true);
		List<fb_army_config> _fb_army_configs = fb_army_config.GetList (true);
		List<fb_build_config> _fb_build_configs = fb_build_config.GetList (true);
		List<fb_goods_config> _fb_goods_configs = fb_goods_config.GetList (true);
		List<hero_config> _hero_configs = hero_config.GetList (true);
		List<hero_up_config> _hero_up_configs = hero_up_config.GetList (true);
		List<hero_baptize_config> _hero_baptize_configs = hero_baptize_config.GetList (true);
		List<index_fort_config> _index_fort_configs = index_fort_config.GetList (true);
		List<index_fort_rule_config> _index_fort_rule_configs = index_fort_rule_config.GetList (true);
		List<science_config> _science_configs = science_config.GetList (true);
		List<science_sort_config> _science_sort_configs = science_sort_config.GetList (true);
		List<science_up_config> _science_up_configs = science_up_config.GetList (true);
		List<skill_config> _skill_configs = skill_config.GetList (true);
		List<pay_game_config> _pay_game_configs = pay_game_config.GetList (true);
		List<guild_post_config> _guild_post_configs = guild_post_config.GetList (true);
		List<guild_up_config> _guild_up_configs = guild_up_config.GetList (true);
		List<guild_task_reward_config> _guild_task_reward_configs = guild_task_reward_config.GetList (true);
		List<shop_config> _shop_configs = shop_config.GetList (true);
		List<shop_mystery_config> _shop_mystery_configs = shop_mystery_config.GetList (true);
		List<user_up_config> _user_up_configs = user_up_config.GetList (true);
		List<user_head_pic_config> _user_head_pic_configs = user_head_pic_config.GetList (true);
		List<new_guide_config> _new_guide_configs = new_guide_config.GetList (true);
		List<vip_eff_config> _vip_eff_configs = vip_eff_config.GetList (true);
		List<vip_function_config> _vip_function_configs = vip_function_config.GetList (true);
		List<vip_function_eff_config> _vip_function_eff_configs = vip_function_eff_config.GetList (true);
		List<vip_goods_config> _vip_goods_configs = vip_goods_config.GetList (true);
		List<button_tip_config> _button_tip_configs =  button_tip_config.GetList (true);
		List<guild_config> _guild_configs = guild_config.GetList (true);
		List<equip_type_config> _equip_type_configs = equip_type_config.GetList (true);
		List<rig_drop_config> _Rig_drop_configs = rig_drop_config.GetList (true);
		List<rig_baptize_config> _rig_baptize_configs = rig_baptize_config.GetList (true);
		List<hero_rank_config> _hero_rank_configs = hero_rank_config.GetList (true);
		List<repairline_config> _repairline_configs = repairline_config.GetList (true);
		List<goods_config> _goods_configs = goods_config.GetList (true);

		List<battle_type_config> _battle_type_configs = battle_type_config.GetList (true);

		List<arena_config> _arena_configs = arena_config.GetList (true);
		List<unlock_fun_config> _unlock_fun_configs = unlock_fun_config.GetList (true);
		List<notice_config> _notice_configs = notice_config.GetList (true);
		List<chapter_config> _chapter_configs = chapter_config.GetList (true);
		List<chapter_level_config> _chapter_level_configs = chapter_level_config.GetList (true);
		List<chapter_level_army_config> _chapter_level_army_configs = chapter_level_army_config.GetList (true);
		List<chapter_level_goods_config> _chapter_level_goods_configs = chapter_level_goods_config.GetList (true);
		List<chapter_level_rule_config> _chapter_level_rule_configs = chapter_level_rule_config.GetList (true);
		List<guild_drop_config> _guild_drop_configs = guild_drop_config.GetList (true);

        List<story_config> _story_configs = story_config.GetList(true);

        List<map_sort_num_config> _map_sort_num_configs = map_sort_num_config.GetList(true);

        List<counter_config> _counter_configs = counter_config.GetList(true);
        List<counter_price_config> _counter_price_configs = counter_price_config.GetList(true);
        List<counter_weights_config> _counter_weights_configs = counter_weights_config.GetList(true);

		if(WaitWin.Instance){
			WaitWin.Instance.doLogin();
		}
	}

	public static void clearConfig()
	{
		PlayerPrefs.SetString ("activity_rec_config", string.Empty);
		PlayerPrefs.SetString ("activity_day_config", string.Empty);
		PlayerPrefs.SetString ("account_robot_config", string.Empty);
		PlayerPrefs.SetString ("active_remind_config", string.Empty);
		PlayerPrefs.SetString ("active_remind_type_config", string.Empty);
		
		PlayerPrefs.SetString ("equip_config", string.Empty);
		PlayerPrefs.SetString ("equip_sort_config", string.Empty);
		PlayerPrefs.SetString ("expedition_config", string.Empty);
		PlayerPrefs.SetString ("rig_config", string.Empty);
		PlayerPrefs.SetString ("rig_sort_config", string.Empty);
		PlayerPrefs.SetString ("rig_type_config", string.Empty);
		PlayerPrefs.SetString ("rig_position_config", string.Empty);
		PlayerPrefs.SetString ("battle_fort_config", string.Empty);
		PlayerPrefs.SetString ("battle_fort_rank_config", string.Empty);
		PlayerPrefs.SetString ("build_config", string.Empty);
		PlayerPrefs.SetString ("build_sort_config", string.Empty);
		PlayerPrefs.SetString ("build_up_config", string.Empty);
		PlayerPrefs.SetString ("compensate_config", string.Empty);
		PlayerPrefs.SetString ("drop_notice_config", string.Empty);
		PlayerPrefs.SetString ("language_config", string.Empty);
		PlayerPrefs.SetString ("language_chat_config", string.Empty);
		PlayerPrefs.SetString ("team_name_config", string.Empty);
		PlayerPrefs.SetString ("guild_name_config", string.Empty);
		PlayerPrefs.SetString ("formation_config", string.Empty);
		PlayerPrefs.SetString ("formation_position_config", string.Empty);
		PlayerPrefs.SetString ("formation_up_config", string.Empty);
		PlayerPrefs.SetString ("task_config", string.Empty);
		PlayerPrefs.SetString ("task_type_config", string.Empty);
		PlayerPrefs.SetString ("task_goods_config", string.Empty);
		PlayerPrefs.SetString ("task_active_goods_config", string.Empty);
		PlayerPrefs.SetString ("planet_config", string.Empty);
		PlayerPrefs.SetString ("eff_config", string.Empty);
		PlayerPrefs.SetString ("item_config", string.Empty);
		PlayerPrefs.SetString ("item_goods_config", string.Empty);
		PlayerPrefs.SetString ("goods_sort_config", string.Empty);
		PlayerPrefs.SetString ("map_army_config", string.Empty);
		PlayerPrefs.SetString ("map_battle_config", string.Empty);
		PlayerPrefs.SetString ("map_area_config", string.Empty);
		PlayerPrefs.SetString ("material_config", string.Empty);
		PlayerPrefs.SetString ("map_res_config", string.Empty);
		PlayerPrefs.SetString ("map_sort_config", string.Empty);
		PlayerPrefs.SetString ("mail_sort_config", string.Empty);
		PlayerPrefs.SetString ("mail_config", string.Empty);
		PlayerPrefs.SetString ("mystery_config", string.Empty);
		PlayerPrefs.SetString ("mystery_rule_config", string.Empty);
		PlayerPrefs.SetString ("task_sort_config", string.Empty);
		PlayerPrefs.SetString ("prize_goods_config", string.Empty);
		PlayerPrefs.SetString ("fb_config", string.Empty);
		PlayerPrefs.SetString ("fb_army_config", string.Empty);
		PlayerPrefs.SetString ("fb_build_config", string.Empty);
		PlayerPrefs.SetString ("fb_goods_config", string.Empty);
		PlayerPrefs.SetString ("hero_config", string.Empty);
		PlayerPrefs.SetString ("hero_up_config", string.Empty);
		PlayerPrefs.SetString ("hero_baptize_config", string.Empty);
		PlayerPrefs.SetString ("index_fort_config", string.Empty);
		PlayerPrefs.SetString ("index_fort_rule_config", string.Empty);
		PlayerPrefs.SetString ("science_config", string.Empty);
		PlayerPrefs.SetString ("science_sort_config", string.Empty);
		PlayerPrefs.SetString ("science_up_config", string.Empty);
		PlayerPrefs.SetString ("skill_config", string.Empty);
		PlayerPrefs.SetString ("pay_game_config", string.Empty);
		PlayerPrefs.SetString ("guild_post_config", string.Empty);
		PlayerPrefs.SetString ("guild_up_config", string.Empty);
		PlayerPrefs.SetString ("guild_task_reward_config", string.Empty);
		PlayerPrefs.SetString ("shop_config", string.Empty);
		PlayerPrefs.SetString ("shop_mystery_config", string.Empty);
		PlayerPrefs.SetString ("user_up_config", string.Empty);
		PlayerPrefs.SetString ("user_head_pic_config", string.Empty);
		PlayerPrefs.SetString ("new_guide_config", string.Empty);
		PlayerPrefs.SetString ("vip_eff_config", string.Empty);
		PlayerPrefs.SetString ("vip_function_config", string.Empty);
		PlayerPrefs.SetString ("vip_function_eff_config", string.Empty);
		PlayerPrefs.SetString ("vip_goods_config", string.Empty);
		PlayerPrefs.SetString ("button_tip_config", string.Empty);
		PlayerPrefs.SetString ("guild_config", string.Empty);
		PlayerPrefs.SetString ("equip_type_config", string.Empty);
		PlayerPrefs.SetString ("rig_drop_config", string.Empty);
		PlayerPrefs.SetString ("rig_baptize_config", string.Empty);
		PlayerPrefs.SetString ("hero_rank_config", string.Empty);
		PlayerPrefs.SetString ("repairline_config", string.Empty);
		PlayerPrefs.SetString ("goods_config", string.Empty);
		PlayerPrefs.SetString ("battle_type_config", string.Empty);
		PlayerPrefs.SetString ("arena_config", string.Empty);
		PlayerPrefs.SetString ("unlock_fun_config", string.Empty);
		PlayerPrefs.SetString ("notice_config", string.Empty);
		PlayerPrefs.SetString ("chapter_config", string.Empty);
		PlayerPrefs.SetString ("chapter_level_config", string.Empty);
		PlayerPrefs.SetString ("chapter_level_army_config", string.Empty);
		PlayerPrefs.SetString ("chapter_level_goods_config", string.Empty);
		PlayerPrefs.SetString ("chapter_level_rule_config", string.Empty);
		PlayerPrefs.SetString ("guild_drop_config", string.Empty);
        PlayerPrefs.SetString ("story_config", string.Empty);
        PlayerPrefs.SetString("map_sort_num_config", string.Empty);
        PlayerPrefs.SetString("counter_config", string.Empty);
        PlayerPrefs.SetString("counter_price_config", string.Empty);
        PlayerPrefs.SetString("counter_weights_config", string.Empty);
	}

	public static Hashtable rigCostHpMovie1 = iTween.Hash (
				                                     "time", 0.3f,
				                                     "isLocal", true,
				                                     "y", 100,
				                                     "onComplete", "readyHpMovie"
			                                     );

	public static Hashtable rigCostHpMovie2 = iTween.Hash (
				                                     "time", 1.5f,
				                                     "isLocal", true,
				                                     "y", 200,
				                                     "onComplete", "hideHpMovie",
		                                             "easetype", iTween.EaseType.linear
		                                     );
}
