using System.Collections.Generic;
using UnityEngine;

//英雄招募 23,4
public class recv_recruit_hero
{
	//0成功
	public int result { get; set; }
	//英雄位置
	public int position { get; set; }
}
//商店物资列表 55,3
public class send_get_shop_list
{
}
//商店物资应答包 55,4
public class recv_get_shop_listt
{
	//商品列表
	public List<proto_shop_info> shop_list = new List<proto_shop_info>();
}
//购买商品 55,5
public class send_buy_shop
{
	//物品ID
	public int id { get; set; }
	//购买数量
	public short num { get; set; }
}
//刷新商品 55,10
public class recv_ref_shop_list
{
	//物品id，id不为0则为购买了
	public int id { get; set; }
	//剩余次数
	public int now_num { get; set; }
}
//获取礼包列表 56,1
public class send_get_gift_list
{
}
//获取礼包列表应答包 56,2
public class recv_get_gift_list
{
	//刷新的剩余时间
	public int ref_time { get; set; }
	//礼包列表
	public List<proto_pay_info> pay_list = new List<proto_pay_info>();
}
//获取首冲列表 56,13
public class send_get_frist_pay_goods_list
{
}
//获取首冲列表应答包 56,14
public class recv_get_frist_pay_goods_list
{
	//true可以领取 false不可以领取
	public bool is_ok { get; set; }
	//领取物品
	public List<proto_goods_info> goods_list = new List<proto_goods_info>();
}
//领取首冲 56,15
public class send_receive_frist_pay
{
}
//领取首冲应答包 56,16
public class recv_receive_frist_pay
{
	//0成功
	public int result { get; set; }
}
//刷新礼包 56,23
public class recv_ref_pay_list
{
	//物品
	public List<proto_shop_info> pay_list = new List<proto_shop_info>();
}
//获取星球安全界面 57,1
public class send_get_planet_area_list
{
}
//获取星球安全界面应答 57,2
public class recv_get_planet_area_list
{
	//区域列表
	public List<proto_area_info> area_list = new List<proto_area_info>();
	//任务列表
	public List<proto_mission_info> mission_list = new List<proto_mission_info>();
	//地图活动列表
	public List<proto_active_map_info> active_map_goods_list = new List<proto_active_map_info>();
}
//区域详情 57,11
public class send_get_area_detailed_info
{
	//区域id
	public sbyte map_area_id { get; set; }
}
//区域信息应答
//57,12
public class recv_get_area_detailed_info
{
	//星球数量数量
	public int planet_num { get; set; }
	//公会城市数量
	public int guild_city_num { get; set; }
	//敌方城市数量
	public int enemy_city_num { get; set; }
	//会盟城数量
	public int met_num { get; set; }
	//盟城数量
	public int par_num { get; set; }
	//敌城数量
	public int foe_num { get; set; }
	//宝箱数量
	public int box_num { get; set; }
	//我方车队数量
	public int my_team_num { get; set; }
	//公会车队数量
	public int guild_team_num { get; set; }
	//敌方车队数量
	public int enemy_team_num { get; set; }
	//战斗数量
	public int battle_num { get; set; }
	//区域公会id
	public long area_guild_id { get; set; }
	//区域公会图标id
	public int area_guild_icon_id { get; set; }
	//区域公会名字
	public string area_guild_name { get; set; }
	//占领星球最多的公会
	public long star_guild_id { get; set; }
	//占领星球最多的公会图标id
	public int star_guild_icon_id { get; set; }
	//占领星球最多的公会名字
	public string star_guild_name { get; set; }
	//当前区域探索信息
	public proto_explore_area_info explore_area_info { get; set; }
}
//获取副本界面11,1
public class send_get_fb_list
{
}
//获取副本界面应答包11,2
public class recv_get_fb_list
{
	//列表
	public List<proto_fb_info> fb_list = new List<proto_fb_info>();
	//已购买次数
	public int buy_num { get; set; }
	//购买上限
	public int buy_num_max { get; set; }
	//需要钱数
	public int need_money { get; set; }
}
//刷新副本列表 11,5
public class send_ref_fb_info
{
}
//刷新副本列表应答包 11,6
public class recv_ref_fb_info
{
	//副本信息
	public proto_fb_info fb_info { get; set; }
	//已购买次数
	public int buy_num { get; set; }
	//购买上限
	public int buy_num_max { get; set; }
	//需要钱数
	public int need_money { get; set; }
}
//购买副本次数 11,7
public class send_buy_fb_num
{
	//副本id
	public int fb_id { get; set; }
}
//购买副本次数应答包 11,8
public class recv_buy_fb_num
{
	//0成功
	public int result { get; set; }
}
//创建公会 34,1
public class send_create_guild
{
	//公会名字
	public string guild_name { get; set; }
	//图标id
	public short guild_icon { get; set; }
	//加入条件
	public sbyte condition { get; set; }
	//公会宣言
	public string info { get; set; }
}
//创建公会应答包 34,2
public class recv_create_guild
{
	//0成功
	public int result { get; set; }
}
//获取公会列表 34,5
public class send_get_guild_list
{
}
//获取公会列表应答 34,6
public class recv_get_guild_list
{
	//公会列表
	public List<proto_user_guild_info> guild_list = new List<proto_user_guild_info>();
	//创建公会需要钱
	public int need_game_money { get; set; }
}
//申请加入公会 34,7
public class send_app_join_guild
{
	//公会id
	public long user_guild_id { get; set; }
}
//申请加入公会应答 34,8
public class recv_app_join_guild
{
	//0成功
	public int result { get; set; }
}
//获取公会信息 34,9
public class send_get_guild_info
{
}
//获取公会信息应答34,10
public class recv_get_guild_info
{
	//公会信息
	public proto_user_guild_info user_guild_info { get; set; }
}
//获取公会申请列表 34,11
public class send_get_user_guild_app_list
{
}
//获取我的军团申请列表 34,12
public class recv_get_user_guild_app_list
{
	//公会申请列表
	public List<proto_guild_app_info> app_list = new List<proto_guild_app_info>();
}
//更新公会申请列表 34,13
public class send_update_user_guild_app
{
	//公会申请id
	public long user_guild_appid { get; set; }
	//true同意申请 false拒绝申请
	public bool isok { get; set; }
}
//更新公会申请列表 34,14
public class recv_update_user_guild_app
{
	//0成功
	public int result { get; set; }
	//公会申请id
	public long user_guild_appid { get; set; }
}
//公会宣言要求 34,15
public class send_update_guild_info
{
	//公会信息
	public string info { get; set; }
	//加入条件
	public sbyte condition { get; set; }
	//限制等级
	public short limit_lv { get; set; }
	//公会图标编号
	public short icon_id { get; set; }
}
//公会宣言要求应答34,16
public class recv_update_guild_info
{
	//0成功
	public int result { get; set; }
}
//更新公会职位 34,17
public class send_update_guild_post
{
	//玩家id
	public long user_id { get; set; }
	//1长老 2成员
	public sbyte type { get; set; }
}
//主动退出公会 34,19
public class send_quit_guild
{
}
//获取成员列表 34,21
public class send_ref_guild_member_list
{
}
//刷新成员列表 34,22
public class recv_ref_guild_member_list
{
	//成员列表
	public List<proto_guild_member_info> member_list = new List<proto_guild_member_info>();
	//自己的职位
	public short now_post { get; set; }
}
//刷新公会列表 34,25
public class recv_ref_guild_list
{
	//公会列表
	public List<proto_user_guild_info> guild_list = new List<proto_user_guild_info>();
}
//获取公会战报 34,26
public class send_guild_report_list
{
}
//获取公会战报应答 34,27
public class recv_guild_report_list
{
	/// <summary>
	/// Starts as an empty list, so a freshly built reply can be looped over without a null check.
	/// </summary>
	public List<proto_report_info> report_list = new List<proto_report_info>();
}
//刷新公会信息 34,29
public class recv_ref_guild_info
{
	//刷新 user_guild_info里的这些字段info,join_condition,permit_num,exp,guild_icon
	public proto_user_guild_info user_guild_info { get; set; }
	//被T角色的ID
	public long user_id { get; set; }
}
//公会商店列表 34,31
public class send_guild_shop_list
{
}
//公会商店列表应答 34,32
public class recv_guild_shop_list
{
	//商品列表
	public List<proto_shop_info> shop_list = new List<proto_shop_info>();
}
//公会商店购买 34,33
public class send_guild_buy_shop
{
	//物品ID
	public int id { get; set; }
	//购买数量
	public short num { get; set; }
}
//军团兑换商店列表34,33
public class send_get_exchange_list
{
}
//军团兑换商店列表 34,34
public class recv_get_exchange_list
{
	//商品列表
	public List<proto_shop_info> shop_list = new List<proto_shop_info>();
}
//军团兑换商店兑换 34,33
public class send_guild_exchange_goods
{
	//物品ID
	public int id { get; set; }
	//购买数量
	public short num { get; set; }
}
//军团兑换商店兑换 34,34
public class recv_guild_exchange_goods
{
	//0成功
	public int result { get; set; }
}
//军团捐赠 34,35
public class send_guild_donate
{
	//捐赠金钱
	public int game_money { get; set; }
}
//获取军团已使用徽章列表 34,39
public class send_get_use_icon_list
{
}
//已用军团徽章列表 34,40
public class recv_get_use_icon_list
{
	/// <summary>
	/// Icon ids are short, the same type as guild_icon in send_create_guild and icon_id in
	/// send_update_guild_info, so values compare without casts.
	/// </summary>
	public List<short> icon_list = new List<short>();
}
//军团解散 34,41
public class send_guild_close
{
}
//获取公会记录 34,42
public class send_ref_guild_log_list
{
}
//获取公会日志返回 34,43
public class recv_ref_guild_log_list
{
	//日志列表
	public List<proto_guild_log_info> log_list = new List<proto_guild_log_info>();
}
//获取聊天列表 33,4
public class send_get_chat_list
{
}
//刷新聊天列表 33,5
public class recv_get_chat_list
{
	//聊天列表
	public List<proto_chat_info> chat_list = new List<proto_chat_info>();
}
//发送聊天 33,6
public class send_send_chat_info
{
	//发送内容
	public string content { get; set; }
	//频道 1世界 2公会 3战役广播
	public sbyte chat_sort { get; set; }
	//战斗id
	public long battle_id { get; set; }
}
//获取邮件列表 32,1
public class send_get_mail_list
{
}
//获取邮件列表返回 32,2
public class recv_get_mail_list
{
	//邮件列表
	public List<proto_mail_info> mail_list = new List<proto_mail_info>();
}
//领取邮件物品 32,3
public class send_receive_mail_goods
{
	//邮件ID
	public long user_mail_id { get; set; }
}
//主界面删除邮件 32,5
public class send_mail_ui_delete
{
	//邮件ID
	public long user_mail_id { get; set; }
}
//获取好友列表 36,1
public class send_get_friend_list
{
}
//获取好友列表返回 36,2
public class recv_get_friend_list
{
	//好友列表
	public List<proto_friend_info> friend_list = new List<proto_friend_info>();
	//黑名单列表
	public List<proto_friend_info> back_list = new List<proto_friend_info>();
	//聊天列表
	public List<proto_friend_info> chat_list = new List<proto_friend_info>();
}
//增加好友 36,3
public class send_add_friend
{
	//对应玩家ID
	public long user_id { get; set; }
	//1好友 2黑名单
	public sbyte type { get; set; }
	//0添加 1删除
	public sbyte state { get; set; }
}
//增加好友返回 
//36,4
public class recv_add_friend
{
	//0成功 1无此玩家 2申请信息已发送
	public int result { get; set; }
}
//获取聊天信息 36,5
public class send_get_private_chat_info
{
	//对应玩家ID
	public long user_id { get; set; }
}
//获取聊天信息返回 36,6
public class recv_get_private_chat_info
{
	//聊天信息
	public List<proto_private_chat_info> chat_info_list = new List<proto_private_chat_info>();
}
//退出聊天 36,9
public class send_out_private_chat
{
}
//刷新聊天 36,10
public class recv_ref_private_chat_info
{
	//聊天信息
	public proto_private_chat_info chat_info { get; set; }
}
//搜索玩家 36,11
public class send_search_user_list
{
	//玩家名字
	public string name { get; set; }
}
//搜索玩家返回 36,12
public class recv_search_user_list
{
	//玩家列表
	public List<proto_friend_info> user_list = new List<proto_friend_info>();
}
//发送聊天消息 36,13
public class send_private_chat
{
	//玩家id
	public long user_id { get; set; }
	//聊天内容
	public string content { get; set; }
}
//发送聊天消息返回36,14
public class recv_private_chat
{
	//0成功 1玩家不存在
	public int result { get; set; }
	//聊天内容
	public string content { get; set; }
}
//同意玩家申请 36,15
public class send_agree_user_friend_ask
{
	//申请的玩家
	public long t_user_id { get; set; }
	//true同意
	public bool is_ok { get; set; }
}
//同意玩家申请返回 36,16
public class recv_agree_user_friend_ask
{
	//0成功
	public int result { get; set; }
}
//刷新好友列表 36,17
public class recv_ref_friend_list
{
	//好友列表
	public List<proto_friend_info> friend_list = new List<proto_friend_info>();
	//黑名单列表
	public List<proto_friend_info> back_list = new List<proto_friend_info>();
}
//获取活动日常 50,1
public class send_get_activity_day_info
{
}
//获取活动日常信息 50,2
public class recv_get_activity_day_info
{
	/// <summary>
	/// Starts empty rather than null, like the other list fields, so UI code can iterate it
	/// directly.
	/// </summary>
	public List<proto_activity_day_info> activity_day_info_list = new List<proto_activity_day_info>();
}
//领取活动日常 50,3
public class send_activity_receive_day
{
}
//领取活动日常 50,4
public class recv_activity_receive_day
{
	//天数
	public int day_num { get; set; }
	//0领取成功
	public int result { get; set; }
}
//兑换码 50,5
public class send_use_code
{
	//兑换码
	public string code { get; set; }
}
//兑换码答 50,6
public class recv_use_code
{
	//0成功 3未知
	public int result { get; set; }
}
					
//出售物品 55,7
public class send_sell_goods
{
	/// <summary>
	/// This is the bag entry id, a long like user_bag_id in send_use_goods, not the item type id.
	/// </summary>
	public long user_bag_id { get; set; }
	/// <summary>
	/// The count is an int here, while the shop purchase requests use short for num.
	/// </summary>
	public int num { get; set; }
}
//出售物品返回 55,8
public class recv_sell_goods
{
	/// <summary>
	/// Same result field shape as the other replies; this reply defines no code meanings of its
	/// own.
	/// </summary>
	public int result { get; set; }
}
//使用物品 55,23
public class send_use_goods
{
	//物品id
	public long user_bag_id { get; set; }
	/// <summary>
	/// The count is an int, wider than the short num used in send_buy_shop.
	/// </summary>
	public int num { get; set; }
}
//使用物品返回 55,24
public class recv_use_goods
{
	//0成功
	public int result { get; set; }
}
//查看探索 57,17
public class send_map_ui_probe
{

	/// <summary>
	/// This id and map_sort_id together identify the map object. The same pair is sent in
	/// send_map_ui_probe_map_info and echoed back in its reply.
	/// </summary>
	public long id { get; set; }
	/// <summary>
	/// The sort id is a short, and must match the short map_sort_id used by the other probe
	/// messages.
	/// </summary>
	public short map_sort_id { get; set; }
	/// <summary>
	/// Selects the paid path. The reply's 101, 402 and 405 codes cover shortfalls in free uses,
	/// diamonds and money.
	/// </summary>
	public bool is_money { get; set; }
	
}
//查看探索返回
//57,18
public class recv_map_ui_probe
{
	//result=0成功
	//result=101表示免费次数不够
	//result=402表示钻石不够
	//result=405表示免费一次金钱不够
	//result=508已有队伍在采集
	//result=201驻守队伍被攻击了
	//result=509非普通矿
	//result=700无队伍
	//result=602还在本次驻守期间
	public int result { get; set; }
	//需要钱数
	public int need_money { get; set; }
}
//侦查地图物件信息 57,19
public class send_map_ui_probe_map_info
{
	/// <summary>
	/// Same id and map_sort_id pair as in send_map_ui_probe, so both requests address the same
	/// object.
	/// </summary>
	public long id { get; set; }
	/// <summary>
	/// Kept as a short to match the other map_sort_id fields.
	/// </summary>
	public short map_sort_id { get; set; }
}
//侦查地图物件信息返回57,20
public class recv_map_ui_probe_map_info
{
	//玩家总战力
	public int fire_power { get; set; }
	//已挖矿矿山数量
	public int now_num { get; set; }
	//侦查度
	public int spy_lv { get; set; }
	//守卫人数
	public int spy_time { get; set; }
	//是否危险
	public bool is_danger { get; set; }
	/// <summary>
	/// The reply carries the requested id back, so a handler can check which object the data
	/// belongs to.
	/// </summary>
	public long id { get; set; }
	/// <summary>
	/// Echoed with the id. Both must be compared to match a reply to its request.
	/// </summary>
	public short map_sort_id { get; set; }
	//矿工攻击力
	public int atk { get; set; }
	//矿工生命
	public int hp { get; set; }
	//矿工攻击范围
	public int range { get; set; }
	//介绍
	public string info { get; set; }
	//NPC图片
	public string npc_pic { get; set; }
	//NPC名字
	public string npc_name { get; set; }
	//提示NPC对话
	public string tip_info { get; set; }
	//东西对话
	public string target_info { get; set; }
	//剩余时间
	public int last_time { get; set; }
	//驻军队伍
	public List<proto_index_fort_team_info> user_list = new List<proto_index_fort_team_info>();
	//物品信息
	public List<proto_goods_info> goods_list = new List<proto_goods_info>();
}
//下一条新手引导 58,1
public class send_now_new_guide
{
	//当前步骤
	public int step { get; set; }
	//1默认 2战斗
	public sbyte step_sort { get; set; }
	//战斗id
	public long battle_id { get; set; }
}			
//下一条新手引导 58,2
public class recv_now_new_guide
{
	/// <summary>
	/// Steps come back as short, while send_now_new_guide sends step as an int. A step above short
	/// range cannot be returned intact.
	/// </summary>
	public short next_step { get; set; }
	/// <summary>
	/// Also short, so the same range limit applies as for next_step.
	/// </summary>
	public short now_step { get; set; }
	/// <summary>
	/// A short here, while the request's step_sort is an sbyte (1 default, 2 battle).
	/// </summary>
	public short sort { get; set; }
}
//获取VIP信息 59,1
public class send_get_vip_info
{
}
//获取vip信息返回 59,2
public class recv_get_vip_info
{
	/// <summary>
	/// Starts empty. vip_lv and max_vip_lv below are shorts, matching vip_lv in send_re_vip_goods.
	/// </summary>
	public List<proto_vip_info> vip_list = new List<proto_vip_info>();
	//vip等级
	public short vip_lv { get; set; }
	//vip经验
	public int vip_exp { get; set; }
	//vip最大等级
	public short max_vip_lv { get; set; }
}
//领取VIP特权 59,3
public class send_re_vip_goods
{
	//VIP等级
	public short vip_lv { get; set; }
}			
//领取VIP特权返回59,4
public class recv_re_vip_goods
{
	//0成功
	public int result { get; set; }
}
//获取任务导航列表 60,1
public class send_task_navigate_list
{
}
//发送任务导航 60,2
public class recv_task_navigate_list
{
	//任务列表
	public List<proto_task_info> task_list = new List<proto_task_info>();
}
//CCTV横向跑马灯 60,3
public class recv_cctv_move
{
	//公告
	public string notice_info { get; set; }
	//公告id
	public int notice_id { get; set; }
	//参数
	public List<string> parameter_list = new List<string>();
}
//获取每日礼包 60,7
public class send_day_pay_goods
{
}
//获取每日礼包应答60,8
public class recv_day_pay_goods
{
	//礼包信息
	public proto_pay_info pay_info { get; set; }
	//false表示显示 ture隐藏
	public bool is_hide { get; set; }
}			
//请求微信支付 60,9
public class send_pay_moeny
{
	// 游戏商品ID
	public int pay_game_id { get; set; }
}
//请求微信支付返回 60,10
public class recv_pay_moeny
{
	//0成功 402钻石不足
	public int result { get; set; }
	
	//付款用的Id
	public long pay_id { get; set; }
}
//收到好友申请 36,18
public class recv_friend_ask
{
	//申请信息
	public proto_user_ask_info user_ask_info { get; set; }
}
//申请加入公会 34,36
public class send_guild_ask
{
	//t_user_id对应的军团内
	public long  t_user_id { get; set; }
	
}

//申请加入公会返回 34,37
public class recv_guild_ask
{
	//申请信息
	public proto_user_ask_info user_ask_info { get; set; }
	//公会信息
	public proto_user_guild_info guild_info { get; set; }
}

//地图资源界面 62,1
public class send_map_res_data_get_mine_info
{
	//地图活动ID
	public long map_id { get; set; }
}

//地图资源信息返回 62,2
public class recv_map_res_data_get_mine_info
{
	//地图活动名字
	public string mine_name { get; set; }
	//采集时间
	public int mine_time { get; set; }
	//已采集量
	public int mine_num { get; set; }
	//采集速度
	public int mine_num_speed { get; set; }
	//可驻扎人数
	public int allow_num { get; set; }
	//公会名字
	public string guild_name { get; set; }
	//矿产列表
	public List<proto_mine_info> mine_list = new List<proto_mine_info>();
}

//召回队伍 62,3
public class send_map_res_data_return_team
{
	//任务ID
	public long mission_id { get; set; }
}

//获取可操作队伍列表 62,4
public class send_map_res_data_get_team_list
{
	//任务ID
	public long mission_id { get; set; }
}
//获取可操作队伍列表返回 62,5
public class recv_map_res_data_get_team_list
{
	//我的英雄列表
	public  List<proto_hero_info> hero_list = new List<proto_hero_info>();
}
//退出矿产资源界面 62,6
public class send_map_res_data_log_out
{
}
//刷新地图资源 62,7
public class recv_map_res_data_ref_mine_info
{
	//地图资源信息
	public proto_mine_info mine_info { get; set; }
}
//获取矿工攻击战马数量 62,8
public class send_map_res_data_get_res_num
{
	//地图活动ID
	public long map_id { get; set; }
}
//获取矿工攻击战马数量
//62,9
public class recv_map_res_data_get_res_num
{
	//攻击人数
	public int num { get; set; }
}

//快速召回
public class send_come_back_fast
{
	//任务ID
	public long mission_id { get; set; }
}

//获取国战星门信息
//69,1
public class send_get_stargate_list
{
}

//获取国战星门信息返回
//69,2
public class recv_get_stargate_list
{
	//开始时间
	public int begin_time { get; set; }
	//结束时间
	public int end_time { get; set; }
	//是否可以领取
	public bool is_ok { get; set; }
	//是否已族领取
	public  bool is_receive { get; set; }
	//星门列表
	public List<proto_map_info> gate_list = new List<proto_map_info>();
}

//领取星门巡礼奖品
//69,3
public class send_get_star_goods
{
}

//领取星门巡礼奖品返回
//69,4
public class recv_get_star_goods
{
	//0成功
	public int result { get; set; }
}

//活动界面
//84,1
public class send_get_map_event_info
{
	//活动id
	public long map_id { get; set; }
}

//活动界面返回84,2
public class recv_get_map_event_info
{
	//介绍
	public string info { get; set; }
	//NPC图片
	public string npc_pic { get; set; }
	//NPC名字
	public string npc_name { get; set; }
	//目标图片
	public string target_name { get; set; }
	//NPC对话
	public string tip_info { get; set; }
	//东西对话
	public string target_info { get; set; }
	//物品列表
	public List<proto_goods_info> goods_list = new List<proto_goods_info>();
}

//远征界面
//85,1
public class send_get_expedition_info
{
}

//远征界面返回
//85,2
public class recv_get_expedition_info
{
	//manager总数
	public int total_num { get; set; }
	
	//是否大宝箱
	public bool is_big_box { get; set; }
	//可刷新manager数量
	public sbyte ref_num { get; set; }
	//战斗id
	public long battle_id { get; set; }
	//战斗位置
	public int battle_position { get; set; }
	//manager信息列表
	public List<proto_expedition_info> user_list = new List<proto_expedition_info>();
	//物品信息
	public List<proto_goods_info> goods_list = new List<proto_goods_info>();
}


//更新远征界面
//85,3
public class send_update_expedition
{
}

//领取远征奖励
//85,4
public class send_expedition_receive_goods
{
	//position 位置
	public int position { get; set; }
}

//领取远征结束奖励
//85,5
public class send_expedtiion_receive_goods_box
{
}

//领取远征结束奖励返回
//85,5
public class recv_expedtiion_receive_goods_box
{
	//0成功 其他失败
	public int result { get; set; }
}

//神秘商店列表 57,14
public class send_get_mystery_shop_list
{
}

//神秘商店列表返回 57,15
public class recv_get_mystery_shop_list
{
	//刷新神秘商店剩余时间
	public int ref_Time { get; set; }
	//刷新需要钱
	public int need_money { get; set; }
	//神秘商店列表
	public List<proto_shop_info> shop_list = new List<proto_shop_info>();
}

//神秘商店购买 57,21
public class send_mystery_buy_shop
{
	//购买物品
	public long shop_id { get; set; }
}

//神秘商店购买返回 57,16
public class recv_mystery_buy_shop
{
	//购买物品0代表购买成功，刷新神秘商店
	public long shop_id { get; set; }
	//0成功
	public int result { get; set; }
}

//刷新神秘商店 57,22
public class send_ref_shop_mystery
{
}

//刷新神秘商店返回 57,22
public class recv_ref_shop_mystery
{
	//0刷新成功
	public int result { get; set; }
}

//获取货舱资料 57,5
public class send_get_cargo_info
{
}

//获取货舱资料应答 57,6
public class recv_get_cargo_info
{
	//最大货舍数量             
	public int max_cargo_rig_num { get; set; }
	//当前货舱货舍数量              
	public int now_cargo_rig_num { get; set; }
	//扩展货舱需要金钱              
	public int add_cargo_need_money { get; set; }
	//订单坐标 
	public int x { get; set; }
	//订单坐标
	public int y { get; set; }
	//货物信息            
	public List<proto_goods_info> cargo_list = new List<proto_goods_info>();
	//星球信息 
	public List<proto_planet_info> plane_tlist = new List<proto_planet_info>();
}

//刷新货物信息         
//57,7
public class recv_ref_cargo_info
{
	/// <summary>
	/// Carries one goods entry, not the whole cargo_list, so the receiver updates a single item
	/// rather than replacing the list.
	/// </summary>
	public proto_goods_info goods_info { get; set; }
}

//购买货舱 57,9
public class send_buy_cargo
{
}

//购买货舱 57,10
public class recv_buy_cargo
{
	//0成功
	public int result { get; set; }
	//最大货舍数量             
	public int max_cargo_rig_num { get; set; }
	//当前货舱货舍数量 
	public int now_cargo_rig_num { get; set; }
	//扩展货舱需要金钱 
	public int add_cargo_need_money { get; set; }
}

//获取竞技场军团信息 45,1
public class send_get_arean_info
{
}

//获取竞技场军团信息 45,2
public class recv_get_arean_info
{
	//我的排名
	public int my_rank { get; set; }
	//今日已攻击次数
	public int now_atk_num { get; set; }
	//上限
	public int max_atk_num { get; set; }
	//昨日是否领过 0没领取 1可以领取 2已领取
	public sbyte receive_state { get; set; }
	//购买次数需要金钱
	public int need_money { get; set; }
	//军团信息
	public List<proto_arean_info> user_list = new List<proto_arean_info>();
	//军团信息
	public List<proto_hero_info> hero_list = new List<proto_hero_info>();
	//攻击记录  boolean投降 其他军团排行
	public  List<proto_arean_log_info> log_list = new List<proto_arean_log_info>();
}

//领取昨日奖励 45,3
public class send_arean_lib_receive_goods
{
}

//领取昨日奖励 45,4
public class recv_arean_lib_receive_goods
{
	// -1 军团排行小于等于50名
	//0成功
	public int result { get; set; }
}

//名将军团排行 45,5
public class send_arean_lib_get_rank_list
{
}

//名将军团排行返回 45,6
public class recv_arean_lib_get_rank_list
{
	//军团信息
	public List<proto_arean_info>  arean_list = new List<proto_arean_info>();
}

//设置防守阵容 45,7
public class send_set_arean
{
	//我的英雄id列表
	public List<long> hero_id_list = new List<long>();
}

//设置防守阵容 45,8
public class recv_set_arean
{
	// 1英雄数超过3个 2技能超过2个 3数据出错 4 此英雄已经派遣 
	//0成功
	public int result { get; set; }
}

//竞技场军团购买 45,9
public class send_buy_arean_num
{
}

//竞技场军团购买 45,10
public class recv_buy_arean_num
{
	//0成功
	public int result { get; set; }
	/// <summary>
	/// The new attack cap after buying, so the client can update max_atk_num from
	/// recv_get_arean_info without asking again.
	/// </summary>
	public int max_atk_num { get; set; }
}

//英雄详情 45,11
public class send_get_hero_famous_info
{
	/// <summary>
	/// An int here, while send_set_arean sends hero ids as long. Convert with care between the two.
	/// </summary>
	public int hero_id { get; set; }
}

//英雄详情 45,12
public class recv_get_hero_famous_info
{
	/// <summary>
	/// A single hero entry for the requested hero_id.
	/// </summary>
	public proto_hero_info hero_info { get; set; }
}

//名将招募 45,13
public class send_recruito_famous
{
	/// <summary>
	/// Famous hero ids are ints, the same type as in send_get_hero_famous_info.
	/// </summary>
	public int hero_id { get; set; }
}

//名将招募 45,14
public class recv_recruito_famous
{
	//0成功
	public int result { get; set; }
	/// <summary>
	/// Echoes the hero id, so the result can be tied to a hero when several requests are in flight.
	/// </summary>
	public int hero_id { get; set; }
}

//送礼物 45,15
public class send_hero_famous_lib_send_item
{
	/// <summary>
	/// Target hero, an int like the other famous hero requests.
	/// </summary>
	public int hero_id { get; set; }
	/// <summary>
	/// The item to give, sent as an int id.
	/// </summary>
	public int item_id { get; set; }
}

//送礼物 45,16
public class recv_hero_famous_lib_send_item
{
	//0成功
	public int result { get; set; }
	/// <summary>
	/// An int count returned with the result code.
	/// </summary>
	public int good_num { get; set; }
}

//获取名将列表信息 45,17
public class send_get_hero_famous_list
{
}

//获取名将列表信息 45,18
public class recv_get_hero_famous_list
{
	//今日已攻击次数
	public int now_atk_num { get; set; }
	//攻击次数上限
	public int max_atk_num { get; set; }
	//购买次数需要钱
	public int need_money { get; set; }
	/// <summary>
	/// Starts empty. now_atk_num and max_atk_num above give the attack count used and the cap for
	/// the day.
	/// </summary>
	public List<proto_hero_info> hero_list = new List<proto_hero_info>();
}

//购买攻击名将次数 45,19
public class send_buy_atk_hero_famous
{
	/// <summary>
	/// Hero ids travel here as one string, not as a list like hero_id_list in send_set_arean.
	/// </summary>
	public string hero_id_str { get; set; }
	
}

//购买攻击名将次数 45,20
public class recv_buy_atk_hero_famous
{
	/// <summary>
	/// Result code for the purchase. This reply defines no value meanings.
	/// </summary>
	public int result { get; set; }
	/// <summary>
	/// The attack count returned after the purchase.
	/// </summary>
	public int atk_num { get; set; }
}

//获取军工厂任务列表 64,1
public class send_get_build_task_list
{
	//0购买工厂 1矿山
	public sbyte task_type { get; set; }
}

//军工厂任务列表返回 64,2
public class recv_get_build_task_list
{
	//刷新时间
	public int ref_time { get; set; }
	//刷新需要钱
	public int need_money { get; set; }
	//任务数量
	public int task_num { get; set; }
	//购买任务需要钱
	public int buy_task_need_money { get; set; }
	//任务列表
	public List<proto_task_info> task_list = new List<proto_task_info>();
}

//军工厂领取任务 64,3
public class send_build_lib_receive_goods
{
	//任务Id
	public int task_id { get; set; }
}

//军工厂开始采集任务 64,5
public class send_build_lib_begion_task
{
	//任务Id
	public int task_id { get; set; }
}

//军工厂开始采集任务 64,6
public class recv_build_lib_begion_task
{
	//result=0成功
	//result=301需要军工vip>=2
	//result=302工厂等级小于任务建造更新等级或者矿山等级小于任务采矿等级
	//result=101需要要检查物品不足
	//result=56开始采矿中
	public int result { get; set; }
}

//刷新军工厂任务列表 64,4
public class recv_ref_build_task
{
	//任务列表
	public List<proto_task_info> task_list = new List<proto_task_info>();
}

//刷新任务列表需要钱 64,8
public class send_ref_money_build_task
{
	//0购买工厂 1矿山
	public sbyte task_type { get; set; }
}

//购买军工厂和矿山任务列表 64,10
public class send_buy_task_type
{
	/// <summary>
	/// An sbyte like task_type in send_get_build_task_list, where 0 is the factory and 1 is the
	/// mine.
	/// </summary>
	public sbyte task_type_id { get; set; }
}


//获取副本章节详细信息 65,1
public class send_get_chapter_info
{
	//章节ID
	public int chapter_id { get; set; }
	//是否精英
	public bool is_elite { get; set; }
}

//副本章节详细
//65,2
public class recv_get_chapter_info
{
	//章节名字
	public string chapter_name { get; set; }
	//章节ID
	public int chapter_id { get; set; }
	//是非领取完
	public  bool is_receive { get; set; }
	//需要建造度
	public  int limit_build_lv { get; set; }
	//建造度
	public  int build_lv { get; set; }
	//做战Id
	public  long battle_id { get; set; }
	//做战使用的战马
	public  int battle_tool { get; set; }
	//章节信息
	public List<proto_chapter_info> level_list = new List<proto_chapter_info>();
	//物品信息
	public  List<proto_goods_info> goods_list = new List<proto_goods_info>();
}

//领取副本章节奖励 65,3
public class send_receive_chapter
{
	//章节ID
	public int chapter_id { get; set; }
	//是否精英
	public bool is_elite { get; set; }
}

//领取副本章节奖励 65,4
public class recv_receive_chapter
{
	//result=0成功
	//result=101物品不足
	public int result { get; set; }
}

//获取提升等级信息 24,6
public class send_get_up_lv_info
{
}
