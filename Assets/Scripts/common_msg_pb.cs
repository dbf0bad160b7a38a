/*
 * Declares request and reply message shapes as plain data classes, with no behaviour of their own:
 * each class has an empty public parameterless constructor, public auto-properties for single
 * values and public List fields created empty at construction. No member reads, checks or changes
 * another, so instances share no state and no call order is imposed; any range check or meaning is
 * left to the code that fills or reads them. Most send_ classes have a recv_ class with the same
 * suffix, but some stand alone, such as recv_ref_wreckage_list, send_pick_wreckage,
 * recv_team_not_set, recv_lottery_result and send_team_atk_stargate.
 */
using System.Collections.Generic;
/// <summary>
/// battle_id is a long while the bid_list entries are int, so values can't move between them
/// without an explicit conversion, and a narrowing cast from long to int drops the high bits.
/// </summary>
public class send_ref_battle_rig
{

	

	/// <summary>
	/// Created empty by its initializer, so a new instance can be iterated or appended to without a
	/// null check; being a public field, any holder of the object can still replace it, including
	/// with null.
	/// </summary>
	public List<int> bid_list = new List<int>();

	
	/// <summary>
	/// Auto-property with no logic; an instance built without setting it holds false, which is also
	/// true of is_index on send_team_atk_battle_fort and send_get_battle_report.
	/// </summary>
	public bool is_index {get;set;}

	
	public long battle_id {get;set;}

	/// <summary>
	/// The explicit parameterless constructor lets this type satisfy a new() generic constraint and
	/// be built with object-initializer syntax; it does no work, so the list field gets its value
	/// only from its own initializer, which runs before this body.
	/// </summary>
	public send_ref_battle_rig()
	{
	}


}

public class recv_ref_battle_rig
{

	

	/// <summary>
	/// Same element type and field name as send_ref_battle_rig.bid_list, so the two lists can be
	/// compared or copied entry by entry without conversion.
	/// </summary>
	public List<int> bid_list = new List<int>();


	public recv_ref_battle_rig()
	{
	}


}

public class send_get_build_list
{

	public send_get_build_list()
	{
	}


}

public class recv_get_build_list
{

	

	/// <summary>
	/// build_list and wreckage_list are filled independently; nothing here ties their lengths or
	/// orders, so an index into one says nothing about the other, and either may stay empty.
	/// </summary>
	public List<proto_build_info> build_list = new List<proto_build_info>();

	

	public List<proto_wreckage_info> wreckage_list = new List<proto_wreckage_info>();


	public recv_get_build_list()
	{
	}


}

public class send_build_up
{

	public send_build_up()
	{
	}


	/// <summary>
	/// short limits build_id to -32768..32767; assigning an int such as 40000 needs an explicit
	/// cast and, in an unchecked context, stores -25536.
	/// </summary>
	public short build_id {get;set;}

}

public class recv_build_up
{


	
	/// <summary>
	/// user_build_id is a long here and in send_build_ref, send_get_build_res, send_lock_fort_equip
	/// and send_get_fort_replace_info, so a value read from this reply fits each of those requests
	/// without conversion.
	/// </summary>
	public long user_build_id {get;set;}

	
	public int time {get;set;}

	
	public int result {get;set;}

	
	/// <summary>
	/// mission_id has the same long type as in send_build_cancel_up, send_fast_build_up and
	/// send_ref_mission_list, so it can be passed straight into them.
	/// </summary>
	public long mission_id {get;set;}


	public recv_build_up()
	{
	}


}

public class send_build_ref
{

	public send_build_ref()
	{
	}


	public long user_build_id {get;set;}

}

public class recv_build_ref
{

	

	/// <summary>
	/// Same element type as recv_get_build_list.build_list, so one routine taking a
	/// List&lt;proto_build_info&gt; can handle both replies.
	/// </summary>
	public List<proto_build_info> build_list = new List<proto_build_info>();


	public recv_build_ref()
	{
	}


}

public class send_get_build_res
{

	public send_get_build_res()
	{
	}


	public long user_build_id {get;set;}

}

public class recv_get_build_res
{


	
	public int result {get;set;}


	public recv_get_build_res()
	{
	}


}

public class send_build_cancel_up
{

	public send_build_cancel_up()
	{
	}


	public long mission_id {get;set;}

}

public class recv_build_cancel_up
{


	
	public int result {get;set;}


	public recv_build_cancel_up()
	{
	}


}

public class send_fast_build_up
{

	public send_fast_build_up()
	{
	}


	public long mission_id {get;set;}


	public int item_id {get;set;}


	/// <summary>
	/// Like every bool in these classes it starts false, so the true case occurs only when a caller
	/// sets it explicitly.
	/// </summary>
	public bool is_ask {get;set;}

}

public class recv_fast_build_up
{


	
	public int result {get;set;}

	
	public long mission_id {get;set;}

	
	public int money {get;set;}


	public recv_fast_build_up()
	{
	}


}

public class send_get_user_atk_info
{

	public send_get_user_atk_info()
	{
	}


}

public class recv_get_user_atk_info
{

	

	/// <summary>
	/// report_list and the int counts beside it are separate members; nothing here requires the
	/// counts to relate to the list's length or contents.
	/// </summary>
	public List<proto_user_atk_info> report_list = new List<proto_user_atk_info>();


	
	/// <summary>
	/// int holds up to 2,147,483,647; adding two large counts such as 2,000,000,000 + 200,000,000
	/// wraps to a negative number in an unchecked context, so sums of these values need a wider
	/// type.
	/// </summary>
	public int particle_num {get;set;}

	
	public int metal_num {get;set;}

	
	public int game_money_num {get;set;}

	
	public bool is_repair {get;set;}


	public recv_get_user_atk_info()
	{
	}


}

public class send_show_seven_days
{

	public send_show_seven_days()
	{
	}


}

public class recv_show_seven_days
{


	
	public bool is_show {get;set;}


	public recv_show_seven_days()
	{
	}


}

public class send_show_day_vip_exp
{

	public send_show_day_vip_exp()
	{
	}


}

public class recv_show_day_vip_exp
{


	
	public bool is_show {get;set;}


	public recv_show_day_vip_exp()
	{
	}


}

public class send_get_day_vip
{

	public send_get_day_vip()
	{
	}


}

public class recv_get_day_vip
{


	
	public int day_vip_exp {get;set;}

	
	public int login_day {get;set;}

	
	public int next_day_vip_exp {get;set;}

	
	public int old_vip_lv {get;set;}

	
	public int new_vip_lv {get;set;}


	public recv_get_day_vip()
	{
	}


}

public class send_ys_lib_get_equip_list
{

	public send_ys_lib_get_equip_list()
	{
	}


}

public class recv_ys_lib_get_equip_list
{


	
	/// <summary>
	/// Unlike the list members, this property has no initializer, so it holds its type's default
	/// value until something assigns it, and readers should not assume it was set.
	/// </summary>
	public proto_rig_info rig_info {get;set;}


	public recv_ys_lib_get_equip_list()
	{
	}


}

/// <summary>
/// Carries the same List&lt;proto_wreckage_info&gt; shape as recv_get_build_list.wreckage_list, so
/// code that refreshes a wreckage view can accept either source.
/// </summary>
public class recv_ref_wreckage_list
{

	

	public List<proto_wreckage_info> wreckage_list = new List<proto_wreckage_info>();


	public recv_ref_wreckage_list()
	{
	}


}

public class send_pick_wreckage
{

	public send_pick_wreckage()
	{
	}


	/// <summary>
	/// posi is an int here but a short in send_up_user_rig_equip, so a value copied from this type
	/// into that one needs a cast and must fit -32768..32767.
	/// </summary>
	public int posi {get;set;}

}

public class send_lock_fort_equip
{

	public send_lock_fort_equip()
	{
	}


	public long user_build_id {get;set;}

	/// <summary>
	/// equip_id is an int while user_build_id is a long; both default to 0 when left unset.
	/// </summary>
	public int equip_id {get;set;}

}

public class send_get_fort_replace_info
{

	public send_get_fort_replace_info()
	{
	}


	public long user_build_id {get;set;}

}

public class recv_get_fort_replace_info
{

	

	public List<proto_goods_info> equip_list = new List<proto_goods_info>();


	public recv_get_fort_replace_info()
	{
	}


}

public class send_task_list
{

	public send_task_list()
	{
	}


	/// <summary>
	/// sbyte limits task_type_id to -128..127; an int such as 200 needs an explicit cast and,
	/// unchecked, becomes -56, so values above 127 can't be represented.
	/// </summary>
	public sbyte task_type_id {get;set;}

}

public class recv_task_list
{

	

	public List<proto_task_info> task_list = new List<proto_task_info>();

	

	/// <summary>
	/// task_active_list and task_list are independent collections; either can be empty while the
	/// other has entries.
	/// </summary>
	public List<proto_task_active_info> task_active_list = new List<proto_task_active_info>();


	public recv_task_list()
	{
	}


}

public class send_task_receive
{

	public send_task_receive()
	{
	}


	public int task_id {get;set;}

}

public class recv_ref_task
{

	

	/// <summary>
	/// Same element type as recv_task_list.task_list, so entries from this reply can be merged into
	/// that list without conversion.
	/// </summary>
	public List<proto_task_info> task_list = new List<proto_task_info>();


	public recv_ref_task()
	{
	}


}

public class send_receive_active
{

	public send_receive_active()
	{
	}


	/// <summary>
	/// short keeps active_num within -32768..32767; larger values need a cast that wraps rather
	/// than fails in an unchecked context.
	/// </summary>
	public short active_num {get;set;}

}

public class recv_receive_active
{


	
	public int result {get;set;}


	public recv_receive_active()
	{
	}


}

public class send_team_hero_list
{

	public send_team_hero_list()
	{
	}


}

public class recv_team_hero_list
{

	

	public List<proto_hero_info> hero_list = new List<proto_hero_info>();


	public recv_team_hero_list()
	{
	}


}

public class send_team_atk_city
{

	public send_team_atk_city()
	{
	}


	/// <summary>
	/// proto_team_atk is the single payload type of many send_team_ classes, so one routine that
	/// builds a proto_team_atk can feed any of them; the property has no initializer and holds its
	/// type's default until assigned.
	/// </summary>
	public proto_team_atk atk_info {get;set;}

}

public class recv_team_atk_city
{


	
	public int result {get;set;}

	
	/// <summary>
	/// result and limit_lv are separate ints with no rule here linking them; recv_team_atk_set
	/// declares the same pair with the same types.
	/// </summary>
	public int limit_lv {get;set;}


	public recv_team_atk_city()
	{
	}


}

public class send_team_atk_map_goods
{

	public send_team_atk_map_goods()
	{
	}


	public proto_team_atk atk_info {get;set;}

	
	/// <summary>
	/// Adds a flag beside atk_info that the other team attack requests don't carry; left unset it
	/// is false.
	/// </summary>
	public bool is_garrison {get;set;}

}

public class recv_team_atk_map_goods
{


	
	public int result {get;set;}


	public recv_team_atk_map_goods()
	{
	}


}

public class send_team_atk_head_off
{

	public send_team_atk_head_off()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_atk_head_off
{


	
	public int result {get;set;}


	public recv_team_atk_head_off()
	{
	}


}

public class send_team_get_battle_res
{

	public send_team_get_battle_res()
	{
	}


	/// <summary>
	/// map_goods_id and team_id are longs while item_id is an int, so they can't share one variable
	/// type without a narrowing cast.
	/// </summary>
	public long map_goods_id {get;set;}

	public short map_sort_id {get;set;}

	public long mission_id {get;set;}

	public int item_id {get;set;}

	public int x {get;set;}

	public int y {get;set;}

	/// <summary>
	/// A single sbyte map_area_id sits beside map_area_id_list; nothing here requires the single
	/// value to appear in the list or the list to be non-empty.
	/// </summary>
	public sbyte map_area_id {get;set;}

	public long team_id {get;set;}
	

	/// <summary>
	/// Entries are long, the same type as user_hero_id elsewhere in this document, so hero ids can
	/// be added here without conversion.
	/// </summary>
	public List<long> hero_id_list = new List<long>();

	/// <summary>
	/// sbyte range is -128..127, so any state code outside it needs a wrapping cast.
	/// </summary>
	public sbyte state {get;set;}

	
	public List<sbyte> map_area_id_list = new List<sbyte>();

}

public class recv_team_get_battle_res
{


	
	/// <summary>
	/// x and y are ints like those in send_team_get_battle_res, so they can be compared with the
	/// request's coordinates directly.
	/// </summary>
	public int x {get;set;}

	
	public int y {get;set;}

	
	public int need_particle {get;set;}

	
	public int need_game_money {get;set;}

	
	public int time {get;set;}

	
	public bool is_set {get;set;}

	
	/// <summary>
	/// start_time and time are separate ints; no relation between them is enforced here.
	/// </summary>
	public int start_time {get;set;}


	public recv_team_get_battle_res()
	{
	}


}

public class send_team_add_battle
{

	public send_team_add_battle()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_add_battle
{


	
	public int result {get;set;}


	public recv_team_add_battle()
	{
	}


}

public class send_team_atk_fb
{

	public send_team_atk_fb()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_atk_fb
{


	
	public int result {get;set;}


	public recv_team_atk_fb()
	{
	}


}

public class send_team_atk_set
{

	public send_team_atk_set()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_atk_set
{


	
	public int result {get;set;}

	
	public int limit_lv {get;set;}


	public recv_team_atk_set()
	{
	}


}

public class send_team_atk_set_walk
{

	public send_team_atk_set_walk()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_atk_set_walk
{


	
	public int result {get;set;}


	public recv_team_atk_set_walk()
	{
	}


}

/// <summary>
/// Has no send_ counterpart and only a result member, so it stands alone as a reply shape.
/// </summary>
public class recv_team_not_set
{


	
	public int result {get;set;}


	public recv_team_not_set()
	{
	}


}

public class send_team_garrison
{

	public send_team_garrison()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_garrison
{


	
	public int result {get;set;}


	public recv_team_garrison()
	{
	}


}

public class send_team_over_repair_rig
{

	public send_team_over_repair_rig()
	{
	}


	public long user_rig_id {get;set;}

	
	/// <summary>
	/// This class has the same two members and types as send_over_repair_rig, so one can be filled
	/// from the other field by field.
	/// </summary>
	public bool is_money {get;set;}

}

/// <summary>
/// Holds the same three members as recv_over_repair_rig, declared in a different order; code that
/// copies between them must match them by name.
/// </summary>
public class recv_team_over_repair_rig
{


	
	public long user_rig_id {get;set;}

	
	public int need_money {get;set;}

	
	public int result {get;set;}


	public recv_team_over_repair_rig()
	{
	}


}

public class send_team_log_out
{

	public send_team_log_out()
	{
	}


}

public class recv_team_ref_team
{

	

	public List<proto_hero_info> hero_list = new List<proto_hero_info>();


	public recv_team_ref_team()
	{
	}


}

public class send_team_atk_cargo
{

	public send_team_atk_cargo()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class send_team_atk_arena
{

	public send_team_atk_arena()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_atk_arena
{


	
	public int result {get;set;}


	public recv_team_atk_arena()
	{
	}


}

public class send_team_expedition_hero_list
{

	public send_team_expedition_hero_list()
	{
	}


}

public class recv_team_expedition_hero_list
{

	

	public List<proto_hero_info> hero_list = new List<proto_hero_info>();


	public recv_team_expedition_hero_list()
	{
	}


}

public class send_team_atk_famous
{

	public send_team_atk_famous()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_atk_famous
{


	
	public int result {get;set;}


	public recv_team_atk_famous()
	{
	}


}

public class send_team_atk_expedition
{

	public send_team_atk_expedition()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_atk_expedition
{


	
	public int result {get;set;}


	public recv_team_atk_expedition()
	{
	}


}

public class send_team_begin_explore
{

	public send_team_begin_explore()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_begin_explore
{


	
	public int result {get;set;}


	public recv_team_begin_explore()
	{
	}


}

public class send_team_atk_chapte
{

	public send_team_atk_chapte()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_atk_chapte
{


	
	public int result {get;set;}


	public recv_team_atk_chapte()
	{
	}


}

public class send_team_atk_battle_fort
{

	public send_team_atk_battle_fort()
	{
	}


	/// <summary>
	/// is_index sits beside atk_info; both must be set by the caller, since neither has an
	/// initializer.
	/// </summary>
	public bool is_index {get;set;}

	public proto_team_atk atk_info {get;set;}

}

public class recv_team_atk_battle_fort
{


	
	public int result {get;set;}


	public recv_team_atk_battle_fort()
	{
	}


}

public class send_team_atk_guild_fb
{

	public send_team_atk_guild_fb()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_atk_guild_fb
{


	
	public int result {get;set;}


	public recv_team_atk_guild_fb()
	{
	}


}

public class send_team_atk_stargate
{

	public send_team_atk_stargate()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class send_get_team_list
{

	public send_get_team_list()
	{
	}


}

public class recv_get_team_list
{

	

	/// <summary>
	/// Starts empty and can be iterated safely before anything is added.
	/// </summary>
	public List<proto_team_info> team_list = new List<proto_team_info>();


	public recv_get_team_list()
	{
	}


}

public class send_team_open_mystery
{

	public send_team_open_mystery()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_open_mystery
{


	
	public int result {get;set;}


	public recv_team_open_mystery()
	{
	}


}

public class send_team_open_match
{

	public send_team_open_match()
	{
	}


	public proto_team_atk atk_info {get;set;}

}

public class recv_team_open_match
{


	
	public int result {get;set;}


	public recv_team_open_match()
	{
	}


}

public class send_get_make_list
{

	public send_get_make_list()
	{
	}


}

public class recv_get_make_list
{

	
	/// <summary>
	/// now_rig_num and max_rig_num are independent ints; nothing here keeps now_rig_num at or below
	/// max_rig_num, so a reader that needs that rule must check it.
	/// </summary>
	public int now_rig_num {get;set;}

	
	public int max_rig_num {get;set;}


	/// <summary>
	/// rig_list length is not tied to now_rig_num; they can differ.
	/// </summary>
	public List<proto_make_rig_info> rig_list = new List<proto_make_rig_info>();


	public recv_get_make_list()
	{
	}


}

public class send_make_rig
{

	public send_make_rig()
	{
	}


	public int rig_id {get;set;}

}

public class recv_make_rig
{


	
	public int rig_id {get;set;}

	
	public int have_num {get;set;}

	
	public int now_rig_num {get;set;}

	
	/// <summary>
	/// user_hero_id is a long, the type used for user_hero_id in the hero requests further down, so
	/// it can be passed into them unchanged.
	/// </summary>
	public long user_hero_id {get;set;}


	public recv_make_rig()
	{
	}


}

public class send_map_ui_is_head_off
{

	public send_map_ui_is_head_off()
	{
	}


	/// <summary>
	/// id is a long while item_id is an int; map_area_id_list uses sbyte entries, the same type as
	/// the single map_area_id members.
	/// </summary>
	public long id {get;set;}

	public int item_id {get;set;}

	
	public List<sbyte> map_area_id_list = new List<sbyte>();

}

public class recv_map_ui_is_head_off
{


	
	public int result {get;set;}


	public recv_map_ui_is_head_off()
	{
	}


}

public class send_map_ui_move_user_city
{

	public send_map_ui_move_user_city()
	{
	}


	/// <summary>
	/// send_map_ui_move_user_city, send_move_user_city_paymoney and send_map_ui_move_user_city_res
	/// all carry int x, int y and sbyte map_area_id, so one set of coordinates can fill any of
	/// them.
	/// </summary>
	public int x {get;set;}

	public int y {get;set;}

	public sbyte map_area_id {get;set;}

}

public class recv_map_ui_move_user_city
{


	
	public int result {get;set;}


	public recv_map_ui_move_user_city()
	{
	}


}

public class send_move_user_city_paymoney
{

	public send_move_user_city_paymoney()
	{
	}


	public sbyte map_area_id {get;set;}

	public int x {get;set;}

	public int y {get;set;}

	
	/// <summary>
	/// Defaults to false like the other is_money flags here.
	/// </summary>
	public bool is_money {get;set;}

}

public class recv_move_user_city_paymoney
{


	
	public int result {get;set;}

	
	/// <summary>
	/// need_money is a separate int from result; nothing here ties its value to the result.
	/// </summary>
	public int need_money {get;set;}


	public recv_move_user_city_paymoney()
	{
	}


}

public class send_map_ui_move_user_city_res
{

	public send_map_ui_move_user_city_res()
	{
	}


	public sbyte map_area_id {get;set;}

	public int x {get;set;}

	public int y {get;set;}

}

public class recv_map_ui_move_user_city_res
{


	
	public int particle {get;set;}


	public recv_map_ui_move_user_city_res()
	{
	}


}

public class send_map_ui_stop_user_city
{

	public send_map_ui_stop_user_city()
	{
	}


}

public class send_transfer_user_city
{

	public send_transfer_user_city()
	{
	}


	public sbyte map_area_id {get;set;}

}

public class recv_transfer_user_city
{


	
	public int result {get;set;}

	
	/// <summary>
	/// Same sbyte type as send_transfer_user_city.map_area_id, so the reply value can be compared
	/// with the request value directly.
	/// </summary>
	public sbyte map_area_id {get;set;}


	public recv_transfer_user_city()
	{
	}


}

public class send_lottery_prize
{

	public send_lottery_prize()
	{
	}


	
	/// <summary>
	/// is_free and num are independent; nothing here forbids a nonzero num together with is_free
	/// set to true.
	/// </summary>
	public bool is_free {get;set;}

	public int num {get;set;}

}

public class recv_lottery_prize
{

	

	public List<proto_goods_info> goods_list = new List<proto_goods_info>();


	public recv_lottery_prize()
	{
	}


}

public class recv_lottery_result
{


	
	public int result {get;set;}


	public recv_lottery_result()
	{
	}


}

public class send_get_score_goos_list
{

	public send_get_score_goos_list()
	{
	}


}

public class recv_get_score_goos_list
{

	

	public List<proto_shop_info> shop_list = new List<proto_shop_info>();


	public recv_get_score_goos_list()
	{
	}


}

public class send_convert_goods
{

	public send_convert_goods()
	{
	}


	public int id {get;set;}

	/// <summary>
	/// num is a short here, unlike the int num of send_lottery_prize, so counts above 32767 need a
	/// wrapping cast.
	/// </summary>
	public short num {get;set;}

}

public class send_lottery_prize_game_money
{

	public send_lottery_prize_game_money()
	{
	}


	public bool is_free {get;set;}

}

public class recv_lottery_prize_game_money
{

	

	/// <summary>
	/// goods_list is initialised empty while result is a plain int, so a reply with result set and
	/// no goods still has a usable, empty list.
	/// </summary>
	public List<proto_goods_info> goods_list = new List<proto_goods_info>();


	
	public int result {get;set;}


	public recv_lottery_prize_game_money()
	{
	}


}

public class send_lottery_get_prize_list
{

	public send_lottery_get_prize_list()
	{
	}


}

public class recv_lottery_get_prize_list
{

	

	public List<proto_goods_info> goods_list = new List<proto_goods_info>();


	public recv_lottery_get_prize_list()
	{
	}


}

public class send_get_hero_list
{

	public send_get_hero_list()
	{
	}


}

public class recv_get_hero_list
{


	
	/// <summary>
	/// max_num is separate from hero_list; nothing here keeps the list's count at or below it.
	/// </summary>
	public int max_num {get;set;}


	public List<proto_hero_info> hero_list = new List<proto_hero_info>();

	

	/// <summary>
	/// Same element type as recv_hero_ref_hero.rig_type_list, so both replies can be handled by one
	/// routine.
	/// </summary>
	public List<proto_user_rig_type_num> rig_type_list = new List<proto_user_rig_type_num>();


	public recv_get_hero_list()
	{
	}


}

public class send_hero_update_rig
{

	public send_hero_update_rig()
	{
	}


	public long user_hero_id {get;set;}

	public long user_rig_id {get;set;}

}

public class recv_hero_update_rig
{


	
	public int result {get;set;}


	public recv_hero_update_rig()
	{
	}


}

public class send_hero_user_rig_list
{

	public send_hero_user_rig_list()
	{
	}


	public long user_hero_id {get;set;}

}

public class recv_hero_user_rig_list
{

	

	public List<proto_rig_info> rig_list = new List<proto_rig_info>();


	public recv_hero_user_rig_list()
	{
	}


}

public class recv_hero_ref_hero
{

	

	public List<proto_hero_info> hero_list = new List<proto_hero_info>();


	

	public List<proto_user_rig_type_num> rig_type_list = new List<proto_user_rig_type_num>();


	public recv_hero_ref_hero()
	{
	}


}

public class send_hero_out_rig
{

	public send_hero_out_rig()
	{
	}


	public long user_hero_id {get;set;}

}

public class recv_hero_out_rig
{


	
	public int result {get;set;}


	public recv_hero_out_rig()
	{
	}


}

public class send_hero_out
{

	public send_hero_out()
	{
	}


	public long user_hero_id {get;set;}

}

public class recv_hero_out
{


	
	public int result {get;set;}

	
	public long user_hero_id {get;set;}


	public recv_hero_out()
	{
	}


}

public class send_hero_use_exp_item
{

	public send_hero_use_exp_item()
	{
	}


	public long user_hero_id {get;set;}

	public int goods_id {get;set;}

	/// <summary>
	/// short num limits one request to 32767 units; a larger int cast to short wraps negative in an
	/// unchecked context.
	/// </summary>
	public short num {get;set;}

}

public class recv_hero_use_exp_item
{


	
	public int result {get;set;}


	public recv_hero_use_exp_item()
	{
	}


}

public class send_hero_update_name
{

	public send_hero_update_name()
	{
	}


	public long user_hero_id {get;set;}

	/// <summary>
	/// string has no initializer, so name is null until set, unlike the list fields, which start as
	/// empty lists.
	/// </summary>
	public string name {get;set;}

}

public class recv_hero_update_name
{


	
	public int result {get;set;}


	public recv_hero_update_name()
	{
	}


}

public class send_get_hero_baptize_info
{

	public send_get_hero_baptize_info()
	{
	}


	public long user_hero_id {get;set;}

}

public class recv_get_hero_baptize_info
{


	
	public int need_item_num {get;set;}

	
	/// <summary>
	/// sbyte branch_num holds -128..127, while need_item_num beside it is a full int.
	/// </summary>
	public sbyte branch_num {get;set;}


	/// <summary>
	/// Starts empty, so callers can count or iterate it even when need_item_num is the only value
	/// filled.
	/// </summary>
	public List<proto_goods_info> need_goods_list = new List<proto_goods_info>();


	public recv_get_hero_baptize_info()
	{
	}


}

public class send_baptize_hero
{

	public send_baptize_hero()
	{
	}


	public long user_hero_id {get;set;}

}

public class recv_baptize_hero
{


	public List<proto_baptize_info> baptize_list = new List<proto_baptize_info>();


	
	public int result {get;set;}


	public recv_baptize_hero()
	{
	}


}

public class send_lock_hero_baptize
{

	public send_lock_hero_baptize()
	{
	}


	public long user_hero_id {get;set;}

	/// <summary>
	/// position is a short here and in both send_lock_baptize and recv_lock_baptize, so the same
	/// value can be passed between them unchanged.
	/// </summary>
	public short position {get;set;}

	
	public bool is_lock {get;set;}

}

public class recv_lock_hero_baptize
{


	
	public int need_item_num {get;set;}

	
	public int result {get;set;}


	public recv_lock_hero_baptize()
	{
	}


}

public class send_save_baptize_hero
{

	public send_save_baptize_hero()
	{
	}


}

public class recv_save_baptize_hero
{


	
	public int result {get;set;}


	public recv_save_baptize_hero()
	{
	}


}

public class send_science_science_list
{

	public send_science_science_list()
	{
	}


	/// <summary>
	/// sbyte type limits the value to -128..127.
	/// </summary>
	public sbyte type {get;set;}

}

public class recv_science_science_list
{



	
	/// <summary>
	/// battle_sp, max_sp and sp_speed are independent ints; nothing here keeps battle_sp at or
	/// below max_sp.
	/// </summary>
	public int battle_sp {get;set;}

	
	public int max_sp {get;set;}

	
	public int sp_speed {get;set;}

	

	public List<proto_science_info> science_list = new List<proto_science_info>();


	public recv_science_science_list()
	{
	}


}

public class send_science_up_science
{

	public send_science_up_science()
	{
	}


	public short science_id {get;set;}

}

public class recv_science_ref
{

	

	public List<proto_science_info> science_list = new List<proto_science_info>();


	public recv_science_ref()
	{
	}


}

public class send_reset_science
{

	public send_reset_science()
	{
	}


	/// <summary>
	/// Starts false; the true case is sent only when a caller sets it.
	/// </summary>
	public bool is_ask {get;set;}

}

public class recv_reset_science
{


	
	public int result {get;set;}

	
	public int need_money {get;set;}


	public recv_reset_science()
	{
	}


}

public class send_get_mission_list
{

	public send_get_mission_list()
	{
	}


}

public class recv_get_mission_list
{

	

	public List<proto_mission_info> mission_list = new List<proto_mission_info>();


	public recv_get_mission_list()
	{
	}


}

public class send_ref_mission_list
{

	public send_ref_mission_list()
	{
	}


	public long mission_id {get;set;}

}

public class recv_ref_mission_list
{


	
	/// <summary>
	/// A single proto_mission_info with no initializer, unlike recv_get_mission_list, which holds a
	/// list of the same type.
	/// </summary>
	public proto_mission_info mission_info {get;set;}


	public recv_ref_mission_list()
	{
	}


}

public class send_get_battle_report
{

	public send_get_battle_report()
	{
	}


	
	/// <summary>
	/// Same pair of members, bool is_index and long battle_id, as send_ref_battle_rig, so one set
	/// of values can fill either request.
	/// </summary>
	public bool is_index {get;set;}

	public long battle_id {get;set;}

}

public class recv_get_battle_report
{


	
	public proto_report_info report_info {get;set;}


	public recv_get_battle_report()
	{
	}


}

public class send_get_video_report
{

	public send_get_video_report()
	{
	}


	public long battle_id {get;set;}

}

public class recv_get_video_report
{


	
	/// <summary>
	/// Same property type and name as recv_get_battle_report.report_info, so both replies can be
	/// read by one routine.
	/// </summary>
	public proto_report_info report_info {get;set;}


	public recv_get_video_report()
	{
	}


}

public class send_get_battle_report_list
{

	public send_get_battle_report_list()
	{
	}


}

public class recv_get_battle_report_list
{

	

	public List<proto_report_info> report_list = new List<proto_report_info>();


	public recv_get_battle_report_list()
	{
	}


}

public class send_report_share_battle
{

	public send_report_share_battle()
	{
	}


	public long battle_id {get;set;}

	/// <summary>
	/// short chat_sort limits the value to -32768..32767.
	/// </summary>
	public short chat_sort {get;set;}

}

public class send_report_peak_battle
{

	public send_report_peak_battle()
	{
	}


}

public class recv_report_peak_battle
{

	

	public List<proto_report_info> report_list = new List<proto_report_info>();


	public recv_report_peak_battle()
	{
	}


}

public class send_get_user_rig_list
{

	public send_get_user_rig_list()
	{
	}


}

public class recv_get_user_rig_list
{


	
	/// <summary>
	/// max_rig_num and max_equip_lv are plain ints with no rule here tying them to rig_list's count
	/// or contents.
	/// </summary>
	public int max_rig_num {get;set;}

	
	public int max_equip_lv {get;set;}


	public List<proto_rig_info> rig_list = new List<proto_rig_info>();


	public recv_get_user_rig_list()
	{
	}


}

public class send_up_user_rig_equip
{

	public send_up_user_rig_equip()
	{
	}


	public long user_rig_id {get;set;}

	/// <summary>
	/// short posi here versus int posi in send_pick_wreckage; a value moved from the int field
	/// needs a cast and must fit the short range.
	/// </summary>
	public short posi {get;set;}

}

public class recv_up_user_rig_equip
{


	
	public int result {get;set;}


	public recv_up_user_rig_equip()
	{
	}


}

public class send_up_rig_rank
{

	public send_up_rig_rank()
	{
	}


	public long user_rig_id {get;set;}

}

public class recv_up_rig_rank
{


	
	public int result {get;set;}


	public recv_up_rig_rank()
	{
	}


}

public class recv_ref_rig_info
{

	

	public List<proto_rig_info> rig_list = new List<proto_rig_info>();


	public recv_ref_rig_info()
	{
	}


}

public class send_update_formation
{

	public send_update_formation()
	{
	}


	public long user_rig_id {get;set;}

	public int formation_id {get;set;}

}

public class recv_update_formation
{


	
	public int result {get;set;}


	public recv_update_formation()
	{
	}


}

public class send_rig_cabin_get_formation_list
{

	public send_rig_cabin_get_formation_list()
	{
	}


}

public class recv_rig_cabin_get_formation_list
{

	

	public List<proto_formation_info> formation_list = new List<proto_formation_info>();


	public recv_rig_cabin_get_formation_list()
	{
	}


}

public class send_rig_cabin_ui_out
{

	public send_rig_cabin_ui_out()
	{
	}


	public long user_rig_id {get;set;}

}

public class recv_rig_cabin_ui_out
{


	
	public int result {get;set;}


	/// <summary>
	/// user_rig_id has the same long type as in send_rig_cabin_ui_out, so the reply value can be
	/// matched against the request's value directly.
	/// </summary>
	public long user_rig_id {get;set;}


	public recv_rig_cabin_ui_out()
	{
	}


}

public class send_get_baptize_info
{

	public send_get_baptize_info()
	{
	}


	public long user_rig_id {get;set;}

}

public class recv_get_baptize_info
{

	

	public List<proto_type_baptize_info> type_list = new List<proto_type_baptize_info>();


	public recv_get_baptize_info()
	{
	}


}

public class send_baptize_rig
{

	public send_baptize_rig()
	{
	}


	public long user_rig_id {get;set;}

	/// <summary>
	/// sbyte type, also used in send_lock_baptize and both replies, so one type value can be
	/// carried through the whole baptize exchange unchanged.
	/// </summary>
	public sbyte type {get;set;}

}

public class recv_baptize_rig
{


	
	public int result {get;set;}

	
	public sbyte type {get;set;}


	public List<proto_baptize_info> baptize_list = new List<proto_baptize_info>();


	public recv_baptize_rig()
	{
	}


}

public class send_lock_baptize
{

	public send_lock_baptize()
	{
	}


	public long user_rig_id {get;set;}

	public sbyte type {get;set;}

	public short position {get;set;}

	
	public bool is_lock {get;set;}

}

public class recv_lock_baptize
{


	
	/// <summary>
	/// recv_lock_baptize repeats send_lock_baptize's type, position and is_lock with the same
	/// types, and adds need_item_num and result, so a reply can be checked against the request
	/// member by member.
	/// </summary>
	public sbyte type {get;set;}

	
	public short position {get;set;}

	
	public int need_item_num {get;set;}

	
	public bool is_lock {get;set;}

	
	public int result {get;set;}


	public recv_lock_baptize()
	{
	}


}

public class send_save_baptize_rig
{

	public send_save_baptize_rig()
	{
	}


}

public class recv_save_baptize_rig
{


	
	public int result {get;set;}


	public recv_save_baptize_rig()
	{
	}


}

public class send_get_repair_rig_list
{

	public send_get_repair_rig_list()
	{
	}


}

public class recv_get_repair_rig_list
{


	
	/// <summary>
	/// max_num, need_item_num and now_item_num are independent ints; nothing here requires
	/// now_item_num to reach need_item_num or the rig_list count to stay within max_num.
	/// </summary>
	public int max_num {get;set;}

	
	public int need_item_num {get;set;}

	
	public int now_item_num {get;set;}

	
	public bool is_auto_repair {get;set;}


	public List<proto_rig_info> rig_list = new List<proto_rig_info>();


	public recv_get_repair_rig_list()
	{
	}


}

public class send_repair_rig
{

	public send_repair_rig()
	{
	}


	public long user_rig_id {get;set;}

}

public class send_over_repair_rig
{

	public send_over_repair_rig()
	{
	}


	public long user_rig_id {get;set;}

	
	public bool is_money {get;set;}

}

public class recv_over_repair_rig
{


	
	public int result {get;set;}

	
	public long user_rig_id {get;set;}

	
	public int need_money {get;set;}


	public recv_over_repair_rig()
	{
	}


}

public class send_auto_repair
{

	public send_auto_repair()
	{
	}


	
	/// <summary>
	/// Starts false; callers must set it to request the true case.
	/// </summary>
	public bool is_repair {get;set;}

}

public class send_etie_repair_rig_line
{

	public send_etie_repair_rig_line()
	{
	}


	
	/// <summary>
	/// Defaults to false, as in the other is_money requests.
	/// </summary>
	public bool is_money {get;set;}

}

public class recv_etie_repair_rig_line
{


	
	public int result {get;set;}

	
	public int need_money {get;set;}


	public recv_etie_repair_rig_line()
	{
	}


}

public class send_repair_rig_ui_log_out
{

	public send_repair_rig_ui_log_out()
	{
	}


}

public class send_get_explore_info
{

	public send_get_explore_info()
	{
	}


}

public class recv_get_explore_info
{

	

	/// <summary>
	/// Starts empty, so an area list that was never filled iterates zero times instead of throwing.
	/// </summary>
	public List<proto_explore_area_info> area_list = new List<proto_explore_area_info>();


	public recv_get_explore_info()
	{
	}


}

public class send_receive_explore
{

	public send_receive_explore()
	{
	}


	/// <summary>
	/// area_id is an sbyte and planet_id an int; recv_receive_explore declares the same two members
	/// with the same types, so the reply can be matched to the request directly.
	/// </summary>
	public sbyte area_id {get;set;}

	public int planet_id {get;set;}

}

public class recv_receive_explore
{


	
	public sbyte area_id {get;set;}

	
	public int planet_id {get;set;}

	
	public int result {get;set;}


	public recv_receive_explore()
	{
	}


}

public class send_get_explore_planet_info
{

	public send_get_explore_planet_info()
	{
	}


	public int planet_id {get;set;}

}

public class recv_get_explore_planet_info
{


	
	/// <summary>
	/// No initializer, so this holds its type's default until assigned, unlike the list fields in
	/// this document.
	/// </summary>
	public proto_explore_planet_info explore_planet_info {get;set;}


	public recv_get_explore_planet_info()
	{
	}


}

public class send_hero_root_list
{

	public send_hero_root_list()
	{
	}


}

public class recv_hero_root_list
{


	
	/// <summary>
	/// ref_time, max_num, now_num, need_money and hero_famous_id are independent ints; nothing here
	/// keeps now_num at or below max_num.
	/// </summary>
	public int ref_time {get;set;}

	
	public int max_num {get;set;}

	
	public int now_num {get;set;}

	
	public int need_money {get;set;}

	
	public int hero_famous_id {get;set;}

	

	/// <summary>
	/// hero_list's length is not tied to now_num or max_num; readers should use the list's own
	/// Count.
	/// </summary>
	public List<proto_hero_info> hero_list = new List<proto_hero_info>();


	public recv_hero_root_list()
	{
	}


}

public class send_update_hero_root
{

	public send_update_hero_root()
	{
	}


}

public class recv_update_hero_root
{


	
	public int result {get;set;}


	public recv_update_hero_root()
	{
	}


}

public class send_recruit_hero
{

	public send_recruit_hero()
	{
	}


	/// <summary>
	/// id is a long, wide enough to carry any value from the long id members declared in this
	/// document.
	/// </summary>
	public long id {get;set;}

}
