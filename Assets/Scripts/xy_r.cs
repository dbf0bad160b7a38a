/*
 * Declares plain data holders in pairs named send_ and recv_, most sharing a suffix, though some
 * have no partner. None has methods or constructors. Scalar members are auto-properties that start
 * at their type defaults: zero, false, or null for strings and single nested objects. Every
 * collection is a public field preset to an empty list, so a fresh instance's lists can be
 * iterated without a null check. Some classes nest other types as members or list elements,
 * including one recv_ class used inside another. Empty classes hold no data; only their type tells
 * them apart.
 */
using System.Collections.Generic;

/// <summary>
/// Holds only scalars. pic and name stay null until assigned, so display code must handle null.
/// new_step_sort_id is an sbyte, limited to -128..127, which is narrower than the short step_sort
/// in send_story_lib_now_new_guide.
/// </summary>
public class recv_get_up_lv_info
{
    public int need_unLock_lv { get; set; }
    public int new_step { get; set; }
    public sbyte new_step_sort_id { get; set; }
    public string pic { get; set; }
    public string name { get; set; }
};

public class send_story_lib_now_new_guide
{
    public int step { get; set; }
    /// <summary>
    /// A short covers -32768..32767, so a value such as 200 fits here but could not be copied into
    /// the sbyte new_step_sort_id above without a cast that changes it.
    /// </summary>
    public short step_sort { get; set; }
    /// <summary>
    /// This is a long, like battle_id in recv_battle_id and recv_guild_lib_get_fb_info, so the
    /// value can move between these classes without narrowing.
    /// </summary>
    public long battle_id { get; set; }
};

public class recv_story_lib_now_new_guide
{
    public int next_step { get; set; }
    public int army_id { get; set; }
    public string story_info { get; set; }
    public string head_pic { get; set; }
};

/// <summary>
/// Has no members. An instance carries no values, and only its type distinguishes it from the other
/// empty classes here.
/// </summary>
public class send_get_activity_type_list
{
}

public class recv_get_activity_type_list
{
    /// <summary>
    /// Starts as an empty list. If nothing is added, the object looks the same as a reply that had
    /// no entries.
    /// </summary>
    public List<proto_activity_type_info> activity_list = new List<proto_activity_type_info>();
};

public class send_get_activity_list
{
    public int activity_type_id { get; set; }
};

/// <summary>
/// Combines two independent lists with three scalars. my_rank and my_value default to 0 when unset,
/// and that cannot be told apart from a real 0.
/// </summary>
public class recv_get_activity_list
{
    public List<proto_activity_info> active_list = new List<proto_activity_info>();
    public sbyte receive_state { get; set; }
    public int my_rank { get; set; }
    public int my_value { get; set; }
    public List<proto_rank_info> rank_list = new List<proto_rank_info>();
};

/// <summary>
/// Has the same two int members as send_activity_data_buy_shop. Only the class type separates the
/// two, so code that picks between them must choose the type itself.
/// </summary>
public class send_activity_data_receive_goods
{
    public int activity_type_id { get; set; }
    public int activity_list_id { get; set; }
};

public class send_activity_data_buy_shop
{
    public int activity_type_id { get; set; }
    public int activity_list_id { get; set; }
};

public class send_rec_lib_get_activity_rec_info
{
}

/// <summary>
/// week_day is an sbyte, the same type used by send_repair_rec and recv_repair_rec, so it can be
/// copied between them without a cast.
/// </summary>
public class recv_rec_lib_get_activity_rec_info
{
    public sbyte week_day { get; set; }
    public List<proto_rec_info> rec_list = new List<proto_rec_info>();
    public int need_money { get; set; }
};

public class send_rec_lib_user_rec
{
}

public class recv_rec_lib_user_rec
{
    public int result { get; set; }
};

public class send_repair_rec
{
    public sbyte week_day { get; set; }
};

/// <summary>
/// Carries week_day next to result, so a receiver can match the outcome to a day without keeping
/// its own record of the request.
/// </summary>
public class recv_repair_rec
{
    public int result { get; set; }
    public sbyte week_day { get; set; }
};

public class send_get_city_pic_list
{
}

public class recv_get_city_pic_list
{
    public List<proto_city_pic_info> city_pic_list = new List<proto_city_pic_info>();
};

public class send_change_city_pic
{
    public int goods_id { get; set; }
};

/// <summary>
/// code is an int, so a numeric code written with leading zeros, such as 012345, is held as 12345.
/// The three strings default to null.
/// </summary>
public class send_update_account
{
    public string new_acc_id { get; set; }
    public string new_pwd { get; set; }
    public int plat { get; set; }
    public string tel { get; set; }
    public int code { get; set; }
};

/// <summary>
/// Repeats three of the string members of send_update_account. Each is null until assigned,
/// independent of result.
/// </summary>
public class recv_update_account
{
    public int result { get; set; }
    public string new_acc_id { get; set; }
    public string new_pwd { get; set; }
    public string tel { get; set; }
};

public class send_stargate_lib_get_open_list
{
};

public class recv_stargate_lib_get_open_list
{
    public List<proto_map_info> plant_list = new List<proto_map_info>();
};

public class send_stargate_lib_get_user_list
{
    /// <summary>
    /// plant_id is a long here but an int in send_update_planet_pro and the other planet classes.
    /// Ids above 2,147,483,647 fit only in this one.
    /// </summary>
    public long plant_id { get; set; }
};

public class recv_stargate_lib_get_user_list
{
    public List<proto_guild_atk_info> guild_list = new List<proto_guild_atk_info>();
};

public class send_ys_lib_lock_equip
{
    /// <summary>
    /// position is a short here, while send_mystery_lib_go_on_walk uses an int. Values beyond
    /// -32768..32767 need the wider type.
    /// </summary>
    public short position { get; set; }
    public int equip_id { get; set; }
};

public class send_ys_lib_get_replace_info
{
    public short position { get; set; }
};

/// <summary>
/// The two int costs sit beside equip_list. If they are unset, both read 0, just like a real zero
/// cost.
/// </summary>
public class recv_ys_lib_get_replace_info
{
    public int reset_need_game_money { get; set; }
    public int inherit_need_money { get; set; }
    public List<proto_goods_info> equip_list = new List<proto_goods_info>();
};

public class send_get_rank_info
{
};

public class recv_get_rank_info
{
    public List<proto_rank_info> user_list = new List<proto_rank_info>();
    public int my_rank { get; set; }
};

public class send_get_guild_rank_info
{
};

public class recv_get_guild_rank_info
{
    public List<proto_guild_rank_info> guild_list = new List<proto_guild_rank_info>();
};

public class send_get_buy_res_info
{
}

public class recv_get_buy_res_info
{
    public List<proto_res_info> res_list = new List<proto_res_info>();
};

public class send_buy_res
{
    public sbyte goods_sort_id { get; set; }
};

/// <summary>
/// Carries goods_sort_id as an sbyte, matching send_buy_res and send_ref_user_info, next to result
/// and two counts that default to 0.
/// </summary>
public class recv_buy_res
{
    public int result { get; set; }
    public int num { get; set; }
    public int buy_num { get; set; }
    public sbyte goods_sort_id { get; set; }
};

public class send_get_battlefort_list
{
    /// <summary>
    /// is_index is a bool and defaults to false. The same flag recurs across the battle-fort
    /// classes that follow.
    /// </summary>
    public bool is_index { get; set; }
};

/// <summary>
/// guild_rank_list and user_rank_list share the element type proto_guild_rank_info. They are kept
/// as separate lists, so code must pick the right field by name rather than by type.
/// </summary>
public class recv_get_battlefort_list
{
    public List<proto_battle_fort_info> battle_fort_list = new List<proto_battle_fort_info>();
    public int begin_time { get; set; }
    public int end_time { get; set; }
    public int max_num { get; set; }
    public int now_num { get; set; }
    public List<proto_guild_rank_info> guild_rank_list = new List<proto_guild_rank_info>();
    public List<proto_guild_rank_info> user_rank_list = new List<proto_guild_rank_info>();
};

public class send_battle_fort_lib_get_user_list
{
    public bool is_index { get; set; }
    public int battle_fort_id { get; set; }
};

public class recv_battle_fort_lib_get_user_list
{
    public List<proto_guild_atk_info> guild_list = new List<proto_guild_atk_info>();
};

/// <summary>
/// battle_fort_info is a property that starts null, unlike the two lists, which start empty.
/// Readers must null-check it before use, but can iterate the lists directly.
/// </summary>
public class recv_battle_fort_lib_ref_battlefort_info
{
    public int begin_time { get; set; }
    public int end_time { get; set; }
    public proto_battle_fort_info battle_fort_info { get; set; }
    public bool is_index { get; set; }
    public List<proto_guild_rank_info> guild_rank_list = new List<proto_guild_rank_info>();
    public List<proto_guild_rank_info> user_rank_list = new List<proto_guild_rank_info>();
};

public class send_battle_fort_lib_log_out
{
    public bool is_index { get; set; }
};

public class recv_ref_team_num
{
    public bool is_index { get; set; }
    public int now_num { get; set; }
};

public class send_get_battle_fort_power
{
    public bool is_index { get; set; }
};

/// <summary>
/// Three independent ints. Nothing in the type keeps use_power at or below max_power.
/// </summary>
public class recv_get_battle_fort_power
{
    public int use_power { get; set; }
    public int max_power { get; set; }
    public int ref_time { get; set; }
};

public class send_get_month_list
{
};

public class recv_get_month_list
{
    public List<proto_pay_info> pay_list = new List<proto_pay_info>();
    public int pay_game_id { get; set; }
};

public class send_receive_month_goods
{
    public int shop_id { get; set; }
};

public class recv_receive_month_goods
{
    public int result { get; set; }
};

public class send_get_formation_list
{
};

public class recv_get_formation_list
{
    public List<proto_formation_info> formation_list = new List<proto_formation_info>();
};

public class send_up_formation
{
    public int formation_id { get; set; }
};

public class send_guild_lib_get_fb_info
{
}

/// <summary>
/// Holds fb_list next to scalar counters and a long battle_id. now_num and max_num are plain ints
/// with no enforced relation between them.
/// </summary>
public class recv_guild_lib_get_fb_info
{
    public List<proto_fb_info> fb_list = new List<proto_fb_info>();
    public int now_num { get; set; }
    public int max_num { get; set; }
    public long battle_id { get; set; }
    public int fb_id { get; set; }
    public int hard { get; set; }
};

public class send_guild_lib_log_out
{
}

public class recv_guild_lib_ref_fb_list
{
    public List<proto_fb_info> fb_list = new List<proto_fb_info>();
};

public class send_mystery_lib_get_mystery_info
{
};

/// <summary>
/// Mixes time-like ints with a long db_mystery_id. info is null by default and sign_up is false by
/// default.
/// </summary>
public class recv_mystery_lib_get_mystery_info
{
    public List<proto_goods_info> goodslist = new List<proto_goods_info>();
    public int begin_time { get; set; }
    public int end_time { get; set; }
    public string info { get; set; }
    public int time { get; set; }
    public bool sign_up { get; set; }
    public long db_mystery_id { get; set; }
};

public class send_mystery_lib_cancel_match
{
};

public class recv_mystery_lib_cancel_match
{
    public int result { get; set; }
};

public class send_mystery_lib_get_go_on_mystery_info
{
};

/// <summary>
/// Has the same two list members as recv_mystery_lib_ref_user_list. The same filling code can serve
/// both, but the types are distinct.
/// </summary>
public class recv_mystery_lib_get_go_on_mystery_info
{
    public List<proto_mystery_info> posi_list = new List<proto_mystery_info>();
    public List<proto_mystery_user_info> user_list = new List<proto_mystery_user_info>();
};

public class send_mystery_lib_repair_rig
{
};

public class recv_mystery_lib_repair_rig
{
    public int result { get; set; }
};

public class send_mystery_lib_ref_user_list
{
};

public class recv_mystery_lib_ref_user_list
{
    public List<proto_mystery_info> posi_list = new List<proto_mystery_info>();
    public List<proto_mystery_user_info> user_list = new List<proto_mystery_user_info>();
};

public class send_mystery_lib_get_user_info
{
    public long user_id { get; set; }
};

/// <summary>
/// lv is an int here but a short in recv_index_fort_lib_get_move_team. rig_list and goods_list
/// start empty.
/// </summary>
public class recv_mystery_lib_get_user_info
{
    public List<proto_hero_info> rig_list = new List<proto_hero_info>();
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public string name { get; set; }
    public int lv { get; set; }
    public int server_id { get; set; }
    public string head_pic { get; set; }
};

public class send_mystery_lib_go_on_walk
{
    public int position { get; set; }
};

public class recv_mystery_lib_go_on_walk
{
    public int result { get; set; }
    public int position { get; set; }
};

public class recv_mystery_lib_get_mystery_over_info
{
    /// <summary>
    /// Each element is a full recv_mystery_lib_get_user_info. Any element created with new already
    /// has its own empty rig_list and goods_list, so nested lists are non-null too.
    /// </summary>
    public List<recv_mystery_lib_get_user_info> user_list = new List<recv_mystery_lib_get_user_info>();
};

public class send_index_fort_lib_get_index_fort_info
{
}

/// <summary>
/// x and y are plain ints with no bounds. sign_up and is_push default to false, and info defaults
/// to null.
/// </summary>
public class recv_index_fort_lib_get_index_fort_info
{
    public string info { get; set; }
    public long mission_id { get; set; }
    public int x { get; set; }
    public int y { get; set; }
    public int last_time { get; set; }
    public int index_fort_id { get; set; }
    public bool is_push { get; set; }
    public bool sign_up { get; set; }
    public int over_last_time { get; set; }
};

public class send_index_fort_lib_buy_user_team
{
    public int team_id { get; set; }
};

public class recv_index_fort_lib_buy_user_team
{
    public int result { get; set; }
};

public class send_index_fort_lib_buy_fort_team
{
    public int team_id { get; set; }
    public int index_fort_id { get; set; }
};

public class recv_index_fort_lib_buy_fort_team
{
    public int result { get; set; }
};

public class send_index_fort_lib_get_my_index_info
{
}

/// <summary>
/// Holds several independent int counters and times next to rig_list. All of them read 0 until set.
/// </summary>
public class recv_index_fort_lib_get_my_index_info
{
    public int last_out_time { get; set; }
    public int last_repair_time { get; set; }
    public int rig_need_time { get; set; }
    public int trim_num { get; set; }
    public List<proto_hero_info> rig_list = new List<proto_hero_info>();
    public int need_metal { get; set; }
    public int need_num { get; set; }
    public int now_item_num { get; set; }
};

public class send_index_fort_lib_get_buy_user_team_list
{
}

public class recv_index_fort_lib_get_buy_user_team_list
{
    public List<proto_index_fort_team_info> team_list = new List<proto_index_fort_team_info>();
};

public class send_index_fort_lib_get_buy_index_team_list
{
}

public class recv_index_fort_lib_get_buy_index_team_list
{
    public List<proto_index_fort_team_info> team_list = new List<proto_index_fort_team_info>();
};

public class send_index_fort_lib_repair_team
{
}

public class recv_index_fort_lib_repair_team
{
    public int result { get; set; }
};

public class send_index_fort_lib_over_repair_rig
{
    public bool is_money { get; set; }
};

public class recv_index_fort_lib_over_repair_rig
{
    public int result { get; set; }
    public int need_money { get; set; }
};

public class send_index_fort_lib_get_index_fort_shop
{
}

public class recv_index_fort_lib_get_index_fort_shop
{
    public List<proto_shop_info> shop_list = new List<proto_shop_info>();
    public int score { get; set; }
};

public class send_index_fort_lib_exchange_index_fort
{
    public int shop_id { get; set; }
    public int num { get; set; }
};

public class send_index_fort_lib_index_recall
{
}

public class recv_index_fort_lib_index_recall
{
    public int result { get; set; }
};

/// <summary>
/// Has the same shape as send_index_fort_lib_move_fort: an int id plus an is_ask flag that defaults
/// to false.
/// </summary>
public class send_index_fort_lib_atk_battle_fort
{
    public int index_fort_id { get; set; }
    public bool is_ask { get; set; }
};

public class recv_index_fort_lib_atk_battle_fort
{
    public int result { get; set; }
    public int need_par { get; set; }
};

public class send_index_fort_lib_move_fort
{
    public int index_fort_id { get; set; }
    public bool is_ask { get; set; }
};

public class recv_index_fort_lib_move_fort
{
    public int result { get; set; }
    public int need_par { get; set; }
};

public class send_index_fort_lib_get_index_fort_list
{
    public int x { get; set; }
    public int y { get; set; }
    /// <summary>
    /// map_list_str is a string and stays null unless assigned, separate from the x and y ints.
    /// </summary>
    public string map_list_str { get; set; }
};

/// <summary>
/// map_height and map_width are plain ints. Nothing ties them to how many entries map_list holds.
/// </summary>
public class recv_index_fort_lib_get_index_fort_list
{
    public int map_height { get; set; }
    public int map_width { get; set; }
    public List<proto_index_map_info> map_list = new List<proto_index_map_info>();
};

public class send_index_fort_lib_look_index_info
{
    public int index_fort_id { get; set; }
};

public class recv_index_fort_lib_look_index_info
{
    public int goods_time { get; set; }
    public int last_time { get; set; }
    public string name { get; set; }
    public string info { get; set; }
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public List<proto_index_fort_team_info> user_list = new List<proto_index_fort_team_info>();
};

public class send_index_fort_lib_get_move_team
{
    public long mission_id { get; set; }
};

public class recv_index_fort_lib_get_move_team
{
    public int fire_power { get; set; }
    public string user_name { get; set; }
    public string head_pic { get; set; }
    public short lv { get; set; }
    public string guild_name { get; set; }
    /// <summary>
    /// rig_list starts empty. The string members user_name, head_pic and guild_name start null.
    /// </summary>
    public List<proto_hero_info> rig_list = new List<proto_hero_info>();
};

public class send_index_fort_lib_get_guild_info
{
}

public class recv_index_fort_lib_get_guild_info
{
    public int member_count { get; set; }
    public int score { get; set; }
    public List<proto_index_map_info> fort_list = new List<proto_index_map_info>();
};

public class send_index_fort_lib_get_index_fort_list_all
{
};

public class recv_index_fort_lib_get_index_fort_list_all
{
    public List<proto_mini_index_fort_info> index_fort_list = new List<proto_mini_index_fort_info>();
};

public class recv_index_fort_lib_ref_index_fort_info
{
    public List<proto_index_map_info> index_fort_list = new List<proto_index_map_info>();
};

public class send_get_user_guild_task_list
{
}

/// <summary>
/// Eight int counters and times plus task_list. The paired score members are independent values
/// with no enforced ordering.
/// </summary>
public class recv_get_user_guild_task_list
{
    public int begin_time { get; set; }
    public int end_time { get; set; }
    public int next_need_time { get; set; }
    public int my_score { get; set; }
    public int my_max_score { get; set; }
    public int guild_score { get; set; }
    public int guild_max_score { get; set; }
    public int cool_time { get; set; }
    public List<proto_task_info> task_list = new List<proto_task_info>();
};

public class send_get_guild_task_reward
{
}

public class recv_get_guild_task_reward
{
    public int guild_score { get; set; }
    public List<proto_guild_task_reward_info> reward_list = new List<proto_guild_task_reward_info>();
};

public class send_accept_guild_task
{
    public int task_id { get; set; }
};

public class send_receive_guild_task
{
    public int task_id { get; set; }
};

public class send_receive_guild_goods
{
}

public class recv_ref_user_guild_task_info
{
    /// <summary>
    /// task_info is a single property that starts null. recv_ref_user_guild_task_list below carries
    /// a list of the same element type instead.
    /// </summary>
    public proto_task_info task_info { get; set; }
};

public class recv_ref_user_guild_task_list
{
    public List<proto_task_info> task_info_list = new List<proto_task_info>();
};

public class send_cancel_guild_task
{
    public int task_id { get; set; }
};

public class recv_cancel_guild_task
{
    public int result { get; set; }
};

public class send_out_guild_task
{
};

public class send_get_user_score_list
{
}

public class recv_get_user_score_list
{
    public List<proto_guild_task_user_score_info> score_list = new List<proto_guild_task_user_score_info>();
};

public class recv_get_guild_task_end_goods_list
{
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
};

public class send_get_guild_planet_list
{
    public sbyte state { get; set; }
};

public class recv_get_guild_planet_list
{
    /// <summary>
    /// post is a short. planet_list starts empty even when post is left at 0.
    /// </summary>
    public short post { get; set; }
    public List<proto_planet_info> planet_list = new List<proto_planet_info>();
};

public class send_update_planet_pro
{
    public int plant_id { get; set; }
    public int pro { get; set; }
};

public class recv_update_planet_pro
{
    public int result { get; set; }
    public proto_planet_info plant_info { get; set; }
};

public class send_get_guild_member_list
{
};

public class recv_get_guild_member_list
{
    public List<proto_guild_member_info> member_list = new List<proto_guild_member_info>();
};

public class send_set_planet_governor
{
    public int plant_id { get; set; }
    public long user_id { get; set; }
};

public class recv_set_planet_governor
{
    public int result { get; set; }
    public proto_planet_info plant_info { get; set; }
};

public class send_update_planet_pass
{
    public int plant_id { get; set; }
    public bool is_no_pass { get; set; }
};

public class recv_update_planet_pass
{
    public int result { get; set; }
    public proto_planet_info plant_info { get; set; }
};

public class send_get_record_posi_list
{
};

public class recv_get_record_posi_list
{
    public List<proto_record_posi_info> posi_list = new List<proto_record_posi_info>();
};

public class send_edit_record_posi
{
    /// <summary>
    /// record_posi_info starts null. is_edit and is_del both default to false, and nothing in the
    /// type stops both from being true at once.
    /// </summary>
    public proto_record_posi_info record_posi_info { get; set; }
    public bool is_edit { get; set; }
    public bool is_del { get; set; }
};

public class recv_edit_record_posi
{
    public bool is_edit { get; set; }
    public int result { get; set; }
    public proto_record_posi_info record_posi_info { get; set; }
};

public class send_get_user_pic
{
};

public class recv_get_user_pic
{
    public List<proto_user_hero_pic> base_pic_list = new List<proto_user_hero_pic>();
    public List<proto_user_hero_pic> hero_pic_list = new List<proto_user_hero_pic>();
};

public class send_update_user_pic
{
    public int head_pic_id { get; set; }
};

public class recv_update_user_pic
{
    public int result { get; set; }
};

public class send_get_user_prestige_list
{
};

public class recv_get_user_prestige_list
{
    public List<proto_map_area_prestige_info> prestige_list = new List<proto_map_area_prestige_info>();
    public int receive_max { get; set; }
    /// <summary>
    /// receive_list holds sbyte values, the same type as map_area_id in send_receive_prestige.
    /// receive_max is a separate int.
    /// </summary>
    public List<sbyte> receive_list = new List<sbyte>();
};

public class send_receive_prestige
{
    public sbyte map_area_id { get; set; }
};

public class recv_receive_prestige
{
    public int result { get; set; }
};

public class send_get_city_def
{
}

public class recv_get_city_def
{
    public List<proto_hero_info> hero_list = new List<proto_hero_info>();
};

public class send_set_city_def
{
    /// <summary>
    /// hero_id_list holds long ids and starts empty, so ids can be added straight away without
    /// allocating the list.
    /// </summary>
    public List<long> hero_id_list = new List<long>();
};

public class recv_set_city_def
{
    public int result { get; set; }
};

public class send_get_word_task_list
{
}

public class recv_get_word_task_list
{
    public List<proto_task_info> task_list = new List<proto_task_info>();
};

public class send_get_word_task_rank_list
{
    public int task_id { get; set; }
};

public class recv_get_word_task_rank_list
{
    public int my_rank { get; set; }
    public List<proto_rank_info> rank_list = new List<proto_rank_info>();
};

public class recv_show_message
{
    public int result { get; set; }
    /// <summary>
    /// parameter_list holds strings and starts empty. key is a separate string that defaults to
    /// null.
    /// </summary>
    public List<string> parameter_list = new List<string>();
    public string key { get; set; }
};

public class recv_user_info
{
    /// <summary>
    /// user_info starts null, so it must be assigned or checked before its members are read.
    /// </summary>
    public proto_user_info user_info { get; set; }
};

public class send_ref_user_info
{
    public sbyte goods_sort_id { get; set; }
};

public class recv_ref_user_info
{
    /// <summary>
    /// log_type is an sbyte, limited to -128..127, alongside ref_list, which starts empty.
    /// </summary>
    public sbyte log_type { get; set; }
    public List<proto_ref_user_info> ref_list = new List<proto_ref_user_info>();
};

public class send_get_bag_list
{
}

public class recv_get_bag_list
{
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
};

public class recv_battle_id
{
    /// <summary>
    /// Carries a single long, so it can hold battle_id values from any of the other classes here
    /// without narrowing.
    /// </summary>
    public long battle_id { get; set; }
};

/// <summary>
/// Has no members. Only its type separates it from send_get_bag_list and the other empty classes.
/// </summary>
public class send_ref_user_bag
{
};
