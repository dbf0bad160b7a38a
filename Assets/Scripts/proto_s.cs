/*
 * Declares plain data shapes: each class bundles public auto-properties and, for collections,
 * public List fields that start out empty. No class has constructors, methods or checks, so any
 * value fits that the declared type can hold, and nothing ties one member to another. Classes nest
 * by reference: some hold lists of other shapes, and some hold an instance or list of their own
 * type. Classes whose names start with send_ and recv_ mostly pair up by name, such as send_login
 * and recv_login. The proto_ classes appear as members inside other classes, and none of these
 * classes carries behaviour of its own.
 */
using System.Collections.Generic;


/// <summary>
/// Collections here are public fields, not properties, so reflection that only calls
/// Type.GetProperties lists the seven scalar properties and misses hero_id_list and
/// to_map_area_id_list.
/// </summary>
public class proto_team_atk
{
    public long one2 { get; set; }
    public int one3 { get; set; }
    public int one4 { get; set; }
    public int item_id { get; set; }
    /// <summary>
    /// Each new instance builds its own empty list. Assigning another object's list here shares
    /// that list instance, so a later Add shows up through both objects.
    /// </summary>
    public List<long> hero_id_list = new List<long>();
    /// <summary>
    /// Elements are sbyte, so each holds -128 to 127. Filling it from an int needs an explicit
    /// cast, and in C#'s default unchecked context (int)200 cast to sbyte becomes 200 - 256 = -56.
    /// </summary>
    public List<sbyte> to_map_area_id_list = new List<sbyte>();
    public int formation_id { get; set; }
    public sbyte map_area_id { get; set; }
    public long team_id { get; set; }
}
/// <summary>
/// Holds one slot's data: an sbyte position, an x and y pair of ints and its own list of
/// proto_eff_info entries, which starts empty.
/// </summary>
public class proto_formation_posi_info
{
    public List<proto_eff_info> eff_list = new List<proto_eff_info>();
    public sbyte position { get; set; }
    public int x { get; set; }
    public int y { get; set; }
}
public class proto_formation_info
{
    public List<proto_goods_info> need_goods_list = new List<proto_goods_info>();
    public int limit_lv { get; set; }
    public int lv { get; set; }
    public string info { get; set; }
    public string name { get; set; }
    public string pic { get; set; }
    public int formation_id { get; set; }

    /// <summary>
    /// Both now_formation_info and next_formation_info are of this same class, so data can nest to
    /// any depth. They are null until assigned, and reading now_formation_info.lv before that
    /// throws NullReferenceException.
    /// </summary>
    public proto_formation_info now_formation_info { get; set; }
    public proto_formation_info next_formation_info { get; set; }
    /// <summary>
    /// Defaults to false, like every bool in these classes, until a value is assigned.
    /// </summary>
    public bool is_up { get; set; }
}
public class proto_baptize_info
{
    public sbyte type { get; set; }
    public short skill_id { get; set; }
    /// <summary>
    /// num and max_num are plain floats with no link between them, so nothing here keeps num at or
    /// below max_num.
    /// </summary>
    public float num { get; set; }
    public float max_num { get; set; }
    public short posi { get; set; }
    /// <summary>
    /// A bool with no logic attached, so this class itself does not act on islock.
    /// </summary>
    public bool islock { get; set; }
}
/// <summary>
/// Holds two independent empty lists plus scalar counts. need_item_num is a separate int, so it
/// need not equal need_goods_list.Count.
/// </summary>
public class proto_type_baptize_info
{
    public List<proto_baptize_info> baptize_list = new List<proto_baptize_info>();
    public List<proto_goods_info> need_goods_list = new List<proto_goods_info>();
    public sbyte type { get; set; }
    public int need_item_num { get; set; }
    public sbyte branch_num { get; set; }
}
public class proto_science_info
{
    /// <summary>
    /// eff_list and eff_list_next are separate list instances, so changes to one never appear in
    /// the other.
    /// </summary>
    public List<proto_eff_info> eff_list = new List<proto_eff_info>();
    public List<proto_eff_info> eff_list_next = new List<proto_eff_info>();
    public string name { get; set; }
    public string pic { get; set; }
    public short science_id { get; set; }
    public sbyte position { get; set; }
    public short sort_id { get; set; }
    public int use_ys_sp { get; set; }
    public int need_sp { get; set; }
    public int need_par { get; set; }
    public int need_ys_sp { get; set; }
    public short limit_build_id { get; set; }
    public short limit_build_lv { get; set; }
    public short front_id { get; set; }
    public short front_lv { get; set; }
    /// <summary>
    /// lv and maxlv are shorts (-32768 to 32767), and nothing keeps lv at or below maxlv.
    /// </summary>
    public short lv { get; set; }
    public short maxlv { get; set; }
}
public class proto_mission_info
{
    public string target_name { get; set; }
    public long id { get; set; }
    public short sort_id { get; set; }
    public long user_id { get; set; }
    public bool is_friend { get; set; }
    public int mission_type { get; set; }
    public long battle_id { get; set; }
    public int x { get; set; }
    public int y { get; set; }
    public sbyte map_area_id { get; set; }
    public int need_time { get; set; }
    public int start_time { get; set; }
    public sbyte state { get; set; }
    /// <summary>
    /// Starts empty on each instance. Code that reads rig_list[0] must check Count first, or it
    /// gets ArgumentOutOfRangeException.
    /// </summary>
    public List<proto_rig_info> rig_list = new List<proto_rig_info>();
    public int tx { get; set; }
    public int ty { get; set; }
    /// <summary>
    /// tmap_area_id is sbyte like map_area_id, so the same -128 to 127 range applies to both.
    /// </summary>
    public sbyte tmap_area_id { get; set; }
}
public class proto_explore_area_info
{
    /// <summary>
    /// Holds proto_explore_planet_info items, each with its own is_receive. The area-level
    /// is_receive below is a separate bool, and no code here keeps it in step with them.
    /// </summary>
    public List<proto_explore_planet_info> explore_info_list = new List<proto_explore_planet_info>();
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public sbyte area_id { get; set; }
    public bool is_receive { get; set; }
}
public class proto_explore_planet_info
{
    public int now_num { get; set; }
    public int max_num { get; set; }
    public bool is_receive { get; set; }
    public int planet_id { get; set; }
    public int power { get; set; }
    public int power_max { get; set; }
    public int time { get; set; }
    public int mission_type { get; set; }
    public int last_time { get; set; }
}
public class proto_index_map_info
{
    /// <summary>
    /// Elements are ints, while several id properties in these classes are long, so copying a long
    /// id into this list needs an explicit cast.
    /// </summary>
    public List<int> list_front_id = new List<int>();
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public List<proto_guild_atk_info> guild_list = new List<proto_guild_atk_info>();
    public List<long> user_id_list = new List<long>();
    public long id { get; set; }
    public short sort_id { get; set; }
    public int begin_time { get; set; }
    public int end_time { get; set; }
    public int x { get; set; }
    public int y { get; set; }
    public int tx { get; set; }
    public int ty { get; set; }
    /// <summary>
    /// tid is long here and in proto_map_info, but send_battle_move_tid.tid is int. Moving a value
    /// across needs an explicit cast, and an unchecked cast of 3,000,000,000 gives 3,000,000,000 -
    /// 4,294,967,296 = -1,294,967,296.
    /// </summary>
    public long tid { get; set; }
    /// <summary>
    /// tsort_id is sbyte while sort_id is short, so copying sort_id into tsort_id needs a cast and
    /// wraps above 127. For example, 300 becomes 300 - 256 = 44.
    /// </summary>
    public sbyte tsort_id { get; set; }
    public long user_id { get; set; }
    public string name { get; set; }
    public string user_name { get; set; }
    public string pic { get; set; }
    public int lv { get; set; }
    public long user_guild_id { get; set; }
    public sbyte state { get; set; }
    public int now_time { get; set; }
    public string info { get; set; }
    public string rule_pic { get; set; }
    public int goods_time { get; set; }
    public int goods_last_time { get; set; }
    public int last_time { get; set; }
    public string server_name { get; set; }
    public int server_id { get; set; }
    public short guild_icon_id { get; set; }
    public string guild_name { get; set; }
    public long guild_id { get; set; }
    public int rig_num { get; set; }
    public long battle_id { get; set; }
}
public class proto_map_info
{
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public List<long> battle_user_id_list = new List<long>();
    /// <summary>
    /// Elements are proto_map_info, the enclosing class, so each entry can carry its own
    /// star_gate_list. Code that walks the nesting recursively never stops if an instance appears
    /// inside its own subtree.
    /// </summary>
    public List<proto_map_info> star_gate_list = new List<proto_map_info>();
    public List<int> rig_id_list = new List<int>();
    public long id { get; set; }
    public int res_id { get; set; }
    public short sort_id { get; set; }
    public sbyte map_area_id { get; set; }
    public int x { get; set; }
    public int y { get; set; }
    public string pic { get; set; }
    public int lv { get; set; }
    public string bg_pic { get; set; }
    /// <summary>
    /// Defaults to false until assigned.
    /// </summary>
    public bool is_no_pass { get; set; }
    public short guild_icon_id { get; set; }
    public string guild_name { get; set; }
    public long user_guild_id { get; set; }
    public string user_name { get; set; }
    public string user_pic { get; set; }
    public string name { get; set; }
    public int last_time { get; set; }
    public string user_icon { get; set; }
    public int now_num { get; set; }
    public sbyte state { get; set; }
    public long battle_id { get; set; }
    public string def_user_name { get; set; }
    public string def_guild_name { get; set; }
    public short def_guild_icon_id { get; set; }
    public long def_guild_id { get; set; }
    public long user_id { get; set; }
    public int shield_time { get; set; }
    public string atk_user_name { get; set; }
    public string atk_guild_name { get; set; }
    public short atk_guild_icon_id { get; set; }
    public long atk_guild_id { get; set; }
    public int tx { get; set; }
    public int ty { get; set; }
    public int begin_time { get; set; }
    public int end_time { get; set; }
    public long mission_id { get; set; }
    public int now_time { get; set; }
    public long tid { get; set; }
    public sbyte tsort_id { get; set; }
    /// <summary>
    /// atk_area is an int even though the map_area_id properties elsewhere are sbyte, so values
    /// copied from it into sbyte members need a cast.
    /// </summary>
    public int atk_area { get; set; }
    public int max_num { get; set; }
    public int formation_id { get; set; }
}
public class proto_active_map_info
{
    public long id { get; set; }
    public short sort_id { get; set; }
    public int res_id { get; set; }
    public sbyte map_area_id { get; set; }
    public int x { get; set; }
    public int y { get; set; }
}
public class proto_area_info
{
    public sbyte area_id { get; set; }
    public int lv { get; set; }
    public short pro { get; set; }
    public short guild_icon_id { get; set; }
    /// <summary>
    /// A single nested proto_map_info, which is null until assigned. Check it before reading any of
    /// its members.
    /// </summary>
    public proto_map_info star_info { get; set; }
}
public class proto_fb_hard_info
{
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public List<proto_user_atk_rig_info> user_list = new List<proto_user_atk_rig_info>();
    public sbyte hard { get; set; }
    public bool is_open { get; set; }
    public int power { get; set; }
    public int last_time { get; set; }
    public long mission_id { get; set; }
    public int now_num { get; set; }
    public int max_num { get; set; }
}
public class proto_fb_info
{
    /// <summary>
    /// Holds proto_fb_hard_info entries, each with its own is_open, now_num and max_num. The outer
    /// is_open and now_num are separate values, and nothing here derives them from the list.
    /// </summary>
    public List<proto_fb_hard_info> hard_list = new List<proto_fb_hard_info>();
    public int id { get; set; }
    public bool is_open { get; set; }
    public int now_num { get; set; }
    public long battle_id { get; set; }
}
public class proto_mail_info
{
    /// <summary>
    /// Strings are kept in insertion order. This class has no count or index property, so any
    /// pairing with info is left to the code that reads it.
    /// </summary>
    public List<string> parameter_list = new List<string>();
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public long id { get; set; }
    public int mail_id { get; set; }
    public string title { get; set; }
    public int time { get; set; }
    public string info { get; set; }
}
public class proto_vip_info
{
    /// <summary>
    /// id_list and num_list are separate lists with nothing tying their lengths together. Code that
    /// indexes both at i should bound i by the smaller Count.
    /// </summary>
    public List<sbyte> id_list = new List<sbyte>();
    public List<float> num_list = new List<float>();
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public short vip_lv { get; set; }
    public bool is_receive { get; set; }
    public int need_vip_exp { get; set; }
}
public class proto_mine_atk_info
{
    public long user_id { get; set; }
    public long mission_id { get; set; }
}
public class proto_mine_info
{
    /// <summary>
    /// Elements pair a user_id with a mission_id, and duplicate pairs are not prevented, since List
    /// accepts repeats.
    /// </summary>
    public List<proto_mine_atk_info> atk_user_list = new List<proto_mine_atk_info>();
    public int user_lv { get; set; }
    public string user_name { get; set; }
    public string user_pic { get; set; }
    public long user_id { get; set; }
    public long mission_id { get; set; }
    public int pick_speed { get; set; }
    public int max_pick_num { get; set; }
    public int begin_time { get; set; }
    public string guild_name { get; set; }
    public bool is_mine { get; set; }
    /// <summary>
    /// mine_info is of the enclosing class, so one instance can reference another, and that one can
    /// hold yet another. It is null until assigned.
    /// </summary>
    public proto_mine_info mine_info { get; set; }
    public bool is_battle { get; set; }
    public sbyte position { get; set; }
}
public class proto_expedition_info
{
    public List<proto_rig_info> rig_list = new List<proto_rig_info>();
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public int lv { get; set; }
    public string name { get; set; }
    public int position { get; set; }
    public bool is_pass { get; set; }
    public bool is_receive { get; set; }
    public string pic { get; set; }
}
public class proto_arean_info
{
    /// <summary>
    /// Holds proto_hero_info entries for one ranked row. rank, win_num and loss_num are independent
    /// ints, not computed from this list.
    /// </summary>
    public List<proto_hero_info> hero_list = new List<proto_hero_info>();
    public int rank { get; set; }
    public int win_num { get; set; }
    public int loss_num { get; set; }
    public string name { get; set; }
    public int lv { get; set; }
    public string pic { get; set; }
    public long user_id { get; set; }
}
/// <summary>
/// Holds two parallel sets of fields: the plain names (name, pic, lv, rank, loss_rank, is_win) and
/// the t-prefixed names (tname, tpic, tlv, trank, tloss_rank, tis_win), each set with the same
/// types.
/// </summary>
public class proto_arean_log_info
{
    public long battle_id { get; set; }
    public string tname { get; set; }
    public string tpic { get; set; }
    public int tlv { get; set; }
    public int trank { get; set; }
    public int tloss_rank { get; set; }
    public bool tis_win { get; set; }
    public int time { get; set; }
    public string name { get; set; }
    public string pic { get; set; }
    public int lv { get; set; }
    public int rank { get; set; }
    public int loss_rank { get; set; }
    public bool is_win { get; set; }
    public bool is_video { get; set; }
}
public class proto_chapter_info
{
    /// <summary>
    /// Declared as hero_list but typed as proto_rig_num_info elements, unlike
    /// proto_arean_info.hero_list, which holds proto_hero_info. Code moving entries between the two
    /// must convert them.
    /// </summary>
    public List<proto_rig_num_info> hero_list = new List<proto_rig_num_info>();
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public long id { get; set; }
    public string name { get; set; }
    public int limit_lv { get; set; }
    public string info { get; set; }
    public sbyte position { get; set; }
    /// <summary>
    /// star_num is sbyte, so only -128 to 127 fit.
    /// </summary>
    public sbyte star_num { get; set; }
    public bool is_open { get; set; }
    public string win_info { get; set; }
    public string loss_info { get; set; }
}
public class proto_unlock_fun_info
{
    public int need_unLock_lv { get; set; }
    public int new_step { get; set; }
    /// <summary>
    /// new_step_sort_id is sbyte here but recv_battle_send_new_step.sort_id is short. Assigning the
    /// short to this one needs a cast and wraps values above 127.
    /// </summary>
    public sbyte new_step_sort_id { get; set; }
    public string pic { get; set; }
    public string name { get; set; }
}
public class proto_activity_type_info
{
    public string name { get; set; }
    public int id { get; set; }
    public string pic { get; set; }
    public string info { get; set; }
    public int active_type_id { get; set; }
    public int begin_time { get; set; }
    public int end_time { get; set; }
    public bool is_have { get; set; }
}
public class proto_activity_info
{
    /// <summary>
    /// Kept apart from the info string, and nothing here fills or checks it. It stays empty unless
    /// something adds to it.
    /// </summary>
    public List<string> info_para = new List<string>();
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public List<proto_goods_info> need_list = new List<proto_goods_info>();
    public string info { get; set; }
    public int id { get; set; }
    public sbyte state { get; set; }
    public int now_activity_num { get; set; }
    public int need_activity_num { get; set; }
    public string rig_big_pic { get; set; }
    public string sort_name { get; set; }
    public int price { get; set; }
    public int old_price { get; set; }
    /// <summary>
    /// price_goods_sort is int here but sbyte in proto_res_info, so copying from this class to that
    /// one needs an explicit cast.
    /// </summary>
    public int price_goods_sort { get; set; }
    public int last_num { get; set; }
    public int max_num { get; set; }
    public int now_num { get; set; }
}
public class proto_rank_info
{
    public int rank { get; set; }
    public int value { get; set; }
    public string user_name { get; set; }
    public int power { get; set; }
    public int lv { get; set; }
    public long user_id { get; set; }
}
public class proto_guild_rank_info
{
    public string guild_name { get; set; }
    public short guild_icon_id { get; set; }
    public long guild_id { get; set; }
    public string user_name { get; set; }
    public long user_id { get; set; }
    public int rank { get; set; }
    public int lv { get; set; }
    public int power { get; set; }
    public int user_num { get; set; }
    public int user_max_num { get; set; }
    public int guild_honor { get; set; }
    /// <summary>
    /// The name is spelled serveer_id here while other classes use server_id. Reflection or
    /// name-based mapping treats the two as different members.
    /// </summary>
    public int serveer_id { get; set; }
}
public class proto_res_info
{
    public sbyte goods_sort_id { get; set; }
    public sbyte price_goods_sort { get; set; }
    public int price { get; set; }
    public int res_num { get; set; }
    public int num { get; set; }
}
public class proto_battle_fort_info
{
    public List<int> list_front_id = new List<int>();
    public List<long> user_id_list = new List<long>();
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public List<proto_rig_num_info> rig_list = new List<proto_rig_num_info>();
    public int id { get; set; }
    public string pic { get; set; }
    public long battle_id { get; set; }
    public int open_last_time { get; set; }
    public long guild_id { get; set; }
    public string guild_name { get; set; }
    public int server_id { get; set; }
    public short guild_icon_id { get; set; }
    public int enter_last_time { get; set; }
    public int league_money { get; set; }
}
public class proto_rec_info
{
    public sbyte week_day { get; set; }
    /// <summary>
    /// A single nested proto_goods_info that starts null, unlike the list-typed goods members
    /// elsewhere, which start as empty lists.
    /// </summary>
    public proto_goods_info goods_info { get; set; }
    public bool is_rec { get; set; }
}
public class proto_mystery_info
{
    public List<int> list_front_id = new List<int>();
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public int position { get; set; }
    public string pic { get; set; }
    public sbyte dir { get; set; }
    public int last_enter_time { get; set; }
    public string rule_pic { get; set; }
    public string rule_bg_pic { get; set; }
    public short rule_id { get; set; }
    public string info { get; set; }
    public string info1 { get; set; }
    public string rule_name { get; set; }
    public bool is_battle { get; set; }
}
public class proto_mystery_user_info
{
    public string name { get; set; }
    public int server_id { get; set; }
    public long user_id { get; set; }
    public sbyte repair_state { get; set; }
    public int position { get; set; }
    public string head_pic { get; set; }
    public int lv { get; set; }
    public int limit_round { get; set; }
    public int last_time { get; set; }
    public long battle_id { get; set; }
}
/// <summary>
/// team_id is int here but long in proto_team_atk and proto_team_info. Assigning the long to this
/// int needs a cast.
/// </summary>
public class proto_index_fort_team_info
{
    public List<proto_rig_info> hero_list = new List<proto_rig_info>();
    public int fire_power { get; set; }
    public int team_id { get; set; }
    public int need_money { get; set; }
    public string name { get; set; }
    public string user_pic { get; set; }
    public long user_id { get; set; }
}
public class proto_mini_index_fort_info
{
    public int x { get; set; }
    public int y { get; set; }
    public long guild_id { get; set; }
}
public class proto_guild_task_reward_info
{
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public int need_score { get; set; }
}
public class proto_guild_task_user_score_info
{
    public int score { get; set; }
    public string name { get; set; }
    public int rank { get; set; }
    public long user_id { get; set; }
}
public class proto_team_info
{
    public List<proto_hero_info> hero_list = new List<proto_hero_info>();
    public long team_id { get; set; }
    public long battle_id { get; set; }
    public int mission_type { get; set; }
    public sbyte map_area_id { get; set; }
    public int x { get; set; }
    public int y { get; set; }
}
public class proto_guild_log_info
{
    public List<string> parameter_list = new List<string>();
    public int time { get; set; }
    public int key_id { get; set; }
}
public class proto_record_posi_info
{
    public int x { get; set; }
    public int y { get; set; }
    public sbyte map_area_id { get; set; }
    public string info { get; set; }
    public sbyte icon { get; set; }
}
public class proto_friend_info
{
    public string guild_name { get; set; }
    /// <summary>
    /// guild_icon_id is sbyte here but short in most other classes. A short value such as 200 cast
    /// into it becomes -56.
    /// </summary>
    public sbyte guild_icon_id { get; set; }
    public string user_name { get; set; }
    public long user_id { get; set; }
    public int user_lv { get; set; }
    public string user_pic { get; set; }
    public int time { get; set; }
    public bool is_red { get; set; }
    public bool is_online { get; set; }
    public bool is_my_friend { get; set; }
}
public class proto_private_chat_info
{
    public int time { get; set; }
    public string content { get; set; }
    public long user_id { get; set; }
    public bool is_read { get; set; }
}
public class proto_set_info
{
    /// <summary>
    /// Holds one proto_set_active_info per entry. Nothing prevents two entries with the same
    /// active_type_id, so a lookup by that id may find more than one.
    /// </summary>
    public List<proto_set_active_info> active_set_list = new List<proto_set_active_info>();
    public bool push_city { get; set; }
    public bool push_team { get; set; }
    public bool push_building_completed { get; set; }
    public bool push_guild_atk { get; set; }
    public bool push_guild_def { get; set; }
    public bool push_card { get; set; }
    public bool push_hero { get; set; }
    public bool push_ship_atk { get; set; }
    public bool push_def_ship { get; set; }
}
public class proto_set_active_info
{
    public int active_type_id { get; set; }
    public bool is_push { get; set; }
}
public class proto_user_rig_type_num
{
    public sbyte rig_type_id { get; set; }
    public int num { get; set; }
}
public class proto_user_hero_pic
{
    public int user_hero_pic_id { get; set; }
    public bool is_new { get; set; }
}
public class proto_map_area_prestige_info
{
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
    public string user_guild_name { get; set; }
    public long user_guild_id { get; set; }
    public int user_guild_icon_id { get; set; }
    public sbyte map_area_id { get; set; }
    public int prestige_num { get; set; }
}
public class proto_user_ask_info
{
    public long user_id { get; set; }
    public string user_name { get; set; }
    public int user_lv { get; set; }
    public string user_pic { get; set; }
    public int user_power { get; set; }
    public string user_guild_name { get; set; }
    public long user_guild_id { get; set; }
    public int user_guild_icon_id { get; set; }
    public int time { get; set; }
}
public class proto_wreckage_info
{
    public int position { get; set; }
    public string pic { get; set; }
}
/// <summary>
/// Every member is a settable property with no defaults beyond the language's: the strings start
/// null, and plat and server_id start at 0.
/// </summary>
public class send_login
{
    public string open_id { get; set; }
    public string pwd { get; set; }
    public int plat { get; set; }
    public string open_id2 { get; set; }
    public int server_id { get; set; }
    public string push_id { get; set; }
}
public class recv_login
{
    /// <summary>
    /// result is a plain int. No constant or enum in these classes gives its values a meaning.
    /// </summary>
    public int result { get; set; }
    public bool is_user { get; set; }
}
public class send_create_user
{
    public int server_id { get; set; }
    public string open_id { get; set; }
    public string user_name { get; set; }
    public string head_pic { get; set; }
    public int plat { get; set; }
}
public class recv_create_user
{
    public int result { get; set; }
}
public class send_get_rand_name
{
    public sbyte sex { get; set; }
}
public class recv_get_rand_name
{
    public string name { get; set; }
}
/// <summary>
/// Six send_ classes start with the same is_index plus battle_id pair: this one, send_close_battle,
/// send_get_battle_video, send_battle_move_x_y, send_battle_move_tid and send_battle_skill_hit.
/// </summary>
public class send_get_battle_info
{
    public bool is_index { get; set; }
    public long battle_id { get; set; }
}
public class recv_get_battle_info
{
    /// <summary>
    /// battle_info is null on a new instance. is_over and order default to false and 0.
    /// </summary>
    public proto_battle_info battle_info { get; set; }
    public long user_camps { get; set; }
    public int order { get; set; }
    public bool is_over { get; set; }
}
public class send_close_battle
{
    public bool is_index { get; set; }
    public long battle_id { get; set; }
}
public class recv_battle_ref_team_info
{
    /// <summary>
    /// atk_round is short, so it holds up to 32767. An unchecked cast of 40000 gives 40000 - 65536
    /// = -25536.
    /// </summary>
    public short atk_round { get; set; }
    public List<proto_battle_army_info> army_list = new List<proto_battle_army_info>();
}
public class recv_battle_over
{
    public long battle_id { get; set; }
}
public class recv_battle_action
{
    public short atk_round { get; set; }
    public List<proto_battle_action_info> action_list = new List<proto_battle_action_info>();
}
public class send_get_battle_video
{
    public bool is_index { get; set; }
    public long battle_id { get; set; }
}
public class recv_get_battle_video
{
    public bool is_over { get; set; }
    public proto_battle_info battle_info { get; set; }
    /// <summary>
    /// Holds recv_battle_action objects, the same class that appears on its own below, so one of
    /// these objects carries a list of those records. army_list likewise holds
    /// recv_battle_ref_team_info objects, and both lists start empty.
    /// </summary>
    public List<recv_battle_action> action_list = new List<recv_battle_action>();
    public List<recv_battle_ref_team_info> army_list = new List<recv_battle_ref_team_info>();
}
public class send_battle_move_x_y
{
    public bool is_index { get; set; }
    public long battle_id { get; set; }
    public int x { get; set; }
    public int y { get; set; }
    /// <summary>
    /// bid_list holds int values, and duplicates are allowed, since List does not deduplicate.
    /// </summary>
    public List<int> bid_list = new List<int>();
    /// <summary>
    /// type is an sbyte with no defined set of values in this code. It defaults to 0.
    /// </summary>
    public sbyte type { get; set; }
}
public class send_battle_move_tid
{
    public bool is_index { get; set; }
    public long battle_id { get; set; }
    /// <summary>
    /// tid is an int here, narrower than the long tid in proto_map_info and proto_index_map_info.
    /// </summary>
    public int tid { get; set; }
    public List<int> bid_list = new List<int>();
}
public class send_battle_skill_hit
{
    public bool is_index { get; set; }
    public long battle_id { get; set; }
    public int id { get; set; }
    /// <summary>
    /// posi is sbyte here and in recv_battle_skill_hit, but short in proto_baptize_info. Copying
    /// that short into this one needs a cast.
    /// </summary>
    public sbyte posi { get; set; }
}
public class recv_battle_skill_hit
{
    public sbyte posi { get; set; }
    public int id { get; set; }
    /// <summary>
    /// skill_num is a short and result is an int. The class gives neither a fixed range or meaning
    /// beyond its type.
    /// </summary>
    public short skill_num { get; set; }
    public int result { get; set; }
}
public class recv_battle_goods
{
    public short atk_round { get; set; }
    /// <summary>
    /// Holds proto_battle_goods_info entries alongside an atk_round short, the same shape as
    /// recv_battle_action and recv_battle_ref_team_info.
    /// </summary>
    public List<proto_battle_goods_info> goods_list = new List<proto_battle_goods_info>();
}
public class recv_battle_send_new_step
{
    /// <summary>
    /// new_step is int and sort_id is short. Both default to 0 until assigned.
    /// </summary>
    public int new_step { get; set; }
    public short sort_id { get; set; }
}
