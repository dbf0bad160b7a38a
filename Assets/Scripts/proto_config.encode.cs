/*
 * Turns in-memory message objects into a flat byte list by walking their fields recursively.
 * AddBuf first appends a one-byte presence flag. For a non-null value it then picks a branch by
 * the runtime type's simple name, casts, and passes every field back into AddBuf in a fixed order,
 * so nested objects expand depth-first into the same list. The primitive and string branches hand
 * the value to whichever typed AddBuf overload the compiler binds for the cast type. No type
 * identifier, field name or length is written here, so a reader must already know the expected
 * type and consume fields in the same order; unknown type names throw.
 */
using System;
using System.Collections.Generic;

public partial class proto_config
{
	
	/// <summary>
	/// Appends the encoding of ob to the end of buf_list and keeps whatever the list already holds,
	/// so several values can be written back to back and the caller decides when to clear it. Any
	/// value's encoding is one flag byte, followed, when ob is not null, by the concatenated
	/// encodings of its members. A null buf_list fails at the first AddRange. The object graph must
	/// be acyclic: each nested object re-enters this method, so a reference back to an ancestor
	/// would recurse until the stack overflows.
	/// </summary>
	public static void AddBuf(object ob, List<byte> buf_list)
	{
		// A null value is recorded as the absent flag alone, so a missing nested object costs
		// exactly one byte and none of its fields are written. A boxed Nullable with no value also
		// arrives here as null, because boxing an empty Nullable yields a null reference.
		if (ob == null)
		{
			// BitConverter.GetBytes(bool) returns a one-element array holding 0 for false and 1
			// for true, so this appends the single byte 0 and nothing else.
			byte[] box_temp = System.BitConverter.GetBytes(false);
			buf_list.AddRange(box_temp);
			return;
		}
		// Non-null values get the flag byte 1 before any content. This byte is appended before the
		// type is examined, so a call that later throws still leaves a trailing 1, plus any fields
		// already written, in buf_list.
		byte[] box_temp2 = System.BitConverter.GetBytes(true);
		buf_list.AddRange(box_temp2);
		// GetType returns the runtime type, not the declared one, so a value passed as object
		// still dispatches on what it really is. Type.Name is the simple name without namespace or
		// enclosing type, and a generic type's Name carries a backtick arity suffix that none of
		// the labels below contain.
		Type box = ob.GetType();
		// Dispatch is by string equality on names, which is ordinal and case-sensitive. Two
		// distinct types that share a simple name would enter the same case, and the cast inside
		// would then throw InvalidCastException for whichever is not the named type. A boxed enum
		// reports its own enum name rather than its underlying integer type, so it does not reach
		// the Int32 branch.
		switch(box.Name)
		{
		
			// Each case body is wrapped in braces so the local temp can be declared again with a
			// different type in every case. The field calls below are bound at compile time by
			// each field's declared type. A field whose best-matching overload is this object one
			// gets its own flag byte and is dispatched again by name. Fields of other types go
			// straight to their typed overloads.
			case "proto_user_info":
			{
				// proto_user_info writes 47 fields, and their order here is the wire order.
				// Inserting, removing or swapping any line shifts every later byte, so every
				// reader of these bytes has to follow the identical sequence.
				proto_user_info temp = (proto_user_info)ob;
				AddBuf(temp.timerub, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.my_area_id, buf_list);
				AddBuf(temp.my_x, buf_list);
				AddBuf(temp.my_y, buf_list);
				// game_money and money occupy separate, adjacent positions. Exchanging these two
				// lines would still compile. A reader that keeps the old order would then assign
				// each value to the other field, or misread all later bytes if the two encodings
				// differ in length.
				AddBuf(temp.game_money, buf_list);
				AddBuf(temp.money, buf_list);
				AddBuf(temp.user_lv, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.user_pic, buf_list);
				// metal and particle are written here, but metal_max and particle_max come only
				// after honor and guild_honor. Positions are not grouped by meaning, so follow the
				// listed sequence rather than any apparent pairing of names.
				AddBuf(temp.metal, buf_list);
				AddBuf(temp.particle, buf_list);
				AddBuf(temp.honor, buf_list);
				AddBuf(temp.guild_honor, buf_list);
				AddBuf(temp.metal_max, buf_list);
				AddBuf(temp.particle_max, buf_list);
				AddBuf(temp.exp, buf_list);
				AddBuf(temp.score, buf_list);
				AddBuf(temp.new_step, buf_list);
				AddBuf(temp.new_step_sortid, buf_list);
				AddBuf(temp.exp_max, buf_list);
				AddBuf(temp.system_time, buf_list);
				AddBuf(temp.now_sp, buf_list);
				AddBuf(temp.league_id, buf_list);
				// special_task_list goes through whatever AddBuf overload matches its declared
				// type. If that is this object overload, its runtime type name must be one of the
				// labels here; otherwise the call throws after the first 24 fields of this record
				// have already been appended.
				AddBuf(temp.special_task_list, buf_list);
				AddBuf(temp.vip_lv, buf_list);
				AddBuf(temp.now_vip_exp, buf_list);
				AddBuf(temp.next_vip_exp, buf_list);
				AddBuf(temp.free_build_time, buf_list);
				AddBuf(temp.free_repair_time, buf_list);
				AddBuf(temp.league_name, buf_list);
				AddBuf(temp.league_icon, buf_list);
				AddBuf(temp.reg_time, buf_list);
				AddBuf(temp.is_open_interior, buf_list);
				AddBuf(temp.card_ref_time, buf_list);
				AddBuf(temp.card_time, buf_list);
				AddBuf(temp.card_game_ref_time, buf_list);
				AddBuf(temp.card_game_time, buf_list);
				AddBuf(temp.card_game_money, buf_list);
				AddBuf(temp.card_game_now_num, buf_list);
				AddBuf(temp.card_game_max_num, buf_list);
				// friend_id_list and back_id_list are written consecutively; recv_ref_friend_back
				// further down writes the same two names in the same order as a message of its
				// own.
				AddBuf(temp.friend_id_list, buf_list);
				AddBuf(temp.back_id_list, buf_list);
				AddBuf(temp.fun_list, buf_list);
				AddBuf(temp.is_frist_pay, buf_list);
				AddBuf(temp.fire_power, buf_list);
				// set_info is the last member. If it holds a proto_set_info and binds to this
				// overload, the user record's encoding ends with that nested object's flag byte
				// and its ten fields.
				AddBuf(temp.set_info, buf_list);
				break;
			}			
			case "proto_fun_info":
			{
				// This is the smallest kind of shape here: two fields. A non-null instance becomes
				// byte 1, then the encoding of fun_id, then the encoding of state, with nothing
				// between them. A null one becomes the single byte 0.
				proto_fun_info temp = (proto_fun_info)ob;
				AddBuf(temp.fun_id, buf_list);
				AddBuf(temp.state, buf_list);
				break;
			}			
			case "proto_ref_user_info":
			{
				// key and value are written in that order with no separator or tag, so a reader
				// tells them apart only by position.
				proto_ref_user_info temp = (proto_ref_user_info)ob;
				AddBuf(temp.key, buf_list);
				AddBuf(temp.value, buf_list);
				break;
			}			
			case "proto_up_mat_info":
			{
				// Wherever an instance of this type is nested, its flag and both fields, goods_id
				// then need_num, appear inline at the parent field's position. No length prefix
				// marks where the nested object ends.
				proto_up_mat_info temp = (proto_up_mat_info)ob;
				AddBuf(temp.goods_id, buf_list);
				AddBuf(temp.need_num, buf_list);
				break;
			}			
			case "proto_planet_price":
			{
				// reward_list is the last of three fields. Because no lengths are recorded, a
				// reader can find the end of this object only by decoding reward_list completely.
				proto_planet_price temp = (proto_planet_price)ob;
				AddBuf(temp.planet_id, buf_list);
				AddBuf(temp.game_money, buf_list);
				AddBuf(temp.reward_list, buf_list);
				break;
			}			
			case "proto_goods_info":
			{
				// proto_goods_info writes 35 fields. id comes near the end, after
				// planet_price_list, and rank_min and rank_max close the record well after rank.
				// Positions are fixed by these lines, not by name.
				proto_goods_info temp = (proto_goods_info)ob;
				AddBuf(temp.user_bag_id, buf_list);
				AddBuf(temp.goods_id, buf_list);
				AddBuf(temp.goods_sort_id, buf_list);
				AddBuf(temp.num, buf_list);
				AddBuf(temp.sell_price, buf_list);
				AddBuf(temp.equip_type_id, buf_list);
				AddBuf(temp.rank, buf_list);
				AddBuf(temp.skill_id, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.tip, buf_list);
				AddBuf(temp.sort_id, buf_list);
				AddBuf(temp.is_use, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.exp, buf_list);
				AddBuf(temp.loss_time, buf_list);
				AddBuf(temp.log_type, buf_list);
				AddBuf(temp.perceive, buf_list);
				AddBuf(temp.captain, buf_list);
				AddBuf(temp.control, buf_list);
				AddBuf(temp.rig_type_id, buf_list);
				AddBuf(temp.passive_skill_list, buf_list);
				AddBuf(temp.big_pic, buf_list);
				AddBuf(temp.rig_lv, buf_list);
				AddBuf(temp.rig_rank, buf_list);
				AddBuf(temp.position, buf_list);
				// up_mat_info sits between position and up_game_money. If it holds a
				// proto_up_mat_info and binds to this overload, its flag byte and two fields are
				// written inline here before up_game_money follows.
				AddBuf(temp.up_mat_info, buf_list);
				AddBuf(temp.up_game_money, buf_list);
				AddBuf(temp.last_time, buf_list);
				AddBuf(temp.need_game_money, buf_list);
				AddBuf(temp.ref_time, buf_list);
				AddBuf(temp.need_lv, buf_list);
				AddBuf(temp.planet_price_list, buf_list);
				AddBuf(temp.id, buf_list);
				AddBuf(temp.rank_min, buf_list);
				AddBuf(temp.rank_max, buf_list);
				break;
			}			
			case "proto_eff_info":
			{
				// Three fields in the order eff_num, eff_name, eff_pic. A null instance reached
				// through this overload collapses to one byte, while a present one is at least the
				// flag plus these three encodings.
				proto_eff_info temp = (proto_eff_info)ob;
				AddBuf(temp.eff_num, buf_list);
				AddBuf(temp.eff_name, buf_list);
				AddBuf(temp.eff_pic, buf_list);
				break;
			}			
			case "proto_shop_info":
			{
				// proto_shop_info writes 17 fields, beginning with goods_info. If goods_info binds
				// to this object overload and is null, it costs one byte and num follows
				// immediately after it.
				proto_shop_info temp = (proto_shop_info)ob;
				AddBuf(temp.goods_info, buf_list);
				AddBuf(temp.num, buf_list);
				AddBuf(temp.id, buf_list);
				AddBuf(temp.isbuy, buf_list);
				AddBuf(temp.position, buf_list);
				AddBuf(temp.price_goods_sort, buf_list);
				AddBuf(temp.price, buf_list);
				AddBuf(temp.rebate, buf_list);
				AddBuf(temp.discount, buf_list);
				AddBuf(temp.rank, buf_list);
				AddBuf(temp.timer_num, buf_list);
				AddBuf(temp.need_rmb, buf_list);
				AddBuf(temp.pay_game_id, buf_list);
				AddBuf(temp.get_money, buf_list);
				AddBuf(temp.ext_money, buf_list);
				AddBuf(temp.is_first, buf_list);
				AddBuf(temp.day_num, buf_list);
				break;
			}			
			case "proto_pay_info":
			{
				// proto_pay_info reuses nine field names of proto_shop_info: goods_info, isbuy,
				// position, need_rmb, pay_game_id, get_money, ext_money, is_first and day_num.
				// They appear in the same relative order, but the shop-only fields between them
				// are left out and loss_day_num and is_receive are appended. The two layouts are
				// therefore not interchangeable.
				proto_pay_info temp = (proto_pay_info)ob;
				AddBuf(temp.goods_info, buf_list);
				AddBuf(temp.isbuy, buf_list);
				AddBuf(temp.position, buf_list);
				AddBuf(temp.need_rmb, buf_list);
				AddBuf(temp.pay_game_id, buf_list);
				AddBuf(temp.get_money, buf_list);
				AddBuf(temp.ext_money, buf_list);
				AddBuf(temp.is_first, buf_list);
				AddBuf(temp.day_num, buf_list);
				AddBuf(temp.loss_day_num, buf_list);
				AddBuf(temp.is_receive, buf_list);
				break;
			}			
			case "proto_activity_day_info":
			{
				// Three fields. day_num and is_receive also occur in proto_pay_info, but here they
				// follow goods_info directly, so their byte offsets differ between the two types.
				proto_activity_day_info temp = (proto_activity_day_info)ob;
				AddBuf(temp.goods_info, buf_list);
				AddBuf(temp.day_num, buf_list);
				AddBuf(temp.is_receive, buf_list);
				break;
			}			
			case "proto_button_info":
			{
				// Three fields, main_id, id and num, written back to back.
				proto_button_info temp = (proto_button_info)ob;
				AddBuf(temp.main_id, buf_list);
				AddBuf(temp.id, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "proto_active_remind_type_info":
			{
				// proto_active_remind_type_info writes ten fields. begin_time and end_time follow
				// type directly, and limit_lv is last.
				proto_active_remind_type_info temp = (proto_active_remind_type_info)ob;
				AddBuf(temp.type, buf_list);
				AddBuf(temp.begin_time, buf_list);
				AddBuf(temp.end_time, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.fun_id, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.limit_lv, buf_list);
				break;
			}			
			case "proto_task_info":
			{
				// proto_task_info writes 13 fields. It opens with tool_id and the progress pair
				// now_num and need_num, ahead of the identifiers task_id, task_sort_id and
				// task_type_id.
				proto_task_info temp = (proto_task_info)ob;
				AddBuf(temp.tool_id, buf_list);
				AddBuf(temp.now_num, buf_list);
				AddBuf(temp.need_num, buf_list);
				AddBuf(temp.is_finish, buf_list);
				AddBuf(temp.is_accept, buf_list);
				AddBuf(temp.task_id, buf_list);
				AddBuf(temp.task_sort_id, buf_list);
				AddBuf(temp.task_type_id, buf_list);
				AddBuf(temp.rank, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.is_receive, buf_list);
				AddBuf(temp.active_num, buf_list);
				AddBuf(temp.last_time, buf_list);
				break;
			}			
			case "proto_chat_battle_info":
			{
				// Three fields. Each level of nesting adds one flag byte: a parent field holding
				// an instance of this type costs 1 byte for the flag plus the three field
				// encodings.
				proto_chat_battle_info temp = (proto_chat_battle_info)ob;
				AddBuf(temp.guild_name, buf_list);
				AddBuf(temp.guild_icon, buf_list);
				AddBuf(temp.user_name, buf_list);
				break;
			}			
			case "proto_chat_info":
			{
				// proto_chat_info writes 21 fields. my_battle_info and he_battle_info are the
				// final two, so any nested content they carry is appended after every other field
				// of the message.
				proto_chat_info temp = (proto_chat_info)ob;
				AddBuf(temp.chat_type, buf_list);
				AddBuf(temp.time, buf_list);
				AddBuf(temp.language_title, buf_list);
				AddBuf(temp.language_content, buf_list);
				AddBuf(temp.content, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.chat_sort, buf_list);
				AddBuf(temp.mission_id, buf_list);
				AddBuf(temp.target_name, buf_list);
				AddBuf(temp.camps, buf_list);
				AddBuf(temp.parameter_list, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.guild_name, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.vip_lv, buf_list);
				AddBuf(temp.notice_id, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.my_battle_info, buf_list);
				AddBuf(temp.he_battle_info, buf_list);
				break;
			}			
			case "proto_planet_info":
			{
				// proto_planet_info writes 19 fields. The trailing block keeps the guild values
				// user_guild_name, user_guild_id and user_guild_icon_id ahead of the user values
				// user_name, user_id and user_pic.
				proto_planet_info temp = (proto_planet_info)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.next_lv, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.time, buf_list);
				AddBuf(temp.need_par, buf_list);
				AddBuf(temp.need_game_money, buf_list);
				AddBuf(temp.eff_list, buf_list);
				AddBuf(temp.trading_pro, buf_list);
				AddBuf(temp.next_trading_pro, buf_list);
				AddBuf(temp.next_time, buf_list);
				AddBuf(temp.is_no_pass, buf_list);
				AddBuf(temp.user_guild_name, buf_list);
				AddBuf(temp.user_guild_id, buf_list);
				AddBuf(temp.user_guild_icon_id, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.user_pic, buf_list);
				break;
			}			
			case "proto_guild_member_info":
			{
				// Eight fields, from user_id through battle_num.
				proto_guild_member_info temp = (proto_guild_member_info)ob;
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.post, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.guild_honor, buf_list);
				AddBuf(temp.login_time, buf_list);
				AddBuf(temp.is_online, buf_list);
				AddBuf(temp.battle_num, buf_list);
				break;
			}			
			case "proto_user_guild_info":
			{
				// proto_user_guild_info writes 26 fields. guild_eff_list, member_list and log_list
				// sit in the middle, so everything from now_num onward can be located only after
				// those three have been fully decoded.
				proto_user_guild_info temp = (proto_user_guild_info)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.info, buf_list);
				AddBuf(temp.icon_id, buf_list);
				AddBuf(temp.limit_lv, buf_list);
				AddBuf(temp.condition, buf_list);
				AddBuf(temp.planet_num, buf_list);
				AddBuf(temp.star_num, buf_list);
				AddBuf(temp.now_league_money, buf_list);
				AddBuf(temp.max_league_money, buf_list);
				AddBuf(temp.need_active, buf_list);
				AddBuf(temp.now_active, buf_list);
				AddBuf(temp.guild_eff_list, buf_list);
				AddBuf(temp.member_list, buf_list);
				AddBuf(temp.log_list, buf_list);
				AddBuf(temp.now_num, buf_list);
				AddBuf(temp.max_num, buf_list);
				AddBuf(temp.now_post, buf_list);
				AddBuf(temp.rank, buf_list);
				AddBuf(temp.next_max_league_money, buf_list);
				AddBuf(temp.next_max_num, buf_list);
				AddBuf(temp.give_game_to_league_honor, buf_list);
				AddBuf(temp.donate_num, buf_list);
				AddBuf(temp.donate_num_max, buf_list);
				AddBuf(temp.is_doing, buf_list);
				break;
			}			
			case "proto_guild_app_info":
			{
				// Four fields, with name first and id third.
				proto_guild_app_info temp = (proto_guild_app_info)ob;
				AddBuf(temp.name, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.id, buf_list);
				AddBuf(temp.power, buf_list);
				break;
			}			
			case "proto_city_pic_info":
			{
				// Three fields: pic, id, state.
				proto_city_pic_info temp = (proto_city_pic_info)ob;
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.id, buf_list);
				AddBuf(temp.state, buf_list);
				break;
			}			
			case "proto_task_active_info":
			{
				// Three fields; the list goods_list comes last, after need_active and is_get.
				proto_task_active_info temp = (proto_task_active_info)ob;
				AddBuf(temp.need_active, buf_list);
				AddBuf(temp.is_get, buf_list);
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "proto_report_rig_info":
			{
				// proto_report_rig_info writes ten fields. The identity values rig_pic through
				// rig_name come first, and the values fire through atk_rate follow.
				proto_report_rig_info temp = (proto_report_rig_info)ob;
				AddBuf(temp.rig_pic, buf_list);
				AddBuf(temp.hit_num, buf_list);
				AddBuf(temp.power, buf_list);
				AddBuf(temp.rig_lv, buf_list);
				AddBuf(temp.rig_rank, buf_list);
				AddBuf(temp.rig_name, buf_list);
				AddBuf(temp.fire, buf_list);
				AddBuf(temp.atk_harm, buf_list);
				AddBuf(temp.def_harm, buf_list);
				AddBuf(temp.atk_rate, buf_list);
				break;
			}			
			case "proto_report_info":
			{
				// proto_report_info writes 37 fields and opens with hit_list, loss_list,
				// goods_list and harm_list before any scalar. Several values come in paired names,
				// such as kill_rig_num and tkill_rig_num, num and tnum, and name and tname. The
				// pairs are not always adjacent: tguild_icon_id falls between tname and
				// guild_name. Rely on the exact line order.
				proto_report_info temp = (proto_report_info)ob;
				AddBuf(temp.hit_list, buf_list);
				AddBuf(temp.loss_list, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.harm_list, buf_list);
				AddBuf(temp.metal, buf_list);
				AddBuf(temp.particle, buf_list);
				AddBuf(temp.game_money, buf_list);
				AddBuf(temp.honor, buf_list);
				AddBuf(temp.is_win, buf_list);
				AddBuf(temp.battle_type, buf_list);
				AddBuf(temp.drop_list, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.win_guild_id, buf_list);
				AddBuf(temp.time, buf_list);
				AddBuf(temp.guild_list, buf_list);
				AddBuf(temp.sort, buf_list);
				AddBuf(temp.kill_rig_num, buf_list);
				AddBuf(temp.tkill_rig_num, buf_list);
				AddBuf(temp.num, buf_list);
				AddBuf(temp.tnum, buf_list);
				AddBuf(temp.win_camps, buf_list);
				AddBuf(temp.guild_icon_id, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.tname, buf_list);
				AddBuf(temp.tguild_icon_id, buf_list);
				AddBuf(temp.guild_name, buf_list);
				AddBuf(temp.tguild_name, buf_list);
				AddBuf(temp.camps, buf_list);
				AddBuf(temp.tuser_name, buf_list);
				AddBuf(temp.tuser_id, buf_list);
				AddBuf(temp.map_sort, buf_list);
				AddBuf(temp.mapid, buf_list);
				AddBuf(temp.mapx, buf_list);
				AddBuf(temp.mapy, buf_list);
				AddBuf(temp.isvideo, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.tlv, buf_list);
				break;
			}			
			case "proto_guild_report_rig_info":
			{
				// Six fields. The counts rig_num, kill_rig_num and loss_rig_num come before name,
				// guild_icon_id and guild_id.
				proto_guild_report_rig_info temp = (proto_guild_report_rig_info)ob;
				AddBuf(temp.rig_num, buf_list);
				AddBuf(temp.kill_rig_num, buf_list);
				AddBuf(temp.loss_rig_num, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.guild_icon_id, buf_list);
				AddBuf(temp.guild_id, buf_list);
				break;
			}			
			case "proto_drop_info":
			{
				// Two fields: user_id, then item_list.
				proto_drop_info temp = (proto_drop_info)ob;
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.item_list, buf_list);
				break;
			}			
			case "proto_drop_goods_info":
			{
				// Three fields. proto_goods_info also has goods_id, goods_sort_id and num in this
				// order, but preceded by user_bag_id and followed by 32 more fields, so the two
				// types are not byte-compatible.
				proto_drop_goods_info temp = (proto_drop_goods_info)ob;
				AddBuf(temp.goods_id, buf_list);
				AddBuf(temp.goods_sort_id, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "proto_battle_fire_info":
			{
				// proto_battle_fire_info writes 22 fields: now_hp, max_hp, position, x, y and z
				// first, then the skill and firing values. The sound-related fields are not
				// contiguous, because hold_time sits between bomb_sound and hold_sound.
				proto_battle_fire_info temp = (proto_battle_fire_info)ob;
				AddBuf(temp.now_hp, buf_list);
				AddBuf(temp.max_hp, buf_list);
				AddBuf(temp.position, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.z, buf_list);
				AddBuf(temp.is_fire, buf_list);
				AddBuf(temp.skill_id, buf_list);
				AddBuf(temp.skill_pic, buf_list);
				AddBuf(temp.skill_num, buf_list);
				AddBuf(temp.cool_time, buf_list);
				AddBuf(temp.now_cool_time, buf_list);
				AddBuf(temp.effect_name, buf_list);
				AddBuf(temp.fire_num, buf_list);
				AddBuf(temp.fire_speed, buf_list);
				AddBuf(temp.fire_time, buf_list);
				AddBuf(temp.weapon_type, buf_list);
				AddBuf(temp.bomb_effect, buf_list);
				AddBuf(temp.sound_effect, buf_list);
				AddBuf(temp.bomb_sound, buf_list);
				AddBuf(temp.hold_time, buf_list);
				AddBuf(temp.hold_sound, buf_list);
				break;
			}			
			case "proto_battle_army_info":
			{
				// proto_battle_army_info writes 33 fields. fire_list is the seventh, placed before
				// rig_id, so every later field depends on fire_list being decoded completely
				// first.
				proto_battle_army_info temp = (proto_battle_army_info)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.is_hero, buf_list);
				AddBuf(temp.camps, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.z, buf_list);
				AddBuf(temp.fire_list, buf_list);
				AddBuf(temp.rig_id, buf_list);
				AddBuf(temp.rig_pic, buf_list);
				AddBuf(temp.rig_lv, buf_list);
				AddBuf(temp.rig_rank, buf_list);
				AddBuf(temp.now_hp, buf_list);
				AddBuf(temp.max_hp, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.speed, buf_list);
				AddBuf(temp.rotation_speed, buf_list);
				AddBuf(temp.atk_range, buf_list);
				AddBuf(temp.rig_type_id, buf_list);
				AddBuf(temp.main_id, buf_list);
				AddBuf(temp.call_team_id, buf_list);
				AddBuf(temp.partner_pic, buf_list);
				AddBuf(temp.partner_name, buf_list);
				AddBuf(temp.atk_round, buf_list);
				AddBuf(temp.rig_name, buf_list);
				AddBuf(temp.is_mian_rig, buf_list);
				AddBuf(temp.hero_rank, buf_list);
				AddBuf(temp.army_id, buf_list);
				AddBuf(temp.last_delete_time, buf_list);
				AddBuf(temp.fly_px, buf_list);
				AddBuf(temp.fly_py, buf_list);
				AddBuf(temp.is_copy, buf_list);
				AddBuf(temp.is_reinforcements, buf_list);
				AddBuf(temp.is_auto, buf_list);
				break;
			}			
			case "proto_battle_rule_info":
			{
				// Two fields: rule_id then tool.
				proto_battle_rule_info temp = (proto_battle_rule_info)ob;
				AddBuf(temp.rule_id, buf_list);
				AddBuf(temp.tool, buf_list);
				break;
			}			
			case "proto_battle_camps_info":
			{
				// Two fields: camps then user_list.
				proto_battle_camps_info temp = (proto_battle_camps_info)ob;
				AddBuf(temp.camps, buf_list);
				AddBuf(temp.user_list, buf_list);
				break;
			}			
			case "proto_battle_info":
			{
				// proto_battle_info writes 13 fields. army_list comes second, right after
				// battle_id, while rule_list and camps_list close the record, so the nested
				// collections bracket the scalar map and round values.
				proto_battle_info temp = (proto_battle_info)ob;
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.army_list, buf_list);
				AddBuf(temp.battle_type, buf_list);
				AddBuf(temp.width, buf_list);
				AddBuf(temp.height, buf_list);
				AddBuf(temp.map_pic, buf_list);
				AddBuf(temp.end_time, buf_list);
				AddBuf(temp.begin_time, buf_list);
				AddBuf(temp.now_round, buf_list);
				AddBuf(temp.max_round, buf_list);
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.rule_list, buf_list);
				AddBuf(temp.camps_list, buf_list);
				break;
			}			
			case "proto_battle_action_info":
			{
				// proto_battle_action_info writes 21 fields. target_list is last, after the scalar
				// time and scope.
				proto_battle_action_info temp = (proto_battle_action_info)ob;
				AddBuf(temp.action_type, buf_list);
				AddBuf(temp.target_position, buf_list);
				AddBuf(temp.target_id, buf_list);
				AddBuf(temp.skill_target_id, buf_list);
				AddBuf(temp.hit_hp, buf_list);
				AddBuf(temp.is_kill, buf_list);
				AddBuf(temp.is_need_miss, buf_list);
				AddBuf(temp.is_be_hit, buf_list);
				AddBuf(temp.send_id, buf_list);
				AddBuf(temp.weapon_type, buf_list);
				AddBuf(temp.hit_num, buf_list);
				AddBuf(temp.skill_id, buf_list);
				AddBuf(temp.is_team, buf_list);
				AddBuf(temp.move_x, buf_list);
				AddBuf(temp.move_y, buf_list);
				AddBuf(temp.move_status, buf_list);
				AddBuf(temp.send_position, buf_list);
				AddBuf(temp.atk_round, buf_list);
				AddBuf(temp.time, buf_list);
				AddBuf(temp.scope, buf_list);
				AddBuf(temp.target_list, buf_list);
				break;
			}			
			case "proto_battle_goods_info":
			{
				// Two fields, x then y, and nothing else, so a present instance is the flag byte
				// plus two encodings.
				proto_battle_goods_info temp = (proto_battle_goods_info)ob;
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				break;
			}			
			case "proto_battle_formation_info":
			{
				// Two fields, id then formation_id.
				proto_battle_formation_info temp = (proto_battle_formation_info)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.formation_id, buf_list);
				break;
			}			
			case "proto_build_info":
			{
				// proto_build_info writes 27 fields. The effect values run eff_num1, eff_num2,
				// eff_next_num1, eff_next_num2, eff_num_max1, eff_num_max2. store_num and limit_lv
				// then come between them and eff_id1 and eff_id2.
				proto_build_info temp = (proto_build_info)ob;
				AddBuf(temp.rig_id, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.build_id, buf_list);
				AddBuf(temp.build_sort_id, buf_list);
				AddBuf(temp.id, buf_list);
				AddBuf(temp.now_res_num, buf_list);
				AddBuf(temp.eff_num1, buf_list);
				AddBuf(temp.eff_num2, buf_list);
				AddBuf(temp.eff_next_num1, buf_list);
				AddBuf(temp.eff_next_num2, buf_list);
				AddBuf(temp.eff_num_max1, buf_list);
				AddBuf(temp.eff_num_max2, buf_list);
				AddBuf(temp.store_num, buf_list);
				AddBuf(temp.limit_lv, buf_list);
				AddBuf(temp.eff_id1, buf_list);
				AddBuf(temp.eff_id2, buf_list);
				AddBuf(temp.need_game_money, buf_list);
				AddBuf(temp.need_met, buf_list);
				AddBuf(temp.need_par, buf_list);
				AddBuf(temp.next_need_time, buf_list);
				AddBuf(temp.inherit_need_money, buf_list);
				AddBuf(temp.equip_id_list, buf_list);
				AddBuf(temp.is_up, buf_list);
				AddBuf(temp.need_time, buf_list);
				AddBuf(temp.mission_id, buf_list);
				AddBuf(temp.ref_time, buf_list);
				// front_list is the last field. If it binds here and holds nested
				// proto_build_front_info values, each adds its own flag byte and two fields.
				AddBuf(temp.front_list, buf_list);
				break;
			}			
			case "proto_build_front_info":
			{
				// Two fields; build_sort_id comes before need_lv.
				proto_build_front_info temp = (proto_build_front_info)ob;
				AddBuf(temp.build_sort_id, buf_list);
				AddBuf(temp.need_lv, buf_list);
				break;
			}			
			case "proto_user_atk_info":
			{
				// Five fields; index_fort_id is last.
				proto_user_atk_info temp = (proto_user_atk_info)ob;
				AddBuf(temp.name, buf_list);
				AddBuf(temp.time, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.num, buf_list);
				AddBuf(temp.index_fort_id, buf_list);
				break;
			}			
			case "proto_user_atk_rig_info":
			{
				// Four fields, with rig_list last after name, lv and user_id.
				proto_user_atk_rig_info temp = (proto_user_atk_rig_info)ob;
				AddBuf(temp.name, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.rig_list, buf_list);
				break;
			}			
			case "proto_guild_atk_info":
			{
				// Five fields; user_list closes the record after server_id.
				proto_guild_atk_info temp = (proto_guild_atk_info)ob;
				AddBuf(temp.name, buf_list);
				AddBuf(temp.guild_icon_id, buf_list);
				AddBuf(temp.guild_id, buf_list);
				AddBuf(temp.server_id, buf_list);
				AddBuf(temp.user_list, buf_list);
				break;
			}			
			case "proto_rig_special_info":
			{
				// Three fields: special_name, special_num, special_num_next.
				proto_rig_special_info temp = (proto_rig_special_info)ob;
				AddBuf(temp.special_name, buf_list);
				AddBuf(temp.special_num, buf_list);
				AddBuf(temp.special_num_next, buf_list);
				break;
			}			
			case "proto_rig_info":
			{
				// proto_rig_info writes 48 fields. The base values start fire, hit, range, max_hp,
				// speed. The later values run army_num_next, fire_next, speed_next, range_next,
				// dodge_next, max_hp_next, hit_next. The suffixed names do not mirror the base
				// order, so match positions line by line.
				proto_rig_info temp = (proto_rig_info)ob;
				AddBuf(temp.have_num, buf_list);
				AddBuf(temp.rig_id, buf_list);
				AddBuf(temp.rig_sort_id, buf_list);
				AddBuf(temp.rig_lv, buf_list);
				AddBuf(temp.rig_type_id, buf_list);
				AddBuf(temp.make_game_money, buf_list);
				AddBuf(temp.make_metal, buf_list);
				AddBuf(temp.make_particle, buf_list);
				AddBuf(temp.build_lv, buf_list);
				AddBuf(temp.fire, buf_list);
				AddBuf(temp.hit, buf_list);
				AddBuf(temp.range, buf_list);
				AddBuf(temp.max_hp, buf_list);
				AddBuf(temp.speed, buf_list);
				AddBuf(temp.map_speed, buf_list);
				AddBuf(temp.dodge, buf_list);
				AddBuf(temp.army_num, buf_list);
				AddBuf(temp.army_hp, buf_list);
				AddBuf(temp.army_atk, buf_list);
				AddBuf(temp.army_name, buf_list);
				AddBuf(temp.power, buf_list);
				AddBuf(temp.equip_sum_lv, buf_list);
				AddBuf(temp.passive_skill_list, buf_list);
				AddBuf(temp.special_list, buf_list);
				AddBuf(temp.mat_list, buf_list);
				AddBuf(temp.equip_list, buf_list);
				AddBuf(temp.dec_goods_list, buf_list);
				AddBuf(temp.rig_rank, buf_list);
				AddBuf(temp.max_army_hp, buf_list);
				AddBuf(temp.now_hp, buf_list);
				AddBuf(temp.is_kill, buf_list);
				AddBuf(temp.user_rig_id, buf_list);
				AddBuf(temp.rig_need_time, buf_list);
				AddBuf(temp.trim_num, buf_list);
				AddBuf(temp.need_num, buf_list);
				AddBuf(temp.rig_time, buf_list);
				AddBuf(temp.is_repair, buf_list);
				AddBuf(temp.need_metal, buf_list);
				AddBuf(temp.equip_list_next, buf_list);
				AddBuf(temp.army_num_next, buf_list);
				AddBuf(temp.fire_next, buf_list);
				AddBuf(temp.speed_next, buf_list);
				AddBuf(temp.range_next, buf_list);
				AddBuf(temp.dodge_next, buf_list);
				AddBuf(temp.max_hp_next, buf_list);
				AddBuf(temp.hit_next, buf_list);
				AddBuf(temp.up_game_money, buf_list);
				// hero_info is the final field. If it holds a proto_hero_info, that case writes
				// user_rig_info in turn, so rig and hero records can nest inside each other. Such
				// a chain has to end in null, or the recursion never stops.
				AddBuf(temp.hero_info, buf_list);
				break;
			}			
			case "proto_rig_num_info":
			{
				// Five fields; num comes before rig_name, rig_pic, rig_lv and rig_rank.
				proto_rig_num_info temp = (proto_rig_num_info)ob;
				AddBuf(temp.num, buf_list);
				AddBuf(temp.rig_name, buf_list);
				AddBuf(temp.rig_pic, buf_list);
				AddBuf(temp.rig_lv, buf_list);
				AddBuf(temp.rig_rank, buf_list);
				break;
			}			
			case "proto_hero_info":
			{
				// proto_hero_info writes 32 fields. hero_catain, hero_control and hero_perceive
				// are followed by their _add values in the same order. The _eff values switch to
				// perceive_eff, captain_eff, control_eff, so these groups cannot be assumed to
				// line up.
				proto_hero_info temp = (proto_hero_info)ob;
				AddBuf(temp.hero_id, buf_list);
				AddBuf(temp.hero_pic, buf_list);
				AddBuf(temp.hero_lv, buf_list);
				AddBuf(temp.user_hero_id, buf_list);
				AddBuf(temp.hero_rank, buf_list);
				AddBuf(temp.hero_name, buf_list);
				AddBuf(temp.state, buf_list);
				AddBuf(temp.team_state, buf_list);
				AddBuf(temp.user_rig_id, buf_list);
				AddBuf(temp.user_rig_info, buf_list);
				AddBuf(temp.rig_type_id, buf_list);
				AddBuf(temp.formation_id, buf_list);
				AddBuf(temp.formation_lv, buf_list);
				AddBuf(temp.hero_catain, buf_list);
				AddBuf(temp.hero_control, buf_list);
				AddBuf(temp.hero_perceive, buf_list);
				AddBuf(temp.hero_catain_add, buf_list);
				AddBuf(temp.hero_control_add, buf_list);
				AddBuf(temp.hero_perceive_add, buf_list);
				AddBuf(temp.perceive_eff, buf_list);
				AddBuf(temp.captain_eff, buf_list);
				AddBuf(temp.control_eff, buf_list);
				AddBuf(temp.max_exp, buf_list);
				AddBuf(temp.now_exp, buf_list);
				AddBuf(temp.game_money, buf_list);
				AddBuf(temp.posi, buf_list);
				AddBuf(temp.good_num, buf_list);
				AddBuf(temp.need_good_num, buf_list);
				AddBuf(temp.rig_type_num, buf_list);
				AddBuf(temp.is_have, buf_list);
				AddBuf(temp.baptize_list, buf_list);
				AddBuf(temp.passive_skill_list, buf_list);
				break;
			}			
			case "proto_make_rig_info":
			{
				// Two fields: min_rig then max_rig.
				proto_make_rig_info temp = (proto_make_rig_info)ob;
				AddBuf(temp.min_rig, buf_list);
				AddBuf(temp.max_rig, buf_list);
				break;
			}			
			case "proto_team_atk":
			{
				// proto_team_atk writes nine fields. one2, one3 and one4 come between hero_id_list
				// and item_id, and to_map_area_id_list closes the record.
				proto_team_atk temp = (proto_team_atk)ob;
				AddBuf(temp.hero_id_list, buf_list);
				AddBuf(temp.one2, buf_list);
				AddBuf(temp.one3, buf_list);
				AddBuf(temp.one4, buf_list);
				AddBuf(temp.item_id, buf_list);
				AddBuf(temp.formation_id, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				AddBuf(temp.team_id, buf_list);
				AddBuf(temp.to_map_area_id_list, buf_list);
				break;
			}			
			case "proto_formation_posi_info":
			{
				// Four fields: eff_list first, then position and the x and y values.
				proto_formation_posi_info temp = (proto_formation_posi_info)ob;
				AddBuf(temp.eff_list, buf_list);
				AddBuf(temp.position, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				break;
			}			
			case "proto_formation_info":
			{
				// proto_formation_info writes ten fields. now_formation_info and
				// next_formation_info are written back to back before is_up, each expanding fully
				// before the next starts.
				proto_formation_info temp = (proto_formation_info)ob;
				AddBuf(temp.limit_lv, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.need_goods_list, buf_list);
				AddBuf(temp.info, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.formation_id, buf_list);
				AddBuf(temp.now_formation_info, buf_list);
				AddBuf(temp.next_formation_info, buf_list);
				AddBuf(temp.is_up, buf_list);
				break;
			}			
			case "proto_baptize_info":
			{
				// Six fields, ending with islock.
				proto_baptize_info temp = (proto_baptize_info)ob;
				AddBuf(temp.type, buf_list);
				AddBuf(temp.skill_id, buf_list);
				AddBuf(temp.num, buf_list);
				AddBuf(temp.max_num, buf_list);
				AddBuf(temp.posi, buf_list);
				AddBuf(temp.islock, buf_list);
				break;
			}			
			case "proto_type_baptize_info":
			{
				// Five fields; baptize_list leads, ahead of type.
				proto_type_baptize_info temp = (proto_type_baptize_info)ob;
				AddBuf(temp.baptize_list, buf_list);
				AddBuf(temp.type, buf_list);
				AddBuf(temp.need_item_num, buf_list);
				AddBuf(temp.need_goods_list, buf_list);
				AddBuf(temp.branch_num, buf_list);
				break;
			}			
			case "proto_science_info":
			{
				// proto_science_info writes 17 fields. The two effect lists, eff_list and
				// eff_list_next, are fields six and seven, ahead of the cost and requirement
				// values.
				proto_science_info temp = (proto_science_info)ob;
				AddBuf(temp.name, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.science_id, buf_list);
				AddBuf(temp.position, buf_list);
				AddBuf(temp.sort_id, buf_list);
				AddBuf(temp.eff_list, buf_list);
				AddBuf(temp.eff_list_next, buf_list);
				AddBuf(temp.use_ys_sp, buf_list);
				AddBuf(temp.need_sp, buf_list);
				AddBuf(temp.need_par, buf_list);
				AddBuf(temp.need_ys_sp, buf_list);
				AddBuf(temp.limit_build_id, buf_list);
				AddBuf(temp.limit_build_lv, buf_list);
				AddBuf(temp.front_id, buf_list);
				AddBuf(temp.front_lv, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.maxlv, buf_list);
				break;
			}			
			case "proto_mission_info":
			{
				// proto_mission_info writes 17 fields, with target_name first. tx, ty and
				// tmap_area_id mirror x, y and map_area_id, but need_time, start_time and state
				// separate the two groups.
				proto_mission_info temp = (proto_mission_info)ob;
				AddBuf(temp.target_name, buf_list);
				AddBuf(temp.id, buf_list);
				AddBuf(temp.sort_id, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.is_friend, buf_list);
				AddBuf(temp.mission_type, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				AddBuf(temp.need_time, buf_list);
				AddBuf(temp.start_time, buf_list);
				AddBuf(temp.state, buf_list);
				AddBuf(temp.tx, buf_list);
				AddBuf(temp.ty, buf_list);
				AddBuf(temp.tmap_area_id, buf_list);
				AddBuf(temp.rig_list, buf_list);
				break;
			}			
			case "proto_explore_area_info":
			{
				// Four fields: area_id, is_receive, explore_info_list, goods_list.
				proto_explore_area_info temp = (proto_explore_area_info)ob;
				AddBuf(temp.area_id, buf_list);
				AddBuf(temp.is_receive, buf_list);
				AddBuf(temp.explore_info_list, buf_list);
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "proto_explore_planet_info":
			{
				// Nine fields. The counters now_num and max_num lead, and planet_id is fourth.
				proto_explore_planet_info temp = (proto_explore_planet_info)ob;
				AddBuf(temp.now_num, buf_list);
				AddBuf(temp.max_num, buf_list);
				AddBuf(temp.is_receive, buf_list);
				AddBuf(temp.planet_id, buf_list);
				AddBuf(temp.power, buf_list);
				AddBuf(temp.power_max, buf_list);
				AddBuf(temp.time, buf_list);
				AddBuf(temp.mission_type, buf_list);
				AddBuf(temp.last_time, buf_list);
				break;
			}			
			case "proto_index_map_info":
			{
				// proto_index_map_info writes 34 fields. goods_list and guild_list fall in the
				// latter half, separated by last_time, and user_id_list is the final field after
				// battle_id.
				proto_index_map_info temp = (proto_index_map_info)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.sort_id, buf_list);
				AddBuf(temp.begin_time, buf_list);
				AddBuf(temp.end_time, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.tx, buf_list);
				AddBuf(temp.ty, buf_list);
				AddBuf(temp.tid, buf_list);
				AddBuf(temp.tsort_id, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.user_guild_id, buf_list);
				AddBuf(temp.state, buf_list);
				AddBuf(temp.now_time, buf_list);
				AddBuf(temp.info, buf_list);
				AddBuf(temp.rule_pic, buf_list);
				AddBuf(temp.list_front_id, buf_list);
				AddBuf(temp.goods_time, buf_list);
				AddBuf(temp.goods_last_time, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.last_time, buf_list);
				AddBuf(temp.guild_list, buf_list);
				AddBuf(temp.server_name, buf_list);
				AddBuf(temp.server_id, buf_list);
				AddBuf(temp.guild_icon_id, buf_list);
				AddBuf(temp.guild_name, buf_list);
				AddBuf(temp.guild_id, buf_list);
				AddBuf(temp.rig_num, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.user_id_list, buf_list);
				break;
			}			
			case "proto_map_info":
			{
				// proto_map_info writes 46 fields. The def_ group (user_name, guild_name,
				// guild_icon_id, guild_id) and the atk_ group use the same internal order.
				// battle_user_id_list, user_id and shield_time separate the two groups.
				proto_map_info temp = (proto_map_info)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.res_id, buf_list);
				AddBuf(temp.sort_id, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.bg_pic, buf_list);
				AddBuf(temp.is_no_pass, buf_list);
				AddBuf(temp.guild_icon_id, buf_list);
				AddBuf(temp.guild_name, buf_list);
				AddBuf(temp.user_guild_id, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.user_pic, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.last_time, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.user_icon, buf_list);
				AddBuf(temp.now_num, buf_list);
				AddBuf(temp.state, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.def_user_name, buf_list);
				AddBuf(temp.def_guild_name, buf_list);
				AddBuf(temp.def_guild_icon_id, buf_list);
				AddBuf(temp.def_guild_id, buf_list);
				AddBuf(temp.battle_user_id_list, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.shield_time, buf_list);
				AddBuf(temp.atk_user_name, buf_list);
				AddBuf(temp.atk_guild_name, buf_list);
				AddBuf(temp.atk_guild_icon_id, buf_list);
				AddBuf(temp.atk_guild_id, buf_list);
				AddBuf(temp.tx, buf_list);
				AddBuf(temp.ty, buf_list);
				AddBuf(temp.begin_time, buf_list);
				AddBuf(temp.end_time, buf_list);
				AddBuf(temp.mission_id, buf_list);
				AddBuf(temp.now_time, buf_list);
				AddBuf(temp.tid, buf_list);
				AddBuf(temp.tsort_id, buf_list);
				AddBuf(temp.atk_area, buf_list);
				AddBuf(temp.max_num, buf_list);
				// star_gate_list and rig_id_list come just before the closing formation_id.
				AddBuf(temp.star_gate_list, buf_list);
				AddBuf(temp.rig_id_list, buf_list);
				AddBuf(temp.formation_id, buf_list);
				break;
			}			
			case "proto_active_map_info":
			{
				// Six fields: id, sort_id, res_id, map_area_id, x, y. sort_id comes before res_id
				// here, while proto_map_info writes res_id before sort_id.
				proto_active_map_info temp = (proto_active_map_info)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.sort_id, buf_list);
				AddBuf(temp.res_id, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				break;
			}			
			case "proto_area_info":
			{
				// Five fields; star_info is last.
				proto_area_info temp = (proto_area_info)ob;
				AddBuf(temp.area_id, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.pro, buf_list);
				AddBuf(temp.guild_icon_id, buf_list);
				AddBuf(temp.star_info, buf_list);
				break;
			}			
			case "proto_fb_hard_info":
			{
				// Nine fields, beginning with hard and is_open and ending with the counters
				// now_num and max_num.
				proto_fb_hard_info temp = (proto_fb_hard_info)ob;
				AddBuf(temp.hard, buf_list);
				AddBuf(temp.is_open, buf_list);
				AddBuf(temp.power, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.last_time, buf_list);
				AddBuf(temp.mission_id, buf_list);
				AddBuf(temp.user_list, buf_list);
				AddBuf(temp.now_num, buf_list);
				AddBuf(temp.max_num, buf_list);
				break;
			}			
			case "proto_fb_info":
			{
				// Five fields. hard_list is the second field, so is_open, now_num and battle_id
				// can be read only after it has been decoded.
				proto_fb_info temp = (proto_fb_info)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.hard_list, buf_list);
				AddBuf(temp.is_open, buf_list);
				AddBuf(temp.now_num, buf_list);
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "proto_mail_info":
			{
				// Seven fields; parameter_list comes before goods_list at the end.
				proto_mail_info temp = (proto_mail_info)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.mail_id, buf_list);
				AddBuf(temp.title, buf_list);
				AddBuf(temp.time, buf_list);
				AddBuf(temp.info, buf_list);
				AddBuf(temp.parameter_list, buf_list);
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "proto_vip_info":
			{
				// Six fields. id_list and num_list lead as two separate members, written one after
				// the other rather than interleaved.
				proto_vip_info temp = (proto_vip_info)ob;
				AddBuf(temp.id_list, buf_list);
				AddBuf(temp.num_list, buf_list);
				AddBuf(temp.vip_lv, buf_list);
				AddBuf(temp.is_receive, buf_list);
				AddBuf(temp.need_vip_exp, buf_list);
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "proto_mine_atk_info":
			{
				// Two fields: user_id then mission_id.
				proto_mine_atk_info temp = (proto_mine_atk_info)ob;
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.mission_id, buf_list);
				break;
			}			
			case "proto_mine_info":
			{
				// proto_mine_info writes 14 fields. mine_info appears as a member in the middle,
				// and atk_user_list ends the record.
				proto_mine_info temp = (proto_mine_info)ob;
				AddBuf(temp.user_lv, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.user_pic, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.mission_id, buf_list);
				AddBuf(temp.pick_speed, buf_list);
				AddBuf(temp.max_pick_num, buf_list);
				AddBuf(temp.begin_time, buf_list);
				AddBuf(temp.guild_name, buf_list);
				AddBuf(temp.is_mine, buf_list);
				AddBuf(temp.mine_info, buf_list);
				AddBuf(temp.is_battle, buf_list);
				AddBuf(temp.position, buf_list);
				AddBuf(temp.atk_user_list, buf_list);
				break;
			}			
			case "proto_expedition_info":
			{
				// Eight fields; rig_list and goods_list come before the closing pic.
				proto_expedition_info temp = (proto_expedition_info)ob;
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.position, buf_list);
				AddBuf(temp.is_pass, buf_list);
				AddBuf(temp.is_receive, buf_list);
				AddBuf(temp.rig_list, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.pic, buf_list);
				break;
			}			
			case "proto_arean_info":
			{
				// Eight fields; hero_list is last.
				proto_arean_info temp = (proto_arean_info)ob;
				AddBuf(temp.rank, buf_list);
				AddBuf(temp.win_num, buf_list);
				AddBuf(temp.loss_num, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.hero_list, buf_list);
				break;
			}			
			case "proto_arean_log_info":
			{
				// proto_arean_log_info writes 15 fields: battle_id, then six t-prefixed values,
				// then time, then six unprefixed ones, and finally is_video. The unprefixed block
				// name, pic, lv, rank, loss_rank, is_win follows the same order as tname through
				// tis_win.
				proto_arean_log_info temp = (proto_arean_log_info)ob;
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.tname, buf_list);
				AddBuf(temp.tpic, buf_list);
				AddBuf(temp.tlv, buf_list);
				AddBuf(temp.trank, buf_list);
				AddBuf(temp.tloss_rank, buf_list);
				AddBuf(temp.tis_win, buf_list);
				AddBuf(temp.time, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.rank, buf_list);
				AddBuf(temp.loss_rank, buf_list);
				AddBuf(temp.is_win, buf_list);
				AddBuf(temp.is_video, buf_list);
				break;
			}			
			case "proto_chapter_info":
			{
				// proto_chapter_info writes 11 fields; win_info and loss_info close it.
				proto_chapter_info temp = (proto_chapter_info)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.limit_lv, buf_list);
				AddBuf(temp.info, buf_list);
				AddBuf(temp.hero_list, buf_list);
				AddBuf(temp.position, buf_list);
				AddBuf(temp.star_num, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.is_open, buf_list);
				AddBuf(temp.win_info, buf_list);
				AddBuf(temp.loss_info, buf_list);
				break;
			}			
			case "proto_unlock_fun_info":
			{
				// Five fields, from need_unLock_lv to name.
				proto_unlock_fun_info temp = (proto_unlock_fun_info)ob;
				AddBuf(temp.need_unLock_lv, buf_list);
				AddBuf(temp.new_step, buf_list);
				AddBuf(temp.new_step_sort_id, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.name, buf_list);
				break;
			}			
			case "proto_activity_type_info":
			{
				// Eight fields; name comes before id.
				proto_activity_type_info temp = (proto_activity_type_info)ob;
				AddBuf(temp.name, buf_list);
				AddBuf(temp.id, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.info, buf_list);
				AddBuf(temp.active_type_id, buf_list);
				AddBuf(temp.begin_time, buf_list);
				AddBuf(temp.end_time, buf_list);
				AddBuf(temp.is_have, buf_list);
				break;
			}			
			case "proto_activity_info":
			{
				// proto_activity_info writes 16 fields. goods_list and need_list sit in the
				// middle, ahead of price, old_price and price_goods_sort.
				proto_activity_info temp = (proto_activity_info)ob;
				AddBuf(temp.info, buf_list);
				AddBuf(temp.info_para, buf_list);
				AddBuf(temp.id, buf_list);
				AddBuf(temp.state, buf_list);
				AddBuf(temp.now_activity_num, buf_list);
				AddBuf(temp.need_activity_num, buf_list);
				AddBuf(temp.rig_big_pic, buf_list);
				AddBuf(temp.sort_name, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.need_list, buf_list);
				AddBuf(temp.price, buf_list);
				AddBuf(temp.old_price, buf_list);
				AddBuf(temp.price_goods_sort, buf_list);
				AddBuf(temp.last_num, buf_list);
				AddBuf(temp.max_num, buf_list);
				AddBuf(temp.now_num, buf_list);
				break;
			}			
			case "proto_rank_info":
			{
				// Six fields: rank, value, user_name, power, lv, user_id.
				proto_rank_info temp = (proto_rank_info)ob;
				AddBuf(temp.rank, buf_list);
				AddBuf(temp.value, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.power, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.user_id, buf_list);
				break;
			}			
			case "proto_guild_rank_info":
			{
				// proto_guild_rank_info writes 12 fields, ending with serveer_id, the member name
				// exactly as the type declares it.
				proto_guild_rank_info temp = (proto_guild_rank_info)ob;
				AddBuf(temp.guild_name, buf_list);
				AddBuf(temp.guild_icon_id, buf_list);
				AddBuf(temp.guild_id, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.rank, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.power, buf_list);
				AddBuf(temp.user_num, buf_list);
				AddBuf(temp.user_max_num, buf_list);
				AddBuf(temp.guild_honor, buf_list);
				AddBuf(temp.serveer_id, buf_list);
				break;
			}			
			case "proto_res_info":
			{
				// Five fields, with goods_sort_id first and num last.
				proto_res_info temp = (proto_res_info)ob;
				AddBuf(temp.goods_sort_id, buf_list);
				AddBuf(temp.price_goods_sort, buf_list);
				AddBuf(temp.price, buf_list);
				AddBuf(temp.res_num, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "proto_battle_fort_info":
			{
				// proto_battle_fort_info writes 14 fields. goods_list and rig_list appear together
				// before enter_last_time and league_money.
				proto_battle_fort_info temp = (proto_battle_fort_info)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.list_front_id, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.user_id_list, buf_list);
				AddBuf(temp.open_last_time, buf_list);
				AddBuf(temp.guild_id, buf_list);
				AddBuf(temp.guild_name, buf_list);
				AddBuf(temp.server_id, buf_list);
				AddBuf(temp.guild_icon_id, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.rig_list, buf_list);
				AddBuf(temp.enter_last_time, buf_list);
				AddBuf(temp.league_money, buf_list);
				break;
			}			
			case "proto_rec_info":
			{
				// Three fields: week_day, goods_info, is_rec.
				proto_rec_info temp = (proto_rec_info)ob;
				AddBuf(temp.week_day, buf_list);
				AddBuf(temp.goods_info, buf_list);
				AddBuf(temp.is_rec, buf_list);
				break;
			}			
			case "proto_mystery_info":
			{
				// proto_mystery_info writes 13 fields; goods_list is third from last.
				proto_mystery_info temp = (proto_mystery_info)ob;
				AddBuf(temp.position, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.list_front_id, buf_list);
				AddBuf(temp.dir, buf_list);
				AddBuf(temp.last_enter_time, buf_list);
				AddBuf(temp.rule_pic, buf_list);
				AddBuf(temp.rule_bg_pic, buf_list);
				AddBuf(temp.rule_id, buf_list);
				AddBuf(temp.info, buf_list);
				AddBuf(temp.info1, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.rule_name, buf_list);
				AddBuf(temp.is_battle, buf_list);
				break;
			}			
			case "proto_mystery_user_info":
			{
				// proto_mystery_user_info writes ten fields, ending with last_time and battle_id.
				proto_mystery_user_info temp = (proto_mystery_user_info)ob;
				AddBuf(temp.name, buf_list);
				AddBuf(temp.server_id, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.repair_state, buf_list);
				AddBuf(temp.position, buf_list);
				AddBuf(temp.head_pic, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.limit_round, buf_list);
				AddBuf(temp.last_time, buf_list);
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "proto_index_fort_team_info":
			{
				// Seven fields, with hero_list first.
				proto_index_fort_team_info temp = (proto_index_fort_team_info)ob;
				AddBuf(temp.hero_list, buf_list);
				AddBuf(temp.fire_power, buf_list);
				AddBuf(temp.team_id, buf_list);
				AddBuf(temp.need_money, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.user_pic, buf_list);
				AddBuf(temp.user_id, buf_list);
				break;
			}			
			case "proto_mini_index_fort_info":
			{
				// Three fields: x, y, guild_id.
				proto_mini_index_fort_info temp = (proto_mini_index_fort_info)ob;
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.guild_id, buf_list);
				break;
			}			
			case "proto_guild_task_reward_info":
			{
				// Two fields: need_score then goods_list.
				proto_guild_task_reward_info temp = (proto_guild_task_reward_info)ob;
				AddBuf(temp.need_score, buf_list);
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "proto_guild_task_user_score_info":
			{
				// Four fields, with score first and user_id last.
				proto_guild_task_user_score_info temp = (proto_guild_task_user_score_info)ob;
				AddBuf(temp.score, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.rank, buf_list);
				AddBuf(temp.user_id, buf_list);
				break;
			}			
			case "proto_team_info":
			{
				// Seven fields; hero_list is last.
				proto_team_info temp = (proto_team_info)ob;
				AddBuf(temp.team_id, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.mission_type, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.hero_list, buf_list);
				break;
			}			
			case "proto_guild_log_info":
			{
				// Three fields: time, key_id, parameter_list.
				proto_guild_log_info temp = (proto_guild_log_info)ob;
				AddBuf(temp.time, buf_list);
				AddBuf(temp.key_id, buf_list);
				AddBuf(temp.parameter_list, buf_list);
				break;
			}			
			case "proto_record_posi_info":
			{
				// Five fields: x, y and map_area_id first, then info and icon.
				proto_record_posi_info temp = (proto_record_posi_info)ob;
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				AddBuf(temp.info, buf_list);
				AddBuf(temp.icon, buf_list);
				break;
			}			
			case "proto_friend_info":
			{
				// Ten fields. The three values is_red, is_online and is_my_friend close the
				// record.
				proto_friend_info temp = (proto_friend_info)ob;
				AddBuf(temp.guild_name, buf_list);
				AddBuf(temp.guild_icon_id, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.user_lv, buf_list);
				AddBuf(temp.user_pic, buf_list);
				AddBuf(temp.time, buf_list);
				AddBuf(temp.is_red, buf_list);
				AddBuf(temp.is_online, buf_list);
				AddBuf(temp.is_my_friend, buf_list);
				break;
			}			
			case "proto_private_chat_info":
			{
				// Four fields: time, content, user_id, is_read.
				proto_private_chat_info temp = (proto_private_chat_info)ob;
				AddBuf(temp.time, buf_list);
				AddBuf(temp.content, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.is_read, buf_list);
				break;
			}			
			case "proto_set_info":
			{
				// proto_set_info writes ten fields: nine push_ settings, then active_set_list.
				proto_set_info temp = (proto_set_info)ob;
				AddBuf(temp.push_city, buf_list);
				AddBuf(temp.push_team, buf_list);
				AddBuf(temp.push_building_completed, buf_list);
				AddBuf(temp.push_guild_atk, buf_list);
				AddBuf(temp.push_guild_def, buf_list);
				AddBuf(temp.push_card, buf_list);
				AddBuf(temp.push_hero, buf_list);
				AddBuf(temp.push_ship_atk, buf_list);
				AddBuf(temp.push_def_ship, buf_list);
				AddBuf(temp.active_set_list, buf_list);
				break;
			}			
			case "proto_set_active_info":
			{
				// Two fields: active_type_id then is_push.
				proto_set_active_info temp = (proto_set_active_info)ob;
				AddBuf(temp.active_type_id, buf_list);
				AddBuf(temp.is_push, buf_list);
				break;
			}			
			case "proto_user_rig_type_num":
			{
				// Two fields: rig_type_id then num.
				proto_user_rig_type_num temp = (proto_user_rig_type_num)ob;
				AddBuf(temp.rig_type_id, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "proto_user_hero_pic":
			{
				// Two fields: user_hero_pic_id then is_new.
				proto_user_hero_pic temp = (proto_user_hero_pic)ob;
				AddBuf(temp.user_hero_pic_id, buf_list);
				AddBuf(temp.is_new, buf_list);
				break;
			}			
			case "proto_map_area_prestige_info":
			{
				// Six fields; goods_list is last.
				proto_map_area_prestige_info temp = (proto_map_area_prestige_info)ob;
				AddBuf(temp.user_guild_name, buf_list);
				AddBuf(temp.user_guild_id, buf_list);
				AddBuf(temp.user_guild_icon_id, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				AddBuf(temp.prestige_num, buf_list);
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "proto_user_ask_info":
			{
				// Nine fields describing the asking user, ending with time.
				proto_user_ask_info temp = (proto_user_ask_info)ob;
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.user_lv, buf_list);
				AddBuf(temp.user_pic, buf_list);
				AddBuf(temp.user_power, buf_list);
				AddBuf(temp.user_guild_name, buf_list);
				AddBuf(temp.user_guild_id, buf_list);
				AddBuf(temp.user_guild_icon_id, buf_list);
				AddBuf(temp.time, buf_list);
				break;
			}			
			case "proto_wreckage_info":
			{
				// Two fields: position then pic. This is the last proto_ case; the message cases
				// below use the same mechanism.
				proto_wreckage_info temp = (proto_wreckage_info)ob;
				AddBuf(temp.position, buf_list);
				AddBuf(temp.pic, buf_list);
				break;
			}			
			case "send_login":
			{
				// send_login writes six fields. open_id and open_id2 occupy separate positions,
				// first and fourth, rather than adjacent ones.
				send_login temp = (send_login)ob;
				AddBuf(temp.open_id, buf_list);
				AddBuf(temp.pwd, buf_list);
				AddBuf(temp.plat, buf_list);
				AddBuf(temp.open_id2, buf_list);
				AddBuf(temp.server_id, buf_list);
				AddBuf(temp.push_id, buf_list);
				break;
			}			
			case "send_create_user":
			{
				// Five fields. server_id comes first here, whereas send_login writes it fifth, so
				// the two messages do not share a leading layout.
				send_create_user temp = (send_create_user)ob;
				AddBuf(temp.server_id, buf_list);
				AddBuf(temp.open_id, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.head_pic, buf_list);
				AddBuf(temp.plat, buf_list);
				break;
			}			
			case "send_get_rand_name":
			{
				// One field: the output is the flag byte followed by the encoding of sex.
				send_get_rand_name temp = (send_get_rand_name)ob;
				AddBuf(temp.sex, buf_list);
				break;
			}			
			case "send_get_battle_info":
			{
				// send_get_battle_info, send_close_battle and send_get_battle_video each write
				// is_index then battle_id, so equal values give byte-identical output. No type
				// marker is written, so only whatever frames these bytes can tell these messages
				// apart.
				send_get_battle_info temp = (send_get_battle_info)ob;
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "send_close_battle":
			{
				send_close_battle temp = (send_close_battle)ob;
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "send_get_battle_video":
			{
				send_get_battle_video temp = (send_get_battle_video)ob;
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "send_battle_move_x_y":
			{
				// Six fields; bid_list comes third, after battle_id, and type last.
				send_battle_move_x_y temp = (send_battle_move_x_y)ob;
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.bid_list, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.type, buf_list);
				break;
			}			
			case "send_battle_move_tid":
			{
				// Four fields. The first three match send_battle_move_x_y, and then tid takes the
				// place of x, y and type.
				send_battle_move_tid temp = (send_battle_move_tid)ob;
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.bid_list, buf_list);
				AddBuf(temp.tid, buf_list);
				break;
			}			
			case "send_battle_skill_hit":
			{
				// Four fields: is_index, battle_id, id, posi.
				send_battle_skill_hit temp = (send_battle_skill_hit)ob;
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.id, buf_list);
				AddBuf(temp.posi, buf_list);
				break;
			}			
			case "send_ref_battle_rig":
			{
				// The order here is is_index, bid_list, battle_id: battle_id comes after the list,
				// unlike the move messages above, which put it second.
				send_ref_battle_rig temp = (send_ref_battle_rig)ob;
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.bid_list, buf_list);
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "send_get_build_list":
			{
				// No fields are written. The cast still confirms the type, and the complete
				// encoding is the single byte 1. Every case that only casts produces that same one
				// byte.
				send_get_build_list temp = (send_get_build_list)ob;
				break;
			}			
			case "send_build_up":
			{
				// One field, build_id.
				send_build_up temp = (send_build_up)ob;
				AddBuf(temp.build_id, buf_list);
				break;
			}			
			case "send_build_ref":
			{
				// One field. This message carries user_build_id, while send_build_up carries
				// build_id.
				send_build_ref temp = (send_build_ref)ob;
				AddBuf(temp.user_build_id, buf_list);
				break;
			}			
			case "send_get_build_res":
			{
				send_get_build_res temp = (send_get_build_res)ob;
				AddBuf(temp.user_build_id, buf_list);
				break;
			}			
			case "send_build_cancel_up":
			{
				// One field, mission_id.
				send_build_cancel_up temp = (send_build_cancel_up)ob;
				AddBuf(temp.mission_id, buf_list);
				break;
			}			
			case "send_fast_build_up":
			{
				// Three fields: mission_id, item_id, is_ask.
				send_fast_build_up temp = (send_fast_build_up)ob;
				AddBuf(temp.mission_id, buf_list);
				AddBuf(temp.item_id, buf_list);
				AddBuf(temp.is_ask, buf_list);
				break;
			}			
			case "send_get_user_atk_info":
			{
				// Field-less. A null instance passed here would encode as the byte 0 instead, so
				// for this message the only possible outputs are the single bytes 1 and 0.
				send_get_user_atk_info temp = (send_get_user_atk_info)ob;
				break;
			}			
			case "send_show_seven_days":
			{
				send_show_seven_days temp = (send_show_seven_days)ob;
				break;
			}			
			case "send_show_day_vip_exp":
			{
				send_show_day_vip_exp temp = (send_show_day_vip_exp)ob;
				break;
			}			
			case "send_get_day_vip":
			{
				send_get_day_vip temp = (send_get_day_vip)ob;
				break;
			}			
			case "send_ys_lib_get_equip_list":
			{
				send_ys_lib_get_equip_list temp = (send_ys_lib_get_equip_list)ob;
				break;
			}			
			case "send_pick_wreckage":
			{
				// One field, posi.
				send_pick_wreckage temp = (send_pick_wreckage)ob;
				AddBuf(temp.posi, buf_list);
				break;
			}			
			case "send_lock_fort_equip":
			{
				// Two fields: user_build_id then equip_id.
				send_lock_fort_equip temp = (send_lock_fort_equip)ob;
				AddBuf(temp.user_build_id, buf_list);
				AddBuf(temp.equip_id, buf_list);
				break;
			}			
			case "send_get_fort_replace_info":
			{
				send_get_fort_replace_info temp = (send_get_fort_replace_info)ob;
				AddBuf(temp.user_build_id, buf_list);
				break;
			}			
			case "send_task_list":
			{
				// One field, task_type_id, so the encoding is one flag byte followed by that
				// field's encoding.
				send_task_list temp = (send_task_list)ob;
				AddBuf(temp.task_type_id, buf_list);
				break;
			}			
			case "send_task_receive":
			{
				send_task_receive temp = (send_task_receive)ob;
				AddBuf(temp.task_id, buf_list);
				break;
			}			
			case "send_receive_active":
			{
				send_receive_active temp = (send_receive_active)ob;
				AddBuf(temp.active_num, buf_list);
				break;
			}			
			case "send_team_hero_list":
			{
				send_team_hero_list temp = (send_team_hero_list)ob;
				break;
			}			
			case "send_team_atk_city":
			{
				// send_team_atk_city, like the other team messages below that carry only atk_info,
				// produces the flag byte 1 followed by the encoding of atk_info. If atk_info holds
				// a proto_team_atk and binds here, that adds its own flag and nine fields. If it
				// binds here and is null, the whole message is the two bytes 1, 0.
				send_team_atk_city temp = (send_team_atk_city)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_atk_map_goods":
			{
				// atk_info then is_garrison; the extra trailing field is the only layout
				// difference from send_team_atk_city.
				send_team_atk_map_goods temp = (send_team_atk_map_goods)ob;
				AddBuf(temp.atk_info, buf_list);
				AddBuf(temp.is_garrison, buf_list);
				break;
			}			
			case "send_team_atk_head_off":
			{
				send_team_atk_head_off temp = (send_team_atk_head_off)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_get_battle_res":
			{
				// send_team_get_battle_res writes 11 fields. It lists hero_id_list, item_id,
				// map_area_id and team_id directly, in an order of its own, rather than through a
				// nested atk_info.
				send_team_get_battle_res temp = (send_team_get_battle_res)ob;
				AddBuf(temp.hero_id_list, buf_list);
				AddBuf(temp.map_goods_id, buf_list);
				AddBuf(temp.map_sort_id, buf_list);
				AddBuf(temp.mission_id, buf_list);
				AddBuf(temp.item_id, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				AddBuf(temp.team_id, buf_list);
				AddBuf(temp.state, buf_list);
				AddBuf(temp.map_area_id_list, buf_list);
				break;
			}			
			case "send_team_add_battle":
			{
				send_team_add_battle temp = (send_team_add_battle)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_atk_fb":
			{
				send_team_atk_fb temp = (send_team_atk_fb)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_atk_set":
			{
				send_team_atk_set temp = (send_team_atk_set)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_atk_set_walk":
			{
				send_team_atk_set_walk temp = (send_team_atk_set_walk)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_garrison":
			{
				send_team_garrison temp = (send_team_garrison)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_over_repair_rig":
			{
				// Two fields: user_rig_id then is_money; send_over_repair_rig further down has the
				// identical layout.
				send_team_over_repair_rig temp = (send_team_over_repair_rig)ob;
				AddBuf(temp.user_rig_id, buf_list);
				AddBuf(temp.is_money, buf_list);
				break;
			}			
			case "send_team_log_out":
			{
				send_team_log_out temp = (send_team_log_out)ob;
				break;
			}			
			case "send_team_atk_cargo":
			{
				send_team_atk_cargo temp = (send_team_atk_cargo)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_atk_arena":
			{
				send_team_atk_arena temp = (send_team_atk_arena)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_expedition_hero_list":
			{
				send_team_expedition_hero_list temp = (send_team_expedition_hero_list)ob;
				break;
			}			
			case "send_team_atk_famous":
			{
				send_team_atk_famous temp = (send_team_atk_famous)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_atk_expedition":
			{
				send_team_atk_expedition temp = (send_team_atk_expedition)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_begin_explore":
			{
				send_team_begin_explore temp = (send_team_begin_explore)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_atk_chapte":
			{
				send_team_atk_chapte temp = (send_team_atk_chapte)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_atk_battle_fort":
			{
				// is_index comes before atk_info, so this layout has one extra field at the front
				// compared with the other team messages that carry atk_info alone.
				send_team_atk_battle_fort temp = (send_team_atk_battle_fort)ob;
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_atk_guild_fb":
			{
				send_team_atk_guild_fb temp = (send_team_atk_guild_fb)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_atk_stargate":
			{
				send_team_atk_stargate temp = (send_team_atk_stargate)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_get_team_list":
			{
				send_get_team_list temp = (send_get_team_list)ob;
				break;
			}			
			case "send_team_open_mystery":
			{
				send_team_open_mystery temp = (send_team_open_mystery)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_team_open_match":
			{
				send_team_open_match temp = (send_team_open_match)ob;
				AddBuf(temp.atk_info, buf_list);
				break;
			}			
			case "send_get_make_list":
			{
				send_get_make_list temp = (send_get_make_list)ob;
				break;
			}			
			case "send_make_rig":
			{
				// One field, rig_id.
				send_make_rig temp = (send_make_rig)ob;
				AddBuf(temp.rig_id, buf_list);
				break;
			}			
			case "send_map_ui_is_head_off":
			{
				// Three fields: id, item_id, map_area_id_list.
				send_map_ui_is_head_off temp = (send_map_ui_is_head_off)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.item_id, buf_list);
				AddBuf(temp.map_area_id_list, buf_list);
				break;
			}			
			case "send_map_ui_move_user_city":
			{
				// x, y, then map_area_id. send_move_user_city_paymoney and
				// send_map_ui_move_user_city_res put map_area_id first, so these messages are not
				// interchangeable even when the values match.
				send_map_ui_move_user_city temp = (send_map_ui_move_user_city)ob;
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				break;
			}			
			case "send_move_user_city_paymoney":
			{
				// map_area_id, x, y, then is_money.
				send_move_user_city_paymoney temp = (send_move_user_city_paymoney)ob;
				AddBuf(temp.map_area_id, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.is_money, buf_list);
				break;
			}			
			case "send_map_ui_move_user_city_res":
			{
				send_map_ui_move_user_city_res temp = (send_map_ui_move_user_city_res)ob;
				AddBuf(temp.map_area_id, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				break;
			}			
			case "send_map_ui_stop_user_city":
			{
				send_map_ui_stop_user_city temp = (send_map_ui_stop_user_city)ob;
				break;
			}			
			case "send_transfer_user_city":
			{
				send_transfer_user_city temp = (send_transfer_user_city)ob;
				AddBuf(temp.map_area_id, buf_list);
				break;
			}			
			case "send_lottery_prize":
			{
				// Two fields: is_free then num. send_lottery_prize_game_money writes only is_free.
				send_lottery_prize temp = (send_lottery_prize)ob;
				AddBuf(temp.is_free, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "send_get_score_goos_list":
			{
				send_get_score_goos_list temp = (send_get_score_goos_list)ob;
				break;
			}			
			case "send_convert_goods":
			{
				// id then num; send_buy_shop, send_guild_buy_shop and send_guild_exchange_goods
				// share this two-field layout.
				send_convert_goods temp = (send_convert_goods)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "send_lottery_prize_game_money":
			{
				send_lottery_prize_game_money temp = (send_lottery_prize_game_money)ob;
				AddBuf(temp.is_free, buf_list);
				break;
			}			
			case "send_lottery_get_prize_list":
			{
				send_lottery_get_prize_list temp = (send_lottery_get_prize_list)ob;
				break;
			}			
			case "send_get_hero_list":
			{
				send_get_hero_list temp = (send_get_hero_list)ob;
				break;
			}			
			case "send_hero_update_rig":
			{
				// user_hero_id then user_rig_id.
				send_hero_update_rig temp = (send_hero_update_rig)ob;
				AddBuf(temp.user_hero_id, buf_list);
				AddBuf(temp.user_rig_id, buf_list);
				break;
			}			
			case "send_hero_user_rig_list":
			{
				send_hero_user_rig_list temp = (send_hero_user_rig_list)ob;
				AddBuf(temp.user_hero_id, buf_list);
				break;
			}			
			case "send_hero_out_rig":
			{
				send_hero_out_rig temp = (send_hero_out_rig)ob;
				AddBuf(temp.user_hero_id, buf_list);
				break;
			}			
			case "send_hero_out":
			{
				send_hero_out temp = (send_hero_out)ob;
				AddBuf(temp.user_hero_id, buf_list);
				break;
			}			
			case "send_hero_use_exp_item":
			{
				// Three fields: user_hero_id, goods_id, num.
				send_hero_use_exp_item temp = (send_hero_use_exp_item)ob;
				AddBuf(temp.user_hero_id, buf_list);
				AddBuf(temp.goods_id, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "send_hero_update_name":
			{
				// user_hero_id then name.
				send_hero_update_name temp = (send_hero_update_name)ob;
				AddBuf(temp.user_hero_id, buf_list);
				AddBuf(temp.name, buf_list);
				break;
			}			
			case "send_get_hero_baptize_info":
			{
				send_get_hero_baptize_info temp = (send_get_hero_baptize_info)ob;
				AddBuf(temp.user_hero_id, buf_list);
				break;
			}			
			case "send_baptize_hero":
			{
				send_baptize_hero temp = (send_baptize_hero)ob;
				AddBuf(temp.user_hero_id, buf_list);
				break;
			}			
			case "send_lock_hero_baptize":
			{
				// Three fields: user_hero_id, position, is_lock. send_lock_baptize further down
				// uses user_rig_id and inserts type before position.
				send_lock_hero_baptize temp = (send_lock_hero_baptize)ob;
				AddBuf(temp.user_hero_id, buf_list);
				AddBuf(temp.position, buf_list);
				AddBuf(temp.is_lock, buf_list);
				break;
			}			
			case "send_save_baptize_hero":
			{
				send_save_baptize_hero temp = (send_save_baptize_hero)ob;
				break;
			}			
			case "send_science_science_list":
			{
				send_science_science_list temp = (send_science_science_list)ob;
				AddBuf(temp.type, buf_list);
				break;
			}			
			case "send_science_up_science":
			{
				send_science_up_science temp = (send_science_up_science)ob;
				// One field, science_id.
				AddBuf(temp.science_id, buf_list);
				break;
			}			
			case "send_reset_science":
			{
				send_reset_science temp = (send_reset_science)ob;
				// One field, is_ask.
				AddBuf(temp.is_ask, buf_list);
				break;
			}			
			case "send_get_mission_list":
			{
				send_get_mission_list temp = (send_get_mission_list)ob;
				break;
			}			
			case "send_ref_mission_list":
			{
				send_ref_mission_list temp = (send_ref_mission_list)ob;
				AddBuf(temp.mission_id, buf_list);
				break;
			}			
			case "send_get_battle_report":
			{
				// is_index then battle_id, the same two-field layout as send_get_battle_info.
				// send_get_video_report, next, carries battle_id alone.
				send_get_battle_report temp = (send_get_battle_report)ob;
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "send_get_video_report":
			{
				send_get_video_report temp = (send_get_video_report)ob;
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "send_get_battle_report_list":
			{
				send_get_battle_report_list temp = (send_get_battle_report_list)ob;
				break;
			}			
			case "send_report_share_battle":
			{
				// battle_id then chat_sort.
				send_report_share_battle temp = (send_report_share_battle)ob;
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.chat_sort, buf_list);
				break;
			}			
			case "send_report_peak_battle":
			{
				send_report_peak_battle temp = (send_report_peak_battle)ob;
				break;
			}			
			case "send_get_user_rig_list":
			{
				send_get_user_rig_list temp = (send_get_user_rig_list)ob;
				break;
			}			
			case "send_up_user_rig_equip":
			{
				// user_rig_id then posi.
				send_up_user_rig_equip temp = (send_up_user_rig_equip)ob;
				AddBuf(temp.user_rig_id, buf_list);
				AddBuf(temp.posi, buf_list);
				break;
			}			
			case "send_up_rig_rank":
			{
				send_up_rig_rank temp = (send_up_rig_rank)ob;
				AddBuf(temp.user_rig_id, buf_list);
				break;
			}			
			case "send_update_formation":
			{
				// user_rig_id then formation_id.
				send_update_formation temp = (send_update_formation)ob;
				AddBuf(temp.user_rig_id, buf_list);
				AddBuf(temp.formation_id, buf_list);
				break;
			}			
			case "send_rig_cabin_get_formation_list":
			{
				send_rig_cabin_get_formation_list temp = (send_rig_cabin_get_formation_list)ob;
				break;
			}			
			case "send_rig_cabin_ui_out":
			{
				send_rig_cabin_ui_out temp = (send_rig_cabin_ui_out)ob;
				AddBuf(temp.user_rig_id, buf_list);
				break;
			}			
			case "send_get_baptize_info":
			{
				send_get_baptize_info temp = (send_get_baptize_info)ob;
				AddBuf(temp.user_rig_id, buf_list);
				break;
			}			
			case "send_baptize_rig":
			{
				// user_rig_id then type.
				send_baptize_rig temp = (send_baptize_rig)ob;
				AddBuf(temp.user_rig_id, buf_list);
				AddBuf(temp.type, buf_list);
				break;
			}			
			case "send_lock_baptize":
			{
				// Four fields: user_rig_id, type, position, is_lock.
				send_lock_baptize temp = (send_lock_baptize)ob;
				AddBuf(temp.user_rig_id, buf_list);
				AddBuf(temp.type, buf_list);
				AddBuf(temp.position, buf_list);
				AddBuf(temp.is_lock, buf_list);
				break;
			}			
			case "send_save_baptize_rig":
			{
				send_save_baptize_rig temp = (send_save_baptize_rig)ob;
				break;
			}			
			case "send_get_repair_rig_list":
			{
				send_get_repair_rig_list temp = (send_get_repair_rig_list)ob;
				break;
			}			
			case "send_repair_rig":
			{
				send_repair_rig temp = (send_repair_rig)ob;
				AddBuf(temp.user_rig_id, buf_list);
				break;
			}			
			case "send_over_repair_rig":
			{
				// Two fields, user_rig_id then is_money: byte for byte the same layout as
				// send_team_over_repair_rig.
				send_over_repair_rig temp = (send_over_repair_rig)ob;
				AddBuf(temp.user_rig_id, buf_list);
				AddBuf(temp.is_money, buf_list);
				break;
			}			
			case "send_auto_repair":
			{
				send_auto_repair temp = (send_auto_repair)ob;
				AddBuf(temp.is_repair, buf_list);
				break;
			}			
			case "send_etie_repair_rig_line":
			{
				// One field, is_money, with no user_rig_id.
				send_etie_repair_rig_line temp = (send_etie_repair_rig_line)ob;
				AddBuf(temp.is_money, buf_list);
				break;
			}			
			case "send_repair_rig_ui_log_out":
			{
				send_repair_rig_ui_log_out temp = (send_repair_rig_ui_log_out)ob;
				break;
			}			
			case "send_get_explore_info":
			{
				send_get_explore_info temp = (send_get_explore_info)ob;
				break;
			}			
			case "send_receive_explore":
			{
				// area_id then planet_id; recv_receive_explore writes these two in the same order
				// before its result.
				send_receive_explore temp = (send_receive_explore)ob;
				AddBuf(temp.area_id, buf_list);
				AddBuf(temp.planet_id, buf_list);
				break;
			}			
			case "send_get_explore_planet_info":
			{
				send_get_explore_planet_info temp = (send_get_explore_planet_info)ob;
				AddBuf(temp.planet_id, buf_list);
				break;
			}			
			case "send_hero_root_list":
			{
				send_hero_root_list temp = (send_hero_root_list)ob;
				break;
			}			
			case "send_update_hero_root":
			{
				send_update_hero_root temp = (send_update_hero_root)ob;
				break;
			}			
			case "send_recruit_hero":
			{
				send_recruit_hero temp = (send_recruit_hero)ob;
				AddBuf(temp.id, buf_list);
				break;
			}			
			case "send_get_shop_list":
			{
				send_get_shop_list temp = (send_get_shop_list)ob;
				break;
			}			
			case "send_buy_shop":
			{
				// id then num.
				send_buy_shop temp = (send_buy_shop)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "send_get_gift_list":
			{
				send_get_gift_list temp = (send_get_gift_list)ob;
				break;
			}			
			case "send_get_frist_pay_goods_list":
			{
				send_get_frist_pay_goods_list temp = (send_get_frist_pay_goods_list)ob;
				break;
			}			
			case "send_receive_frist_pay":
			{
				send_receive_frist_pay temp = (send_receive_frist_pay)ob;
				break;
			}			
			case "send_get_planet_area_list":
			{
				send_get_planet_area_list temp = (send_get_planet_area_list)ob;
				break;
			}			
			case "send_get_area_detailed_info":
			{
				send_get_area_detailed_info temp = (send_get_area_detailed_info)ob;
				AddBuf(temp.map_area_id, buf_list);
				break;
			}			
			case "send_get_fb_list":
			{
				send_get_fb_list temp = (send_get_fb_list)ob;
				break;
			}			
			case "send_ref_fb_info":
			{
				send_ref_fb_info temp = (send_ref_fb_info)ob;
				break;
			}			
			case "send_buy_fb_num":
			{
				send_buy_fb_num temp = (send_buy_fb_num)ob;
				AddBuf(temp.fb_id, buf_list);
				break;
			}			
			case "send_create_guild":
			{
				// Four fields: guild_name, guild_icon, condition, info. send_update_guild_info
				// writes info before condition, the reverse of this order.
				send_create_guild temp = (send_create_guild)ob;
				AddBuf(temp.guild_name, buf_list);
				AddBuf(temp.guild_icon, buf_list);
				AddBuf(temp.condition, buf_list);
				AddBuf(temp.info, buf_list);
				break;
			}			
			case "send_get_guild_list":
			{
				send_get_guild_list temp = (send_get_guild_list)ob;
				break;
			}			
			case "send_app_join_guild":
			{
				send_app_join_guild temp = (send_app_join_guild)ob;
				AddBuf(temp.user_guild_id, buf_list);
				break;
			}			
			case "send_get_guild_info":
			{
				send_get_guild_info temp = (send_get_guild_info)ob;
				break;
			}			
			case "send_get_user_guild_app_list":
			{
				send_get_user_guild_app_list temp = (send_get_user_guild_app_list)ob;
				break;
			}			
			case "send_update_user_guild_app":
			{
				// user_guild_appid then isok.
				send_update_user_guild_app temp = (send_update_user_guild_app)ob;
				AddBuf(temp.user_guild_appid, buf_list);
				AddBuf(temp.isok, buf_list);
				break;
			}			
			case "send_update_guild_info":
			{
				// Four fields: info, condition, limit_lv, icon_id. icon_id is last here, while
				// send_create_guild sends guild_icon second.
				send_update_guild_info temp = (send_update_guild_info)ob;
				AddBuf(temp.info, buf_list);
				AddBuf(temp.condition, buf_list);
				AddBuf(temp.limit_lv, buf_list);
				AddBuf(temp.icon_id, buf_list);
				break;
			}			
			case "send_update_guild_post":
			{
				// user_id then type.
				send_update_guild_post temp = (send_update_guild_post)ob;
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.type, buf_list);
				break;
			}			
			case "send_quit_guild":
			{
				send_quit_guild temp = (send_quit_guild)ob;
				break;
			}			
			case "send_ref_guild_member_list":
			{
				send_ref_guild_member_list temp = (send_ref_guild_member_list)ob;
				break;
			}			
			case "send_guild_report_list":
			{
				send_guild_report_list temp = (send_guild_report_list)ob;
				break;
			}			
			case "send_guild_shop_list":
			{
				send_guild_shop_list temp = (send_guild_shop_list)ob;
				break;
			}			
			case "send_guild_buy_shop":
			{
				send_guild_buy_shop temp = (send_guild_buy_shop)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "send_get_exchange_list":
			{
				send_get_exchange_list temp = (send_get_exchange_list)ob;
				break;
			}			
			case "send_guild_exchange_goods":
			{
				send_guild_exchange_goods temp = (send_guild_exchange_goods)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "send_guild_donate":
			{
				send_guild_donate temp = (send_guild_donate)ob;
				AddBuf(temp.game_money, buf_list);
				break;
			}			
			case "send_get_use_icon_list":
			{
				send_get_use_icon_list temp = (send_get_use_icon_list)ob;
				break;
			}			
			case "send_guild_close":
			{
				send_guild_close temp = (send_guild_close)ob;
				break;
			}			
			case "send_ref_guild_log_list":
			{
				send_ref_guild_log_list temp = (send_ref_guild_log_list)ob;
				break;
			}			
			case "send_get_chat_list":
			{
				send_get_chat_list temp = (send_get_chat_list)ob;
				break;
			}			
			case "send_send_chat_info":
			{
				// content, chat_sort, battle_id.
				send_send_chat_info temp = (send_send_chat_info)ob;
				AddBuf(temp.content, buf_list);
				AddBuf(temp.chat_sort, buf_list);
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "send_get_mail_list":
			{
				send_get_mail_list temp = (send_get_mail_list)ob;
				break;
			}			
			case "send_receive_mail_goods":
			{
				send_receive_mail_goods temp = (send_receive_mail_goods)ob;
				AddBuf(temp.user_mail_id, buf_list);
				break;
			}			
			case "send_mail_ui_delete":
			{
				send_mail_ui_delete temp = (send_mail_ui_delete)ob;
				AddBuf(temp.user_mail_id, buf_list);
				break;
			}			
			case "send_get_friend_list":
			{
				send_get_friend_list temp = (send_get_friend_list)ob;
				break;
			}			
			case "send_add_friend":
			{
				// Three fields: user_id, type, state.
				send_add_friend temp = (send_add_friend)ob;
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.type, buf_list);
				AddBuf(temp.state, buf_list);
				break;
			}			
			case "send_get_private_chat_info":
			{
				send_get_private_chat_info temp = (send_get_private_chat_info)ob;
				AddBuf(temp.user_id, buf_list);
				break;
			}			
			case "send_out_private_chat":
			{
				send_out_private_chat temp = (send_out_private_chat)ob;
				break;
			}			
			case "send_search_user_list":
			{
				send_search_user_list temp = (send_search_user_list)ob;
				AddBuf(temp.name, buf_list);
				break;
			}			
			case "send_private_chat":
			{
				// user_id then content.
				send_private_chat temp = (send_private_chat)ob;
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.content, buf_list);
				break;
			}			
			case "send_agree_user_friend_ask":
			{
				// t_user_id then is_ok.
				send_agree_user_friend_ask temp = (send_agree_user_friend_ask)ob;
				AddBuf(temp.t_user_id, buf_list);
				AddBuf(temp.is_ok, buf_list);
				break;
			}			
			case "send_get_activity_day_info":
			{
				send_get_activity_day_info temp = (send_get_activity_day_info)ob;
				break;
			}			
			case "send_activity_receive_day":
			{
				send_activity_receive_day temp = (send_activity_receive_day)ob;
				break;
			}			
			case "send_use_code":
			{
				send_use_code temp = (send_use_code)ob;
				AddBuf(temp.code, buf_list);
				break;
			}			
			case "send_sell_goods":
			{
				// user_bag_id then num; send_use_goods has the same layout.
				send_sell_goods temp = (send_sell_goods)ob;
				AddBuf(temp.user_bag_id, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "send_use_goods":
			{
				send_use_goods temp = (send_use_goods)ob;
				AddBuf(temp.user_bag_id, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "send_map_ui_probe":
			{
				// Three fields: id, map_sort_id, is_money. send_map_ui_probe_map_info keeps the
				// first two and leaves out is_money.
				send_map_ui_probe temp = (send_map_ui_probe)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.map_sort_id, buf_list);
				AddBuf(temp.is_money, buf_list);
				break;
			}			
			case "send_map_ui_probe_map_info":
			{
				send_map_ui_probe_map_info temp = (send_map_ui_probe_map_info)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.map_sort_id, buf_list);
				break;
			}			
			case "send_now_new_guide":
			{
				// step, step_sort, battle_id; send_story_lib_now_new_guide writes the same three
				// in the same order.
				send_now_new_guide temp = (send_now_new_guide)ob;
				AddBuf(temp.step, buf_list);
				AddBuf(temp.step_sort, buf_list);
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "send_get_vip_info":
			{
				send_get_vip_info temp = (send_get_vip_info)ob;
				break;
			}			
			case "send_re_vip_goods":
			{
				send_re_vip_goods temp = (send_re_vip_goods)ob;
				AddBuf(temp.vip_lv, buf_list);
				break;
			}			
			case "send_task_navigate_list":
			{
				send_task_navigate_list temp = (send_task_navigate_list)ob;
				break;
			}			
			case "send_day_pay_goods":
			{
				send_day_pay_goods temp = (send_day_pay_goods)ob;
				break;
			}			
			case "send_pay_moeny":
			{
				send_pay_moeny temp = (send_pay_moeny)ob;
				// One field, pay_game_id.
				AddBuf(temp.pay_game_id, buf_list);
				break;
			}			
			case "send_guild_ask":
			{
				send_guild_ask temp = (send_guild_ask)ob;
				AddBuf(temp.t_user_id, buf_list);
				break;
			}			
			case "send_map_res_data_get_mine_info":
			{
				send_map_res_data_get_mine_info temp = (send_map_res_data_get_mine_info)ob;
				// One field, map_id; send_map_res_data_get_res_num and send_get_map_event_info
				// have the same one-field layout.
				AddBuf(temp.map_id, buf_list);
				break;
			}			
			case "send_map_res_data_return_team":
			{
				send_map_res_data_return_team temp = (send_map_res_data_return_team)ob;
				AddBuf(temp.mission_id, buf_list);
				break;
			}			
			case "send_map_res_data_get_team_list":
			{
				send_map_res_data_get_team_list temp = (send_map_res_data_get_team_list)ob;
				AddBuf(temp.mission_id, buf_list);
				break;
			}			
			case "send_map_res_data_log_out":
			{
				send_map_res_data_log_out temp = (send_map_res_data_log_out)ob;
				break;
			}			
			case "send_map_res_data_get_res_num":
			{
				send_map_res_data_get_res_num temp = (send_map_res_data_get_res_num)ob;
				AddBuf(temp.map_id, buf_list);
				break;
			}			
			case "send_come_back_fast":
			{
				send_come_back_fast temp = (send_come_back_fast)ob;
				AddBuf(temp.mission_id, buf_list);
				break;
			}			
			case "send_get_stargate_list":
			{
				send_get_stargate_list temp = (send_get_stargate_list)ob;
				break;
			}			
			case "send_get_star_goods":
			{
				send_get_star_goods temp = (send_get_star_goods)ob;
				break;
			}			
			case "send_get_map_event_info":
			{
				send_get_map_event_info temp = (send_get_map_event_info)ob;
				AddBuf(temp.map_id, buf_list);
				break;
			}			
			case "send_get_expedition_info":
			{
				send_get_expedition_info temp = (send_get_expedition_info)ob;
				break;
			}			
			case "send_update_expedition":
			{
				send_update_expedition temp = (send_update_expedition)ob;
				break;
			}			
			case "send_expedition_receive_goods":
			{
				send_expedition_receive_goods temp = (send_expedition_receive_goods)ob;
				AddBuf(temp.position, buf_list);
				break;
			}			
			case "send_expedtiion_receive_goods_box":
			{
				send_expedtiion_receive_goods_box temp = (send_expedtiion_receive_goods_box)ob;
				break;
			}			
			case "send_get_mystery_shop_list":
			{
				send_get_mystery_shop_list temp = (send_get_mystery_shop_list)ob;
				break;
			}			
			case "send_mystery_buy_shop":
			{
				send_mystery_buy_shop temp = (send_mystery_buy_shop)ob;
				AddBuf(temp.shop_id, buf_list);
				break;
			}			
			case "send_ref_shop_mystery":
			{
				send_ref_shop_mystery temp = (send_ref_shop_mystery)ob;
				break;
			}			
			case "send_get_cargo_info":
			{
				send_get_cargo_info temp = (send_get_cargo_info)ob;
				break;
			}			
			case "send_buy_cargo":
			{
				send_buy_cargo temp = (send_buy_cargo)ob;
				break;
			}			
			case "send_get_arean_info":
			{
				send_get_arean_info temp = (send_get_arean_info)ob;
				break;
			}			
			case "send_arean_lib_receive_goods":
			{
				send_arean_lib_receive_goods temp = (send_arean_lib_receive_goods)ob;
				break;
			}			
			case "send_arean_lib_get_rank_list":
			{
				send_arean_lib_get_rank_list temp = (send_arean_lib_get_rank_list)ob;
				break;
			}			
			case "send_set_arean":
			{
				send_set_arean temp = (send_set_arean)ob;
				// One field, hero_id_list; send_set_city_def uses the same single-field layout.
				AddBuf(temp.hero_id_list, buf_list);
				break;
			}			
			case "send_buy_arean_num":
			{
				send_buy_arean_num temp = (send_buy_arean_num)ob;
				break;
			}			
			case "send_get_hero_famous_info":
			{
				send_get_hero_famous_info temp = (send_get_hero_famous_info)ob;
				AddBuf(temp.hero_id, buf_list);
				break;
			}			
			case "send_recruito_famous":
			{
				send_recruito_famous temp = (send_recruito_famous)ob;
				AddBuf(temp.hero_id, buf_list);
				break;
			}			
			case "send_hero_famous_lib_send_item":
			{
				send_hero_famous_lib_send_item temp = (send_hero_famous_lib_send_item)ob;
				// hero_id then item_id.
				AddBuf(temp.hero_id, buf_list);
				AddBuf(temp.item_id, buf_list);
				break;
			}			
			case "send_get_hero_famous_list":
			{
				send_get_hero_famous_list temp = (send_get_hero_famous_list)ob;
				break;
			}			
			case "send_buy_atk_hero_famous":
			{
				send_buy_atk_hero_famous temp = (send_buy_atk_hero_famous)ob;
				// One field, hero_id_str.
				AddBuf(temp.hero_id_str, buf_list);
				break;
			}			
			case "send_get_build_task_list":
			{
				send_get_build_task_list temp = (send_get_build_task_list)ob;
				AddBuf(temp.task_type, buf_list);
				break;
			}			
			case "send_build_lib_receive_goods":
			{
				send_build_lib_receive_goods temp = (send_build_lib_receive_goods)ob;
				AddBuf(temp.task_id, buf_list);
				break;
			}			
			case "send_build_lib_begion_task":
			{
				send_build_lib_begion_task temp = (send_build_lib_begion_task)ob;
				AddBuf(temp.task_id, buf_list);
				break;
			}			
			case "send_ref_money_build_task":
			{
				send_ref_money_build_task temp = (send_ref_money_build_task)ob;
				AddBuf(temp.task_type, buf_list);
				break;
			}			
			case "send_buy_task_type":
			{
				send_buy_task_type temp = (send_buy_task_type)ob;
				AddBuf(temp.task_type_id, buf_list);
				break;
			}			
			case "send_get_chapter_info":
			{
				send_get_chapter_info temp = (send_get_chapter_info)ob;
				// chapter_id then is_elite; send_receive_chapter has the same layout.
				AddBuf(temp.chapter_id, buf_list);
				AddBuf(temp.is_elite, buf_list);
				break;
			}			
			case "send_receive_chapter":
			{
				send_receive_chapter temp = (send_receive_chapter)ob;
				AddBuf(temp.chapter_id, buf_list);
				AddBuf(temp.is_elite, buf_list);
				break;
			}			
			case "send_get_up_lv_info":
			{
				send_get_up_lv_info temp = (send_get_up_lv_info)ob;
				break;
			}			
			case "send_story_lib_now_new_guide":
			{
				send_story_lib_now_new_guide temp = (send_story_lib_now_new_guide)ob;
				AddBuf(temp.step, buf_list);
				AddBuf(temp.step_sort, buf_list);
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "send_get_activity_type_list":
			{
				send_get_activity_type_list temp = (send_get_activity_type_list)ob;
				break;
			}			
			case "send_get_activity_list":
			{
				send_get_activity_list temp = (send_get_activity_list)ob;
				AddBuf(temp.activity_type_id, buf_list);
				break;
			}			
			case "send_activity_data_receive_goods":
			{
				send_activity_data_receive_goods temp = (send_activity_data_receive_goods)ob;
				// activity_type_id then activity_list_id; send_activity_data_buy_shop repeats this
				// layout.
				AddBuf(temp.activity_type_id, buf_list);
				AddBuf(temp.activity_list_id, buf_list);
				break;
			}			
			case "send_activity_data_buy_shop":
			{
				send_activity_data_buy_shop temp = (send_activity_data_buy_shop)ob;
				AddBuf(temp.activity_type_id, buf_list);
				AddBuf(temp.activity_list_id, buf_list);
				break;
			}			
			case "send_rec_lib_get_activity_rec_info":
			{
				send_rec_lib_get_activity_rec_info temp = (send_rec_lib_get_activity_rec_info)ob;
				break;
			}			
			case "send_rec_lib_user_rec":
			{
				send_rec_lib_user_rec temp = (send_rec_lib_user_rec)ob;
				break;
			}			
			case "send_repair_rec":
			{
				send_repair_rec temp = (send_repair_rec)ob;
				AddBuf(temp.week_day, buf_list);
				break;
			}			
			case "send_get_city_pic_list":
			{
				send_get_city_pic_list temp = (send_get_city_pic_list)ob;
				break;
			}			
			case "send_change_city_pic":
			{
				send_change_city_pic temp = (send_change_city_pic)ob;
				AddBuf(temp.goods_id, buf_list);
				break;
			}			
			case "send_update_account":
			{
				// Five fields in the order new_acc_id, new_pwd, plat, tel, code.
				send_update_account temp = (send_update_account)ob;
				AddBuf(temp.new_acc_id, buf_list);
				AddBuf(temp.new_pwd, buf_list);
				AddBuf(temp.plat, buf_list);
				AddBuf(temp.tel, buf_list);
				AddBuf(temp.code, buf_list);
				break;
			}			
			case "send_stargate_lib_get_open_list":
			{
				send_stargate_lib_get_open_list temp = (send_stargate_lib_get_open_list)ob;
				break;
			}			
			case "send_stargate_lib_get_user_list":
			{
				send_stargate_lib_get_user_list temp = (send_stargate_lib_get_user_list)ob;
				AddBuf(temp.plant_id, buf_list);
				break;
			}			
			case "send_ys_lib_lock_equip":
			{
				// position then equip_id, whereas send_lock_fort_equip writes user_build_id then
				// equip_id.
				send_ys_lib_lock_equip temp = (send_ys_lib_lock_equip)ob;
				AddBuf(temp.position, buf_list);
				AddBuf(temp.equip_id, buf_list);
				break;
			}			
			case "send_ys_lib_get_replace_info":
			{
				send_ys_lib_get_replace_info temp = (send_ys_lib_get_replace_info)ob;
				AddBuf(temp.position, buf_list);
				break;
			}			
			case "send_get_rank_info":
			{
				send_get_rank_info temp = (send_get_rank_info)ob;
				break;
			}			
			case "send_get_guild_rank_info":
			{
				send_get_guild_rank_info temp = (send_get_guild_rank_info)ob;
				break;
			}			
			case "send_get_buy_res_info":
			{
				send_get_buy_res_info temp = (send_get_buy_res_info)ob;
				break;
			}			
			case "send_buy_res":
			{
				send_buy_res temp = (send_buy_res)ob;
				AddBuf(temp.goods_sort_id, buf_list);
				break;
			}			
			case "send_get_battlefort_list":
			{
				send_get_battlefort_list temp = (send_get_battlefort_list)ob;
				// One field, is_index; send_battle_fort_lib_log_out and send_get_battle_fort_power
				// share this layout.
				AddBuf(temp.is_index, buf_list);
				break;
			}			
			case "send_battle_fort_lib_get_user_list":
			{
				// is_index then battle_fort_id.
				send_battle_fort_lib_get_user_list temp = (send_battle_fort_lib_get_user_list)ob;
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.battle_fort_id, buf_list);
				break;
			}			
			case "send_battle_fort_lib_log_out":
			{
				send_battle_fort_lib_log_out temp = (send_battle_fort_lib_log_out)ob;
				AddBuf(temp.is_index, buf_list);
				break;
			}			
			case "send_get_battle_fort_power":
			{
				send_get_battle_fort_power temp = (send_get_battle_fort_power)ob;
				AddBuf(temp.is_index, buf_list);
				break;
			}			
			case "send_get_month_list":
			{
				send_get_month_list temp = (send_get_month_list)ob;
				break;
			}			
			case "send_receive_month_goods":
			{
				send_receive_month_goods temp = (send_receive_month_goods)ob;
				AddBuf(temp.shop_id, buf_list);
				break;
			}			
			case "send_get_formation_list":
			{
				send_get_formation_list temp = (send_get_formation_list)ob;
				break;
			}			
			case "send_up_formation":
			{
				send_up_formation temp = (send_up_formation)ob;
				AddBuf(temp.formation_id, buf_list);
				break;
			}			
			case "send_guild_lib_get_fb_info":
			{
				send_guild_lib_get_fb_info temp = (send_guild_lib_get_fb_info)ob;
				break;
			}			
			case "send_guild_lib_log_out":
			{
				send_guild_lib_log_out temp = (send_guild_lib_log_out)ob;
				break;
			}			
			case "send_mystery_lib_get_mystery_info":
			{
				send_mystery_lib_get_mystery_info temp = (send_mystery_lib_get_mystery_info)ob;
				break;
			}			
			case "send_mystery_lib_cancel_match":
			{
				send_mystery_lib_cancel_match temp = (send_mystery_lib_cancel_match)ob;
				break;
			}			
			case "send_mystery_lib_get_go_on_mystery_info":
			{
				send_mystery_lib_get_go_on_mystery_info temp = (send_mystery_lib_get_go_on_mystery_info)ob;
				break;
			}			
			case "send_mystery_lib_repair_rig":
			{
				send_mystery_lib_repair_rig temp = (send_mystery_lib_repair_rig)ob;
				break;
			}			
			case "send_mystery_lib_ref_user_list":
			{
				send_mystery_lib_ref_user_list temp = (send_mystery_lib_ref_user_list)ob;
				break;
			}			
			case "send_mystery_lib_get_user_info":
			{
				send_mystery_lib_get_user_info temp = (send_mystery_lib_get_user_info)ob;
				AddBuf(temp.user_id, buf_list);
				break;
			}			
			case "send_mystery_lib_go_on_walk":
			{
				send_mystery_lib_go_on_walk temp = (send_mystery_lib_go_on_walk)ob;
				AddBuf(temp.position, buf_list);
				break;
			}			
			case "send_index_fort_lib_get_index_fort_info":
			{
				send_index_fort_lib_get_index_fort_info temp = (send_index_fort_lib_get_index_fort_info)ob;
				break;
			}			
			case "send_index_fort_lib_buy_user_team":
			{
				// One field, team_id.
				send_index_fort_lib_buy_user_team temp = (send_index_fort_lib_buy_user_team)ob;
				AddBuf(temp.team_id, buf_list);
				break;
			}			
			case "send_index_fort_lib_buy_fort_team":
			{
				// team_id then index_fort_id.
				send_index_fort_lib_buy_fort_team temp = (send_index_fort_lib_buy_fort_team)ob;
				AddBuf(temp.team_id, buf_list);
				AddBuf(temp.index_fort_id, buf_list);
				break;
			}			
			case "send_index_fort_lib_get_my_index_info":
			{
				send_index_fort_lib_get_my_index_info temp = (send_index_fort_lib_get_my_index_info)ob;
				break;
			}			
			case "send_index_fort_lib_get_buy_user_team_list":
			{
				send_index_fort_lib_get_buy_user_team_list temp = (send_index_fort_lib_get_buy_user_team_list)ob;
				break;
			}			
			case "send_index_fort_lib_get_buy_index_team_list":
			{
				send_index_fort_lib_get_buy_index_team_list temp = (send_index_fort_lib_get_buy_index_team_list)ob;
				break;
			}			
			case "send_index_fort_lib_repair_team":
			{
				send_index_fort_lib_repair_team temp = (send_index_fort_lib_repair_team)ob;
				break;
			}			
			case "send_index_fort_lib_over_repair_rig":
			{
				send_index_fort_lib_over_repair_rig temp = (send_index_fort_lib_over_repair_rig)ob;
				AddBuf(temp.is_money, buf_list);
				break;
			}			
			case "send_index_fort_lib_get_index_fort_shop":
			{
				send_index_fort_lib_get_index_fort_shop temp = (send_index_fort_lib_get_index_fort_shop)ob;
				break;
			}			
			case "send_index_fort_lib_exchange_index_fort":
			{
				// shop_id then num.
				send_index_fort_lib_exchange_index_fort temp = (send_index_fort_lib_exchange_index_fort)ob;
				AddBuf(temp.shop_id, buf_list);
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "send_index_fort_lib_index_recall":
			{
				send_index_fort_lib_index_recall temp = (send_index_fort_lib_index_recall)ob;
				break;
			}			
			case "send_index_fort_lib_atk_battle_fort":
			{
				// index_fort_id then is_ask; send_index_fort_lib_move_fort has the identical
				// layout.
				send_index_fort_lib_atk_battle_fort temp = (send_index_fort_lib_atk_battle_fort)ob;
				AddBuf(temp.index_fort_id, buf_list);
				AddBuf(temp.is_ask, buf_list);
				break;
			}			
			case "send_index_fort_lib_move_fort":
			{
				send_index_fort_lib_move_fort temp = (send_index_fort_lib_move_fort)ob;
				AddBuf(temp.index_fort_id, buf_list);
				AddBuf(temp.is_ask, buf_list);
				break;
			}			
			case "send_index_fort_lib_get_index_fort_list":
			{
				// x, y, then map_list_str.
				send_index_fort_lib_get_index_fort_list temp = (send_index_fort_lib_get_index_fort_list)ob;
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.map_list_str, buf_list);
				break;
			}			
			case "send_index_fort_lib_look_index_info":
			{
				send_index_fort_lib_look_index_info temp = (send_index_fort_lib_look_index_info)ob;
				AddBuf(temp.index_fort_id, buf_list);
				break;
			}			
			case "send_index_fort_lib_get_move_team":
			{
				send_index_fort_lib_get_move_team temp = (send_index_fort_lib_get_move_team)ob;
				AddBuf(temp.mission_id, buf_list);
				break;
			}			
			case "send_index_fort_lib_get_guild_info":
			{
				send_index_fort_lib_get_guild_info temp = (send_index_fort_lib_get_guild_info)ob;
				break;
			}			
			case "send_index_fort_lib_get_index_fort_list_all":
			{
				send_index_fort_lib_get_index_fort_list_all temp = (send_index_fort_lib_get_index_fort_list_all)ob;
				break;
			}			
			case "send_get_user_guild_task_list":
			{
				send_get_user_guild_task_list temp = (send_get_user_guild_task_list)ob;
				break;
			}			
			case "send_get_guild_task_reward":
			{
				send_get_guild_task_reward temp = (send_get_guild_task_reward)ob;
				break;
			}			
			case "send_accept_guild_task":
			{
				send_accept_guild_task temp = (send_accept_guild_task)ob;
				AddBuf(temp.task_id, buf_list);
				break;
			}			
			case "send_receive_guild_task":
			{
				send_receive_guild_task temp = (send_receive_guild_task)ob;
				AddBuf(temp.task_id, buf_list);
				break;
			}			
			case "send_receive_guild_goods":
			{
				send_receive_guild_goods temp = (send_receive_guild_goods)ob;
				break;
			}			
			case "send_cancel_guild_task":
			{
				send_cancel_guild_task temp = (send_cancel_guild_task)ob;
				AddBuf(temp.task_id, buf_list);
				break;
			}			
			case "send_out_guild_task":
			{
				send_out_guild_task temp = (send_out_guild_task)ob;
				break;
			}			
			case "send_get_user_score_list":
			{
				send_get_user_score_list temp = (send_get_user_score_list)ob;
				break;
			}			
			case "send_get_guild_planet_list":
			{
				send_get_guild_planet_list temp = (send_get_guild_planet_list)ob;
				AddBuf(temp.state, buf_list);
				break;
			}			
			case "send_update_planet_pro":
			{
				// plant_id then pro. send_set_planet_governor and send_update_planet_pass also
				// lead with plant_id and differ only in their second field.
				send_update_planet_pro temp = (send_update_planet_pro)ob;
				AddBuf(temp.plant_id, buf_list);
				AddBuf(temp.pro, buf_list);
				break;
			}			
			case "send_get_guild_member_list":
			{
				send_get_guild_member_list temp = (send_get_guild_member_list)ob;
				break;
			}			
			case "send_set_planet_governor":
			{
				send_set_planet_governor temp = (send_set_planet_governor)ob;
				AddBuf(temp.plant_id, buf_list);
				AddBuf(temp.user_id, buf_list);
				break;
			}			
			case "send_update_planet_pass":
			{
				send_update_planet_pass temp = (send_update_planet_pass)ob;
				AddBuf(temp.plant_id, buf_list);
				AddBuf(temp.is_no_pass, buf_list);
				break;
			}			
			case "send_get_record_posi_list":
			{
				send_get_record_posi_list temp = (send_get_record_posi_list)ob;
				break;
			}			
			case "send_edit_record_posi":
			{
				// record_posi_info, is_edit, is_del. recv_edit_record_posi writes is_edit first
				// and record_posi_info last, so the nested record sits at opposite ends in the two
				// directions.
				send_edit_record_posi temp = (send_edit_record_posi)ob;
				AddBuf(temp.record_posi_info, buf_list);
				AddBuf(temp.is_edit, buf_list);
				AddBuf(temp.is_del, buf_list);
				break;
			}			
			case "send_get_user_pic":
			{
				send_get_user_pic temp = (send_get_user_pic)ob;
				break;
			}			
			case "send_update_user_pic":
			{
				send_update_user_pic temp = (send_update_user_pic)ob;
				AddBuf(temp.head_pic_id, buf_list);
				break;
			}			
			case "send_get_user_prestige_list":
			{
				send_get_user_prestige_list temp = (send_get_user_prestige_list)ob;
				break;
			}			
			case "send_receive_prestige":
			{
				send_receive_prestige temp = (send_receive_prestige)ob;
				AddBuf(temp.map_area_id, buf_list);
				break;
			}			
			case "send_get_city_def":
			{
				send_get_city_def temp = (send_get_city_def)ob;
				break;
			}			
			case "send_set_city_def":
			{
				send_set_city_def temp = (send_set_city_def)ob;
				AddBuf(temp.hero_id_list, buf_list);
				break;
			}			
			case "send_get_word_task_list":
			{
				send_get_word_task_list temp = (send_get_word_task_list)ob;
				break;
			}			
			case "send_get_word_task_rank_list":
			{
				send_get_word_task_rank_list temp = (send_get_word_task_rank_list)ob;
				AddBuf(temp.task_id, buf_list);
				break;
			}			
			case "send_ref_user_info":
			{
				send_ref_user_info temp = (send_ref_user_info)ob;
				AddBuf(temp.goods_sort_id, buf_list);
				break;
			}			
			case "send_get_bag_list":
			{
				send_get_bag_list temp = (send_get_bag_list)ob;
				break;
			}			
			case "send_ref_user_bag":
			{
				send_ref_user_bag temp = (send_ref_user_bag)ob;
				break;
			}			
			case "send_heart_beat":
			{
				// send_heart_beat carries no fields. Its whole encoding is the flag byte 1, so the
				// message's identity has to come from outside this buffer.
				send_heart_beat temp = (send_heart_beat)ob;
				break;
			}			
			case "send_map_ui_get_city_list":
			{
				send_map_ui_get_city_list temp = (send_map_ui_get_city_list)ob;
				AddBuf(temp.map_area_id, buf_list);
				break;
			}			
			case "send_guild_invite":
			{
				send_guild_invite temp = (send_guild_invite)ob;
				AddBuf(temp.user_id, buf_list);
				break;
			}			
			case "send_agree_guild_invite":
			{
				send_agree_guild_invite temp = (send_agree_guild_invite)ob;
				AddBuf(temp.user_guild_id, buf_list);
				break;
			}			
			case "send_world_chat":
			{
				send_world_chat temp = (send_world_chat)ob;
				break;
			}			
			case "send_re_call":
			{
				send_re_call temp = (send_re_call)ob;
				AddBuf(temp.mission_id, buf_list);
				break;
			}			
			case "send_reconnection":
			{
				// Three fields: user_id, time_rub, map_area_id.
				send_reconnection temp = (send_reconnection)ob;
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.time_rub, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				break;
			}			
			case "send_update_user_name":
			{
				send_update_user_name temp = (send_update_user_name)ob;
				AddBuf(temp.user_name, buf_list);
				break;
			}			
			case "send_client_result":
			{
				send_client_result temp = (send_client_result)ob;
				// Three fields: user_pay_id, payload, transaction_id.
				AddBuf(temp.user_pay_id, buf_list);
				AddBuf(temp.payload, buf_list);
				AddBuf(temp.transaction_id, buf_list);
				break;
			}			
			case "send_add_speed_move":
			{
				// mission_id then item_id.
				send_add_speed_move temp = (send_add_speed_move)ob;
				AddBuf(temp.mission_id, buf_list);
				AddBuf(temp.item_id, buf_list);
				break;
			}			
			case "send_user_set":
			{
				// One field, set_info. If it holds a proto_set_info and binds here, it adds its
				// own flag and ten fields, the same expansion proto_user_info ends with.
				send_user_set temp = (send_user_set)ob;
				AddBuf(temp.set_info, buf_list);
				break;
			}			
			case "send_get_shop_rebate":
			{
				send_get_shop_rebate temp = (send_get_shop_rebate)ob;
				break;
			}			
			case "send_win_min":
			{
				send_win_min temp = (send_win_min)ob;
				break;
			}			
			case "send_update_push":
			{
				send_update_push temp = (send_update_push)ob;
				AddBuf(temp.push_id, buf_list);
				break;
			}			
			case "send_active_remind_type_list":
			{
				send_active_remind_type_list temp = (send_active_remind_type_list)ob;
				break;
			}			
			case "send_bind_game_center":
			{
				// Four fields: open_id, plat_id, server_id, is_cover.
				send_bind_game_center temp = (send_bind_game_center)ob;
				AddBuf(temp.open_id, buf_list);
				AddBuf(temp.plat_id, buf_list);
				AddBuf(temp.server_id, buf_list);
				AddBuf(temp.is_cover, buf_list);
				break;
			}			
			case "send_get_goods_x_y":
			{
				send_get_goods_x_y temp = (send_get_goods_x_y)ob;
				AddBuf(temp.guild_id, buf_list);
				break;
			}			
			case "send_back_problem":
			{
				// This is the last send_ case. The recv_ cases that follow go through the same
				// mechanism, so the encoder treats both directions alike.
				send_back_problem temp = (send_back_problem)ob;
				break;
			}			
			case "recv_login":
			{
				// result then is_user.
				recv_login temp = (recv_login)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.is_user, buf_list);
				break;
			}			
			case "recv_create_user":
			{
				recv_create_user temp = (recv_create_user)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_rand_name":
			{
				recv_get_rand_name temp = (recv_get_rand_name)ob;
				AddBuf(temp.name, buf_list);
				break;
			}			
			case "recv_get_battle_info":
			{
				// Four fields: battle_info, user_camps, order, is_over.
				recv_get_battle_info temp = (recv_get_battle_info)ob;
				AddBuf(temp.battle_info, buf_list);
				AddBuf(temp.user_camps, buf_list);
				AddBuf(temp.order, buf_list);
				AddBuf(temp.is_over, buf_list);
				break;
			}			
			case "recv_battle_ref_team_info":
			{
				// army_list then atk_round. recv_battle_action and recv_battle_goods likewise put
				// atk_round after their list.
				recv_battle_ref_team_info temp = (recv_battle_ref_team_info)ob;
				AddBuf(temp.army_list, buf_list);
				AddBuf(temp.atk_round, buf_list);
				break;
			}			
			case "recv_battle_over":
			{
				recv_battle_over temp = (recv_battle_over)ob;
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "recv_battle_action":
			{
				recv_battle_action temp = (recv_battle_action)ob;
				AddBuf(temp.action_list, buf_list);
				AddBuf(temp.atk_round, buf_list);
				break;
			}			
			case "recv_get_battle_video":
			{
				// Four fields. is_over leads here, while recv_get_battle_info writes is_over last.
				recv_get_battle_video temp = (recv_get_battle_video)ob;
				AddBuf(temp.is_over, buf_list);
				AddBuf(temp.battle_info, buf_list);
				AddBuf(temp.action_list, buf_list);
				AddBuf(temp.army_list, buf_list);
				break;
			}			
			case "recv_battle_skill_hit":
			{
				// posi, id, skill_num, result. result is last here, unlike most recv_ messages,
				// which start with it.
				recv_battle_skill_hit temp = (recv_battle_skill_hit)ob;
				AddBuf(temp.posi, buf_list);
				AddBuf(temp.id, buf_list);
				AddBuf(temp.skill_num, buf_list);
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_battle_goods":
			{
				recv_battle_goods temp = (recv_battle_goods)ob;
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.atk_round, buf_list);
				break;
			}			
			case "recv_battle_send_new_step":
			{
				// new_step then sort_id; recv_send_step writes new_step then new_step_sort_id.
				recv_battle_send_new_step temp = (recv_battle_send_new_step)ob;
				AddBuf(temp.new_step, buf_list);
				AddBuf(temp.sort_id, buf_list);
				break;
			}			
			case "recv_ref_battle_rig":
			{
				recv_ref_battle_rig temp = (recv_ref_battle_rig)ob;
				AddBuf(temp.bid_list, buf_list);
				break;
			}			
			case "recv_get_build_list":
			{
				// build_list then wreckage_list; recv_ref_wreckage_list carries only the latter.
				recv_get_build_list temp = (recv_get_build_list)ob;
				AddBuf(temp.build_list, buf_list);
				AddBuf(temp.wreckage_list, buf_list);
				break;
			}			
			case "recv_build_up":
			{
				// Four fields: user_build_id, time, result, mission_id.
				recv_build_up temp = (recv_build_up)ob;
				AddBuf(temp.user_build_id, buf_list);
				AddBuf(temp.time, buf_list);
				AddBuf(temp.result, buf_list);
				AddBuf(temp.mission_id, buf_list);
				break;
			}			
			case "recv_build_ref":
			{
				recv_build_ref temp = (recv_build_ref)ob;
				AddBuf(temp.build_list, buf_list);
				break;
			}			
			case "recv_get_build_res":
			{
				recv_get_build_res temp = (recv_get_build_res)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_build_cancel_up":
			{
				recv_build_cancel_up temp = (recv_build_cancel_up)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_fast_build_up":
			{
				// result, mission_id, money.
				recv_fast_build_up temp = (recv_fast_build_up)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.mission_id, buf_list);
				AddBuf(temp.money, buf_list);
				break;
			}			
			case "recv_get_user_atk_info":
			{
				// Five fields: report_list, then particle_num, metal_num and game_money_num, then
				// is_repair.
				recv_get_user_atk_info temp = (recv_get_user_atk_info)ob;
				AddBuf(temp.report_list, buf_list);
				AddBuf(temp.particle_num, buf_list);
				AddBuf(temp.metal_num, buf_list);
				AddBuf(temp.game_money_num, buf_list);
				AddBuf(temp.is_repair, buf_list);
				break;
			}			
			case "recv_show_seven_days":
			{
				recv_show_seven_days temp = (recv_show_seven_days)ob;
				AddBuf(temp.is_show, buf_list);
				break;
			}			
			case "recv_show_day_vip_exp":
			{
				recv_show_day_vip_exp temp = (recv_show_day_vip_exp)ob;
				AddBuf(temp.is_show, buf_list);
				break;
			}			
			case "recv_get_day_vip":
			{
				// Five fields; old_vip_lv and new_vip_lv end the record.
				recv_get_day_vip temp = (recv_get_day_vip)ob;
				AddBuf(temp.day_vip_exp, buf_list);
				AddBuf(temp.login_day, buf_list);
				AddBuf(temp.next_day_vip_exp, buf_list);
				AddBuf(temp.old_vip_lv, buf_list);
				AddBuf(temp.new_vip_lv, buf_list);
				break;
			}			
			case "recv_ys_lib_get_equip_list":
			{
				recv_ys_lib_get_equip_list temp = (recv_ys_lib_get_equip_list)ob;
				AddBuf(temp.rig_info, buf_list);
				break;
			}			
			case "recv_ref_wreckage_list":
			{
				recv_ref_wreckage_list temp = (recv_ref_wreckage_list)ob;
				AddBuf(temp.wreckage_list, buf_list);
				break;
			}			
			case "recv_get_fort_replace_info":
			{
				recv_get_fort_replace_info temp = (recv_get_fort_replace_info)ob;
				AddBuf(temp.equip_list, buf_list);
				break;
			}			
			case "recv_task_list":
			{
				// task_list then task_active_list; recv_ref_task carries task_list alone.
				recv_task_list temp = (recv_task_list)ob;
				AddBuf(temp.task_list, buf_list);
				AddBuf(temp.task_active_list, buf_list);
				break;
			}			
			case "recv_ref_task":
			{
				recv_ref_task temp = (recv_ref_task)ob;
				AddBuf(temp.task_list, buf_list);
				break;
			}			
			case "recv_receive_active":
			{
				recv_receive_active temp = (recv_receive_active)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_hero_list":
			{
				recv_team_hero_list temp = (recv_team_hero_list)ob;
				AddBuf(temp.hero_list, buf_list);
				break;
			}			
			case "recv_team_atk_city":
			{
				// result then limit_lv; recv_team_atk_set has the same layout.
				recv_team_atk_city temp = (recv_team_atk_city)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.limit_lv, buf_list);
				break;
			}			
			case "recv_team_atk_map_goods":
			{
				recv_team_atk_map_goods temp = (recv_team_atk_map_goods)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_atk_head_off":
			{
				recv_team_atk_head_off temp = (recv_team_atk_head_off)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_get_battle_res":
			{
				// Seven fields: x, y, need_particle, need_game_money, time, is_set, start_time.
				recv_team_get_battle_res temp = (recv_team_get_battle_res)ob;
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.need_particle, buf_list);
				AddBuf(temp.need_game_money, buf_list);
				AddBuf(temp.time, buf_list);
				AddBuf(temp.is_set, buf_list);
				AddBuf(temp.start_time, buf_list);
				break;
			}			
			case "recv_team_add_battle":
			{
				recv_team_add_battle temp = (recv_team_add_battle)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_atk_fb":
			{
				recv_team_atk_fb temp = (recv_team_atk_fb)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_atk_set":
			{
				recv_team_atk_set temp = (recv_team_atk_set)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.limit_lv, buf_list);
				break;
			}			
			case "recv_team_atk_set_walk":
			{
				recv_team_atk_set_walk temp = (recv_team_atk_set_walk)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_not_set":
			{
				recv_team_not_set temp = (recv_team_not_set)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_garrison":
			{
				recv_team_garrison temp = (recv_team_garrison)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_over_repair_rig":
			{
				// user_rig_id, need_money, result. recv_over_repair_rig writes result first, so
				// the same three names land in different positions.
				recv_team_over_repair_rig temp = (recv_team_over_repair_rig)ob;
				AddBuf(temp.user_rig_id, buf_list);
				AddBuf(temp.need_money, buf_list);
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_ref_team":
			{
				recv_team_ref_team temp = (recv_team_ref_team)ob;
				AddBuf(temp.hero_list, buf_list);
				break;
			}			
			case "recv_team_atk_arena":
			{
				recv_team_atk_arena temp = (recv_team_atk_arena)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_expedition_hero_list":
			{
				recv_team_expedition_hero_list temp = (recv_team_expedition_hero_list)ob;
				AddBuf(temp.hero_list, buf_list);
				break;
			}			
			case "recv_team_atk_famous":
			{
				recv_team_atk_famous temp = (recv_team_atk_famous)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_atk_expedition":
			{
				recv_team_atk_expedition temp = (recv_team_atk_expedition)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_begin_explore":
			{
				recv_team_begin_explore temp = (recv_team_begin_explore)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_atk_chapte":
			{
				recv_team_atk_chapte temp = (recv_team_atk_chapte)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_atk_battle_fort":
			{
				recv_team_atk_battle_fort temp = (recv_team_atk_battle_fort)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_atk_guild_fb":
			{
				recv_team_atk_guild_fb temp = (recv_team_atk_guild_fb)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_team_list":
			{
				recv_get_team_list temp = (recv_get_team_list)ob;
				AddBuf(temp.team_list, buf_list);
				break;
			}			
			case "recv_team_open_mystery":
			{
				recv_team_open_mystery temp = (recv_team_open_mystery)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_team_open_match":
			{
				recv_team_open_match temp = (recv_team_open_match)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_make_list":
			{
				// rig_list, now_rig_num, max_rig_num.
				recv_get_make_list temp = (recv_get_make_list)ob;
				AddBuf(temp.rig_list, buf_list);
				AddBuf(temp.now_rig_num, buf_list);
				AddBuf(temp.max_rig_num, buf_list);
				break;
			}			
			case "recv_make_rig":
			{
				// Four fields: rig_id, have_num, now_rig_num, user_hero_id.
				recv_make_rig temp = (recv_make_rig)ob;
				AddBuf(temp.rig_id, buf_list);
				AddBuf(temp.have_num, buf_list);
				AddBuf(temp.now_rig_num, buf_list);
				AddBuf(temp.user_hero_id, buf_list);
				break;
			}			
			case "recv_map_ui_is_head_off":
			{
				recv_map_ui_is_head_off temp = (recv_map_ui_is_head_off)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_map_ui_move_user_city":
			{
				recv_map_ui_move_user_city temp = (recv_map_ui_move_user_city)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_move_user_city_paymoney":
			{
				// result then need_money. recv_map_ui_probe, recv_reset_science,
				// recv_etie_repair_rig_line and recv_index_fort_lib_over_repair_rig share this
				// two-field layout.
				recv_move_user_city_paymoney temp = (recv_move_user_city_paymoney)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.need_money, buf_list);
				break;
			}			
			case "recv_map_ui_move_user_city_res":
			{
				recv_map_ui_move_user_city_res temp = (recv_map_ui_move_user_city_res)ob;
				AddBuf(temp.particle, buf_list);
				break;
			}			
			case "recv_transfer_user_city":
			{
				// result then map_area_id.
				recv_transfer_user_city temp = (recv_transfer_user_city)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				break;
			}			
			case "recv_lottery_prize":
			{
				recv_lottery_prize temp = (recv_lottery_prize)ob;
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "recv_lottery_result":
			{
				recv_lottery_result temp = (recv_lottery_result)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_score_goos_list":
			{
				recv_get_score_goos_list temp = (recv_get_score_goos_list)ob;
				AddBuf(temp.shop_list, buf_list);
				break;
			}			
			case "recv_lottery_prize_game_money":
			{
				// goods_list then result.
				recv_lottery_prize_game_money temp = (recv_lottery_prize_game_money)ob;
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_lottery_get_prize_list":
			{
				recv_lottery_get_prize_list temp = (recv_lottery_get_prize_list)ob;
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "recv_get_hero_list":
			{
				// max_num, hero_list, rig_type_list. recv_hero_ref_hero has the last two in the
				// same order but no max_num.
				recv_get_hero_list temp = (recv_get_hero_list)ob;
				AddBuf(temp.max_num, buf_list);
				AddBuf(temp.hero_list, buf_list);
				AddBuf(temp.rig_type_list, buf_list);
				break;
			}			
			case "recv_hero_update_rig":
			{
				recv_hero_update_rig temp = (recv_hero_update_rig)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_hero_user_rig_list":
			{
				recv_hero_user_rig_list temp = (recv_hero_user_rig_list)ob;
				AddBuf(temp.rig_list, buf_list);
				break;
			}			
			case "recv_hero_ref_hero":
			{
				recv_hero_ref_hero temp = (recv_hero_ref_hero)ob;
				AddBuf(temp.hero_list, buf_list);
				AddBuf(temp.rig_type_list, buf_list);
				break;
			}			
			case "recv_hero_out_rig":
			{
				recv_hero_out_rig temp = (recv_hero_out_rig)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_hero_out":
			{
				recv_hero_out temp = (recv_hero_out)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.user_hero_id, buf_list);
				break;
			}			
			case "recv_hero_use_exp_item":
			{
				recv_hero_use_exp_item temp = (recv_hero_use_exp_item)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_hero_update_name":
			{
				recv_hero_update_name temp = (recv_hero_update_name)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_hero_baptize_info":
			{
				// need_item_num, need_goods_list, branch_num: the same relative order as in
				// proto_type_baptize_info, but without its leading baptize_list and type.
				recv_get_hero_baptize_info temp = (recv_get_hero_baptize_info)ob;
				AddBuf(temp.need_item_num, buf_list);
				AddBuf(temp.need_goods_list, buf_list);
				AddBuf(temp.branch_num, buf_list);
				break;
			}			
			case "recv_baptize_hero":
			{
				// result then baptize_list.
				recv_baptize_hero temp = (recv_baptize_hero)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.baptize_list, buf_list);
				break;
			}			
			case "recv_lock_hero_baptize":
			{
				// need_item_num then result.
				recv_lock_hero_baptize temp = (recv_lock_hero_baptize)ob;
				AddBuf(temp.need_item_num, buf_list);
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_save_baptize_hero":
			{
				recv_save_baptize_hero temp = (recv_save_baptize_hero)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_science_science_list":
			{
				// Four fields: science_list, battle_sp, max_sp, sp_speed.
				recv_science_science_list temp = (recv_science_science_list)ob;
				AddBuf(temp.science_list, buf_list);
				AddBuf(temp.battle_sp, buf_list);
				AddBuf(temp.max_sp, buf_list);
				AddBuf(temp.sp_speed, buf_list);
				break;
			}			
			case "recv_science_ref":
			{
				recv_science_ref temp = (recv_science_ref)ob;
				AddBuf(temp.science_list, buf_list);
				break;
			}			
			case "recv_reset_science":
			{
				recv_reset_science temp = (recv_reset_science)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.need_money, buf_list);
				break;
			}			
			case "recv_get_mission_list":
			{
				recv_get_mission_list temp = (recv_get_mission_list)ob;
				AddBuf(temp.mission_list, buf_list);
				break;
			}			
			case "recv_ref_mission_list":
			{
				recv_ref_mission_list temp = (recv_ref_mission_list)ob;
				AddBuf(temp.mission_info, buf_list);
				break;
			}			
			case "recv_get_battle_report":
			{
				recv_get_battle_report temp = (recv_get_battle_report)ob;
				AddBuf(temp.report_info, buf_list);
				break;
			}			
			case "recv_get_video_report":
			{
				recv_get_video_report temp = (recv_get_video_report)ob;
				AddBuf(temp.report_info, buf_list);
				break;
			}			
			case "recv_get_battle_report_list":
			{
				recv_get_battle_report_list temp = (recv_get_battle_report_list)ob;
				AddBuf(temp.report_list, buf_list);
				break;
			}			
			case "recv_report_peak_battle":
			{
				recv_report_peak_battle temp = (recv_report_peak_battle)ob;
				AddBuf(temp.report_list, buf_list);
				break;
			}			
			case "recv_get_user_rig_list":
			{
				// rig_list, max_rig_num, max_equip_lv.
				recv_get_user_rig_list temp = (recv_get_user_rig_list)ob;
				AddBuf(temp.rig_list, buf_list);
				AddBuf(temp.max_rig_num, buf_list);
				AddBuf(temp.max_equip_lv, buf_list);
				break;
			}			
			case "recv_up_user_rig_equip":
			{
				recv_up_user_rig_equip temp = (recv_up_user_rig_equip)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_up_rig_rank":
			{
				recv_up_rig_rank temp = (recv_up_rig_rank)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_ref_rig_info":
			{
				recv_ref_rig_info temp = (recv_ref_rig_info)ob;
				AddBuf(temp.rig_list, buf_list);
				break;
			}			
			case "recv_update_formation":
			{
				recv_update_formation temp = (recv_update_formation)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_rig_cabin_get_formation_list":
			{
				recv_rig_cabin_get_formation_list temp = (recv_rig_cabin_get_formation_list)ob;
				AddBuf(temp.formation_list, buf_list);
				break;
			}			
			case "recv_rig_cabin_ui_out":
			{
				// result then user_rig_id.
				recv_rig_cabin_ui_out temp = (recv_rig_cabin_ui_out)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.user_rig_id, buf_list);
				break;
			}			
			case "recv_get_baptize_info":
			{
				recv_get_baptize_info temp = (recv_get_baptize_info)ob;
				AddBuf(temp.type_list, buf_list);
				break;
			}			
			case "recv_baptize_rig":
			{
				// result, type, baptize_list.
				recv_baptize_rig temp = (recv_baptize_rig)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.type, buf_list);
				AddBuf(temp.baptize_list, buf_list);
				break;
			}			
			case "recv_lock_baptize":
			{
				// Five fields ending with result: type, position, need_item_num, is_lock, result.
				recv_lock_baptize temp = (recv_lock_baptize)ob;
				AddBuf(temp.type, buf_list);
				AddBuf(temp.position, buf_list);
				AddBuf(temp.need_item_num, buf_list);
				AddBuf(temp.is_lock, buf_list);
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_save_baptize_rig":
			{
				recv_save_baptize_rig temp = (recv_save_baptize_rig)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_repair_rig_list":
			{
				// Five fields: max_num, rig_list, need_item_num, now_item_num, is_auto_repair.
				recv_get_repair_rig_list temp = (recv_get_repair_rig_list)ob;
				AddBuf(temp.max_num, buf_list);
				AddBuf(temp.rig_list, buf_list);
				AddBuf(temp.need_item_num, buf_list);
				AddBuf(temp.now_item_num, buf_list);
				AddBuf(temp.is_auto_repair, buf_list);
				break;
			}			
			case "recv_over_repair_rig":
			{
				// result, user_rig_id, need_money.
				recv_over_repair_rig temp = (recv_over_repair_rig)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.user_rig_id, buf_list);
				AddBuf(temp.need_money, buf_list);
				break;
			}			
			case "recv_etie_repair_rig_line":
			{
				recv_etie_repair_rig_line temp = (recv_etie_repair_rig_line)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.need_money, buf_list);
				break;
			}			
			case "recv_get_explore_info":
			{
				recv_get_explore_info temp = (recv_get_explore_info)ob;
				AddBuf(temp.area_list, buf_list);
				break;
			}			
			case "recv_receive_explore":
			{
				// area_id, planet_id, result.
				recv_receive_explore temp = (recv_receive_explore)ob;
				AddBuf(temp.area_id, buf_list);
				AddBuf(temp.planet_id, buf_list);
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_explore_planet_info":
			{
				recv_get_explore_planet_info temp = (recv_get_explore_planet_info)ob;
				AddBuf(temp.explore_planet_info, buf_list);
				break;
			}			
			case "recv_hero_root_list":
			{
				// Six fields; hero_list leads and hero_famous_id is last.
				recv_hero_root_list temp = (recv_hero_root_list)ob;
				AddBuf(temp.hero_list, buf_list);
				AddBuf(temp.ref_time, buf_list);
				AddBuf(temp.max_num, buf_list);
				AddBuf(temp.now_num, buf_list);
				AddBuf(temp.need_money, buf_list);
				AddBuf(temp.hero_famous_id, buf_list);
				break;
			}			
			case "recv_update_hero_root":
			{
				recv_update_hero_root temp = (recv_update_hero_root)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_recruit_hero":
			{
				// result then position.
				recv_recruit_hero temp = (recv_recruit_hero)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.position, buf_list);
				break;
			}			
			// This label has to equal the type's Name exactly, because string comparison in a
			// switch is ordinal and case-sensitive. Renaming the type without changing the label
			// sends its instances to the default branch.
			case "recv_get_shop_listt":
			{
				recv_get_shop_listt temp = (recv_get_shop_listt)ob;
				AddBuf(temp.shop_list, buf_list);
				break;
			}			
			case "recv_ref_shop_list":
			{
				// id then now_num.
				recv_ref_shop_list temp = (recv_ref_shop_list)ob;
				AddBuf(temp.id, buf_list);
				AddBuf(temp.now_num, buf_list);
				break;
			}			
			case "recv_get_gift_list":
			{
				// pay_list then ref_time.
				recv_get_gift_list temp = (recv_get_gift_list)ob;
				AddBuf(temp.pay_list, buf_list);
				AddBuf(temp.ref_time, buf_list);
				break;
			}			
			case "recv_get_frist_pay_goods_list":
			{
				// goods_list then is_ok.
				recv_get_frist_pay_goods_list temp = (recv_get_frist_pay_goods_list)ob;
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.is_ok, buf_list);
				break;
			}			
			case "recv_receive_frist_pay":
			{
				recv_receive_frist_pay temp = (recv_receive_frist_pay)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_ref_pay_list":
			{
				recv_ref_pay_list temp = (recv_ref_pay_list)ob;
				AddBuf(temp.pay_list, buf_list);
				break;
			}			
			case "recv_get_planet_area_list":
			{
				// Three members: area_list, mission_list, active_map_goods_list.
				recv_get_planet_area_list temp = (recv_get_planet_area_list)ob;
				AddBuf(temp.area_list, buf_list);
				AddBuf(temp.mission_list, buf_list);
				AddBuf(temp.active_map_goods_list, buf_list);
				break;
			}			
			case "recv_get_area_detailed_info":
			{
				// recv_get_area_detailed_info writes 18 fields: eleven counts, then two guild
				// triples (area_ then star_, each as id, icon_id, name), then explore_area_info.
				recv_get_area_detailed_info temp = (recv_get_area_detailed_info)ob;
				AddBuf(temp.planet_num, buf_list);
				AddBuf(temp.guild_city_num, buf_list);
				AddBuf(temp.enemy_city_num, buf_list);
				AddBuf(temp.met_num, buf_list);
				AddBuf(temp.par_num, buf_list);
				AddBuf(temp.foe_num, buf_list);
				AddBuf(temp.box_num, buf_list);
				AddBuf(temp.my_team_num, buf_list);
				AddBuf(temp.guild_team_num, buf_list);
				AddBuf(temp.enemy_team_num, buf_list);
				AddBuf(temp.battle_num, buf_list);
				AddBuf(temp.area_guild_id, buf_list);
				AddBuf(temp.area_guild_icon_id, buf_list);
				AddBuf(temp.area_guild_name, buf_list);
				AddBuf(temp.star_guild_id, buf_list);
				AddBuf(temp.star_guild_icon_id, buf_list);
				AddBuf(temp.star_guild_name, buf_list);
				AddBuf(temp.explore_area_info, buf_list);
				break;
			}			
			case "recv_get_fb_list":
			{
				// fb_list, buy_num, buy_num_max, need_money. recv_ref_fb_info has the same layout,
				// with fb_info in place of fb_list.
				recv_get_fb_list temp = (recv_get_fb_list)ob;
				AddBuf(temp.fb_list, buf_list);
				AddBuf(temp.buy_num, buf_list);
				AddBuf(temp.buy_num_max, buf_list);
				AddBuf(temp.need_money, buf_list);
				break;
			}			
			case "recv_ref_fb_info":
			{
				recv_ref_fb_info temp = (recv_ref_fb_info)ob;
				AddBuf(temp.fb_info, buf_list);
				AddBuf(temp.buy_num, buf_list);
				AddBuf(temp.buy_num_max, buf_list);
				AddBuf(temp.need_money, buf_list);
				break;
			}			
			case "recv_buy_fb_num":
			{
				recv_buy_fb_num temp = (recv_buy_fb_num)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_create_guild":
			{
				recv_create_guild temp = (recv_create_guild)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_guild_list":
			{
				// guild_list then need_game_money.
				recv_get_guild_list temp = (recv_get_guild_list)ob;
				AddBuf(temp.guild_list, buf_list);
				AddBuf(temp.need_game_money, buf_list);
				break;
			}			
			case "recv_app_join_guild":
			{
				recv_app_join_guild temp = (recv_app_join_guild)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_guild_info":
			{
				recv_get_guild_info temp = (recv_get_guild_info)ob;
				// One field, user_guild_info; recv_ref_guild_info appends user_id after it.
				AddBuf(temp.user_guild_info, buf_list);
				break;
			}			
			case "recv_get_user_guild_app_list":
			{
				recv_get_user_guild_app_list temp = (recv_get_user_guild_app_list)ob;
				AddBuf(temp.app_list, buf_list);
				break;
			}			
			case "recv_update_user_guild_app":
			{
				// result then user_guild_appid.
				recv_update_user_guild_app temp = (recv_update_user_guild_app)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.user_guild_appid, buf_list);
				break;
			}			
			case "recv_update_guild_info":
			{
				recv_update_guild_info temp = (recv_update_guild_info)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_ref_guild_member_list":
			{
				// member_list then now_post.
				recv_ref_guild_member_list temp = (recv_ref_guild_member_list)ob;
				AddBuf(temp.member_list, buf_list);
				AddBuf(temp.now_post, buf_list);
				break;
			}			
			case "recv_ref_guild_list":
			{
				recv_ref_guild_list temp = (recv_ref_guild_list)ob;
				AddBuf(temp.guild_list, buf_list);
				break;
			}			
			case "recv_guild_report_list":
			{
				recv_guild_report_list temp = (recv_guild_report_list)ob;
				AddBuf(temp.report_list, buf_list);
				break;
			}			
			case "recv_ref_guild_info":
			{
				recv_ref_guild_info temp = (recv_ref_guild_info)ob;
				AddBuf(temp.user_guild_info, buf_list);
				AddBuf(temp.user_id, buf_list);
				break;
			}			
			case "recv_guild_shop_list":
			{
				recv_guild_shop_list temp = (recv_guild_shop_list)ob;
				AddBuf(temp.shop_list, buf_list);
				break;
			}			
			case "recv_get_exchange_list":
			{
				recv_get_exchange_list temp = (recv_get_exchange_list)ob;
				AddBuf(temp.shop_list, buf_list);
				break;
			}			
			case "recv_guild_exchange_goods":
			{
				recv_guild_exchange_goods temp = (recv_guild_exchange_goods)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_use_icon_list":
			{
				recv_get_use_icon_list temp = (recv_get_use_icon_list)ob;
				AddBuf(temp.icon_list, buf_list);
				break;
			}			
			case "recv_ref_guild_log_list":
			{
				recv_ref_guild_log_list temp = (recv_ref_guild_log_list)ob;
				AddBuf(temp.log_list, buf_list);
				break;
			}			
			case "recv_get_chat_list":
			{
				recv_get_chat_list temp = (recv_get_chat_list)ob;
				AddBuf(temp.chat_list, buf_list);
				break;
			}			
			case "recv_get_mail_list":
			{
				recv_get_mail_list temp = (recv_get_mail_list)ob;
				AddBuf(temp.mail_list, buf_list);
				break;
			}			
			case "recv_get_friend_list":
			{
				// Three fields: friend_list, back_list, chat_list. recv_ref_friend_list has the
				// first two only.
				recv_get_friend_list temp = (recv_get_friend_list)ob;
				AddBuf(temp.friend_list, buf_list);
				AddBuf(temp.back_list, buf_list);
				AddBuf(temp.chat_list, buf_list);
				break;
			}			
			case "recv_add_friend":
			{
				recv_add_friend temp = (recv_add_friend)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_private_chat_info":
			{
				recv_get_private_chat_info temp = (recv_get_private_chat_info)ob;
				AddBuf(temp.chat_info_list, buf_list);
				break;
			}			
			case "recv_ref_private_chat_info":
			{
				recv_ref_private_chat_info temp = (recv_ref_private_chat_info)ob;
				AddBuf(temp.chat_info, buf_list);
				break;
			}			
			case "recv_search_user_list":
			{
				recv_search_user_list temp = (recv_search_user_list)ob;
				AddBuf(temp.user_list, buf_list);
				break;
			}			
			case "recv_private_chat":
			{
				recv_private_chat temp = (recv_private_chat)ob;
				// result then content.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.content, buf_list);
				break;
			}			
			case "recv_agree_user_friend_ask":
			{
				recv_agree_user_friend_ask temp = (recv_agree_user_friend_ask)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_ref_friend_list":
			{
				recv_ref_friend_list temp = (recv_ref_friend_list)ob;
				AddBuf(temp.friend_list, buf_list);
				AddBuf(temp.back_list, buf_list);
				break;
			}			
			case "recv_get_activity_day_info":
			{
				recv_get_activity_day_info temp = (recv_get_activity_day_info)ob;
				AddBuf(temp.activity_day_info_list, buf_list);
				break;
			}			
			case "recv_activity_receive_day":
			{
				// day_num then result.
				recv_activity_receive_day temp = (recv_activity_receive_day)ob;
				AddBuf(temp.day_num, buf_list);
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_use_code":
			{
				recv_use_code temp = (recv_use_code)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_sell_goods":
			{
				recv_sell_goods temp = (recv_sell_goods)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_use_goods":
			{
				recv_use_goods temp = (recv_use_goods)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_map_ui_probe":
			{
				recv_map_ui_probe temp = (recv_map_ui_probe)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.need_money, buf_list);
				break;
			}			
			case "recv_map_ui_probe_map_info":
			{
				// recv_map_ui_probe_map_info writes 18 fields. id and map_sort_id appear in the
				// middle, after is_danger, and last_time ends the record.
				recv_map_ui_probe_map_info temp = (recv_map_ui_probe_map_info)ob;
				AddBuf(temp.fire_power, buf_list);
				AddBuf(temp.user_list, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.now_num, buf_list);
				AddBuf(temp.spy_lv, buf_list);
				AddBuf(temp.spy_time, buf_list);
				AddBuf(temp.is_danger, buf_list);
				AddBuf(temp.id, buf_list);
				AddBuf(temp.map_sort_id, buf_list);
				AddBuf(temp.atk, buf_list);
				AddBuf(temp.hp, buf_list);
				AddBuf(temp.range, buf_list);
				AddBuf(temp.info, buf_list);
				AddBuf(temp.npc_pic, buf_list);
				AddBuf(temp.npc_name, buf_list);
				AddBuf(temp.tip_info, buf_list);
				AddBuf(temp.target_info, buf_list);
				AddBuf(temp.last_time, buf_list);
				break;
			}			
			case "recv_now_new_guide":
			{
				recv_now_new_guide temp = (recv_now_new_guide)ob;
				// next_step, now_step, sort.
				AddBuf(temp.next_step, buf_list);
				AddBuf(temp.now_step, buf_list);
				AddBuf(temp.sort, buf_list);
				break;
			}			
			case "recv_get_vip_info":
			{
				// Four fields: vip_lv, vip_exp, vip_list, max_vip_lv.
				recv_get_vip_info temp = (recv_get_vip_info)ob;
				AddBuf(temp.vip_lv, buf_list);
				AddBuf(temp.vip_exp, buf_list);
				AddBuf(temp.vip_list, buf_list);
				AddBuf(temp.max_vip_lv, buf_list);
				break;
			}			
			case "recv_re_vip_goods":
			{
				recv_re_vip_goods temp = (recv_re_vip_goods)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_task_navigate_list":
			{
				recv_task_navigate_list temp = (recv_task_navigate_list)ob;
				AddBuf(temp.task_list, buf_list);
				break;
			}			
			case "recv_cctv_move":
			{
				recv_cctv_move temp = (recv_cctv_move)ob;
				// notice_info, notice_id, parameter_list.
				AddBuf(temp.notice_info, buf_list);
				AddBuf(temp.notice_id, buf_list);
				AddBuf(temp.parameter_list, buf_list);
				break;
			}			
			case "recv_day_pay_goods":
			{
				recv_day_pay_goods temp = (recv_day_pay_goods)ob;
				// pay_info then is_hide.
				AddBuf(temp.pay_info, buf_list);
				AddBuf(temp.is_hide, buf_list);
				break;
			}			
			case "recv_pay_moeny":
			{
				recv_pay_moeny temp = (recv_pay_moeny)ob;
				// result then pay_id.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.pay_id, buf_list);
				break;
			}			
			case "recv_friend_ask":
			{
				recv_friend_ask temp = (recv_friend_ask)ob;
				AddBuf(temp.user_ask_info, buf_list);
				break;
			}			
			case "recv_guild_ask":
			{
				recv_guild_ask temp = (recv_guild_ask)ob;
				// user_ask_info then guild_info, two members written one after the other.
				AddBuf(temp.user_ask_info, buf_list);
				AddBuf(temp.guild_info, buf_list);
				break;
			}			
			case "recv_map_res_data_get_mine_info":
			{
				recv_map_res_data_get_mine_info temp = (recv_map_res_data_get_mine_info)ob;
				// Seven fields; mine_list is last, after guild_name.
				AddBuf(temp.mine_name, buf_list);
				AddBuf(temp.mine_time, buf_list);
				AddBuf(temp.mine_num, buf_list);
				AddBuf(temp.mine_num_speed, buf_list);
				AddBuf(temp.allow_num, buf_list);
				AddBuf(temp.guild_name, buf_list);
				AddBuf(temp.mine_list, buf_list);
				break;
			}			
			case "recv_map_res_data_get_team_list":
			{
				recv_map_res_data_get_team_list temp = (recv_map_res_data_get_team_list)ob;
				AddBuf(temp.hero_list, buf_list);
				break;
			}			
			case "recv_map_res_data_ref_mine_info":
			{
				recv_map_res_data_ref_mine_info temp = (recv_map_res_data_ref_mine_info)ob;
				AddBuf(temp.mine_info, buf_list);
				break;
			}			
			case "recv_map_res_data_get_res_num":
			{
				recv_map_res_data_get_res_num temp = (recv_map_res_data_get_res_num)ob;
				AddBuf(temp.num, buf_list);
				break;
			}			
			case "recv_get_stargate_list":
			{
				recv_get_stargate_list temp = (recv_get_stargate_list)ob;
				// Five fields; gate_list is last.
				AddBuf(temp.begin_time, buf_list);
				AddBuf(temp.end_time, buf_list);
				AddBuf(temp.is_ok, buf_list);
				AddBuf(temp.is_receive, buf_list);
				AddBuf(temp.gate_list, buf_list);
				break;
			}			
			case "recv_get_star_goods":
			{
				recv_get_star_goods temp = (recv_get_star_goods)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_map_event_info":
			{
				recv_get_map_event_info temp = (recv_get_map_event_info)ob;
				// Seven fields: info, npc_pic, npc_name, tip_info, target_info, target_name,
				// goods_list. The first five names also appear, in the same order, inside
				// recv_map_ui_probe_map_info.
				AddBuf(temp.info, buf_list);
				AddBuf(temp.npc_pic, buf_list);
				AddBuf(temp.npc_name, buf_list);
				AddBuf(temp.tip_info, buf_list);
				AddBuf(temp.target_info, buf_list);
				AddBuf(temp.target_name, buf_list);
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "recv_get_expedition_info":
			{
				// Seven fields, with user_list first and goods_list last.
				recv_get_expedition_info temp = (recv_get_expedition_info)ob;
				AddBuf(temp.user_list, buf_list);
				AddBuf(temp.total_num, buf_list);
				AddBuf(temp.is_big_box, buf_list);
				AddBuf(temp.ref_num, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.battle_position, buf_list);
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "recv_expedtiion_receive_goods_box":
			{
				recv_expedtiion_receive_goods_box temp = (recv_expedtiion_receive_goods_box)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_mystery_shop_list":
			{
				// shop_list, ref_Time, need_money, with ref_Time written in the capitalisation the
				// type declares.
				recv_get_mystery_shop_list temp = (recv_get_mystery_shop_list)ob;
				AddBuf(temp.shop_list, buf_list);
				AddBuf(temp.ref_Time, buf_list);
				AddBuf(temp.need_money, buf_list);
				break;
			}			
			case "recv_mystery_buy_shop":
			{
				// shop_id then result.
				recv_mystery_buy_shop temp = (recv_mystery_buy_shop)ob;
				AddBuf(temp.shop_id, buf_list);
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_ref_shop_mystery":
			{
				recv_ref_shop_mystery temp = (recv_ref_shop_mystery)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_cargo_info":
			{
				// Seven fields: plane_tlist, cargo_list, then max_cargo_rig_num,
				// now_cargo_rig_num, add_cargo_need_money, then x and y.
				recv_get_cargo_info temp = (recv_get_cargo_info)ob;
				AddBuf(temp.plane_tlist, buf_list);
				AddBuf(temp.cargo_list, buf_list);
				AddBuf(temp.max_cargo_rig_num, buf_list);
				AddBuf(temp.now_cargo_rig_num, buf_list);
				AddBuf(temp.add_cargo_need_money, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				break;
			}			
			case "recv_ref_cargo_info":
			{
				recv_ref_cargo_info temp = (recv_ref_cargo_info)ob;
				AddBuf(temp.goods_info, buf_list);
				break;
			}			
			case "recv_buy_cargo":
			{
				// The three cargo counters come in the same order as in recv_get_cargo_info,
				// followed by result.
				recv_buy_cargo temp = (recv_buy_cargo)ob;
				AddBuf(temp.max_cargo_rig_num, buf_list);
				AddBuf(temp.now_cargo_rig_num, buf_list);
				AddBuf(temp.add_cargo_need_money, buf_list);
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_arean_info":
			{
				// Eight fields: five scalars, then user_list, hero_list, log_list.
				recv_get_arean_info temp = (recv_get_arean_info)ob;
				AddBuf(temp.my_rank, buf_list);
				AddBuf(temp.now_atk_num, buf_list);
				AddBuf(temp.max_atk_num, buf_list);
				AddBuf(temp.receive_state, buf_list);
				AddBuf(temp.need_money, buf_list);
				AddBuf(temp.user_list, buf_list);
				AddBuf(temp.hero_list, buf_list);
				AddBuf(temp.log_list, buf_list);
				break;
			}			
			case "recv_arean_lib_receive_goods":
			{
				recv_arean_lib_receive_goods temp = (recv_arean_lib_receive_goods)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_arean_lib_get_rank_list":
			{
				recv_arean_lib_get_rank_list temp = (recv_arean_lib_get_rank_list)ob;
				AddBuf(temp.arean_list, buf_list);
				break;
			}			
			case "recv_set_arean":
			{
				recv_set_arean temp = (recv_set_arean)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_buy_arean_num":
			{
				recv_buy_arean_num temp = (recv_buy_arean_num)ob;
				// result then max_atk_num.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.max_atk_num, buf_list);
				break;
			}			
			case "recv_get_hero_famous_info":
			{
				recv_get_hero_famous_info temp = (recv_get_hero_famous_info)ob;
				AddBuf(temp.hero_info, buf_list);
				break;
			}			
			case "recv_recruito_famous":
			{
				recv_recruito_famous temp = (recv_recruito_famous)ob;
				// hero_id then result.
				AddBuf(temp.hero_id, buf_list);
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_hero_famous_lib_send_item":
			{
				recv_hero_famous_lib_send_item temp = (recv_hero_famous_lib_send_item)ob;
				// result then good_num.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.good_num, buf_list);
				break;
			}			
			case "recv_get_hero_famous_list":
			{
				recv_get_hero_famous_list temp = (recv_get_hero_famous_list)ob;
				// Four fields: now_atk_num, max_atk_num, hero_list, need_money.
				AddBuf(temp.now_atk_num, buf_list);
				AddBuf(temp.max_atk_num, buf_list);
				AddBuf(temp.hero_list, buf_list);
				AddBuf(temp.need_money, buf_list);
				break;
			}			
			case "recv_buy_atk_hero_famous":
			{
				recv_buy_atk_hero_famous temp = (recv_buy_atk_hero_famous)ob;
				// result then atk_num.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.atk_num, buf_list);
				break;
			}			
			case "recv_get_build_task_list":
			{
				// Five fields; task_list is third.
				recv_get_build_task_list temp = (recv_get_build_task_list)ob;
				AddBuf(temp.ref_time, buf_list);
				AddBuf(temp.need_money, buf_list);
				AddBuf(temp.task_list, buf_list);
				AddBuf(temp.task_num, buf_list);
				AddBuf(temp.buy_task_need_money, buf_list);
				break;
			}			
			case "recv_build_lib_begion_task":
			{
				recv_build_lib_begion_task temp = (recv_build_lib_begion_task)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_ref_build_task":
			{
				recv_ref_build_task temp = (recv_ref_build_task)ob;
				AddBuf(temp.task_list, buf_list);
				break;
			}			
			case "recv_get_chapter_info":
			{
				// Nine fields, with chapter_name first and battle_tool last.
				recv_get_chapter_info temp = (recv_get_chapter_info)ob;
				AddBuf(temp.chapter_name, buf_list);
				AddBuf(temp.chapter_id, buf_list);
				AddBuf(temp.level_list, buf_list);
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.is_receive, buf_list);
				AddBuf(temp.limit_build_lv, buf_list);
				AddBuf(temp.build_lv, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.battle_tool, buf_list);
				break;
			}			
			case "recv_receive_chapter":
			{
				recv_receive_chapter temp = (recv_receive_chapter)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_up_lv_info":
			{
				// These are the same five names in the same order as proto_unlock_fun_info, but
				// written directly into this message rather than as a nested object. There is
				// therefore no second flag byte before need_unLock_lv.
				recv_get_up_lv_info temp = (recv_get_up_lv_info)ob;
				AddBuf(temp.need_unLock_lv, buf_list);
				AddBuf(temp.new_step, buf_list);
				AddBuf(temp.new_step_sort_id, buf_list);
				AddBuf(temp.pic, buf_list);
				AddBuf(temp.name, buf_list);
				break;
			}			
			case "recv_story_lib_now_new_guide":
			{
				recv_story_lib_now_new_guide temp = (recv_story_lib_now_new_guide)ob;
				// next_step, army_id, story_info, head_pic.
				AddBuf(temp.next_step, buf_list);
				AddBuf(temp.army_id, buf_list);
				AddBuf(temp.story_info, buf_list);
				AddBuf(temp.head_pic, buf_list);
				break;
			}			
			case "recv_get_activity_type_list":
			{
				recv_get_activity_type_list temp = (recv_get_activity_type_list)ob;
				AddBuf(temp.activity_list, buf_list);
				break;
			}			
			case "recv_get_activity_list":
			{
				recv_get_activity_list temp = (recv_get_activity_list)ob;
				// Five fields: active_list, receive_state, rank_list, my_rank, my_value.
				AddBuf(temp.active_list, buf_list);
				AddBuf(temp.receive_state, buf_list);
				AddBuf(temp.rank_list, buf_list);
				AddBuf(temp.my_rank, buf_list);
				AddBuf(temp.my_value, buf_list);
				break;
			}			
			case "recv_rec_lib_get_activity_rec_info":
			{
				recv_rec_lib_get_activity_rec_info temp = (recv_rec_lib_get_activity_rec_info)ob;
				// rec_list, week_day, need_money.
				AddBuf(temp.rec_list, buf_list);
				AddBuf(temp.week_day, buf_list);
				AddBuf(temp.need_money, buf_list);
				break;
			}			
			case "recv_rec_lib_user_rec":
			{
				recv_rec_lib_user_rec temp = (recv_rec_lib_user_rec)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_repair_rec":
			{
				recv_repair_rec temp = (recv_repair_rec)ob;
				// result then week_day.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.week_day, buf_list);
				break;
			}			
			case "recv_get_city_pic_list":
			{
				recv_get_city_pic_list temp = (recv_get_city_pic_list)ob;
				AddBuf(temp.city_pic_list, buf_list);
				break;
			}			
			case "recv_update_account":
			{
				recv_update_account temp = (recv_update_account)ob;
				// Four fields: result, then new_acc_id, new_pwd and tel in the same relative order
				// as in send_update_account, without plat and code.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.new_acc_id, buf_list);
				AddBuf(temp.new_pwd, buf_list);
				AddBuf(temp.tel, buf_list);
				break;
			}			
			case "recv_stargate_lib_get_open_list":
			{
				recv_stargate_lib_get_open_list temp = (recv_stargate_lib_get_open_list)ob;
				AddBuf(temp.plant_list, buf_list);
				break;
			}			
			case "recv_stargate_lib_get_user_list":
			{
				recv_stargate_lib_get_user_list temp = (recv_stargate_lib_get_user_list)ob;
				AddBuf(temp.guild_list, buf_list);
				break;
			}			
			case "recv_ys_lib_get_replace_info":
			{
				recv_ys_lib_get_replace_info temp = (recv_ys_lib_get_replace_info)ob;
				// equip_list, reset_need_game_money, inherit_need_money.
				AddBuf(temp.equip_list, buf_list);
				AddBuf(temp.reset_need_game_money, buf_list);
				AddBuf(temp.inherit_need_money, buf_list);
				break;
			}			
			case "recv_get_rank_info":
			{
				recv_get_rank_info temp = (recv_get_rank_info)ob;
				// my_rank then user_list.
				AddBuf(temp.my_rank, buf_list);
				AddBuf(temp.user_list, buf_list);
				break;
			}			
			case "recv_get_guild_rank_info":
			{
				recv_get_guild_rank_info temp = (recv_get_guild_rank_info)ob;
				AddBuf(temp.guild_list, buf_list);
				break;
			}			
			case "recv_get_buy_res_info":
			{
				recv_get_buy_res_info temp = (recv_get_buy_res_info)ob;
				AddBuf(temp.res_list, buf_list);
				break;
			}			
			case "recv_buy_res":
			{
				recv_buy_res temp = (recv_buy_res)ob;
				// Four fields: result, num, buy_num, goods_sort_id.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.num, buf_list);
				AddBuf(temp.buy_num, buf_list);
				AddBuf(temp.goods_sort_id, buf_list);
				break;
			}			
			case "recv_get_battlefort_list":
			{
				recv_get_battlefort_list temp = (recv_get_battlefort_list)ob;
				// Seven fields; battle_fort_list is first and the two rank lists are last.
				AddBuf(temp.battle_fort_list, buf_list);
				AddBuf(temp.begin_time, buf_list);
				AddBuf(temp.end_time, buf_list);
				AddBuf(temp.max_num, buf_list);
				AddBuf(temp.now_num, buf_list);
				AddBuf(temp.guild_rank_list, buf_list);
				AddBuf(temp.user_rank_list, buf_list);
				break;
			}			
			case "recv_battle_fort_lib_get_user_list":
			{
				recv_battle_fort_lib_get_user_list temp = (recv_battle_fort_lib_get_user_list)ob;
				AddBuf(temp.guild_list, buf_list);
				break;
			}			
			case "recv_battle_fort_lib_ref_battlefort_info":
			{
				recv_battle_fort_lib_ref_battlefort_info temp = (recv_battle_fort_lib_ref_battlefort_info)ob;
				// Six fields; guild_rank_list and user_rank_list again close the record, as in
				// recv_get_battlefort_list.
				AddBuf(temp.begin_time, buf_list);
				AddBuf(temp.end_time, buf_list);
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.battle_fort_info, buf_list);
				AddBuf(temp.guild_rank_list, buf_list);
				AddBuf(temp.user_rank_list, buf_list);
				break;
			}			
			case "recv_ref_team_num":
			{
				recv_ref_team_num temp = (recv_ref_team_num)ob;
				// is_index then now_num.
				AddBuf(temp.is_index, buf_list);
				AddBuf(temp.now_num, buf_list);
				break;
			}			
			case "recv_get_battle_fort_power":
			{
				recv_get_battle_fort_power temp = (recv_get_battle_fort_power)ob;
				// use_power, max_power, ref_time.
				AddBuf(temp.use_power, buf_list);
				AddBuf(temp.max_power, buf_list);
				AddBuf(temp.ref_time, buf_list);
				break;
			}			
			case "recv_get_month_list":
			{
				recv_get_month_list temp = (recv_get_month_list)ob;
				// pay_list then pay_game_id.
				AddBuf(temp.pay_list, buf_list);
				AddBuf(temp.pay_game_id, buf_list);
				break;
			}			
			case "recv_receive_month_goods":
			{
				recv_receive_month_goods temp = (recv_receive_month_goods)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_formation_list":
			{
				recv_get_formation_list temp = (recv_get_formation_list)ob;
				AddBuf(temp.formation_list, buf_list);
				break;
			}			
			case "recv_guild_lib_get_fb_info":
			{
				recv_guild_lib_get_fb_info temp = (recv_guild_lib_get_fb_info)ob;
				// Six fields: fb_list, now_num, max_num, battle_id, fb_id, hard.
				AddBuf(temp.fb_list, buf_list);
				AddBuf(temp.now_num, buf_list);
				AddBuf(temp.max_num, buf_list);
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.fb_id, buf_list);
				AddBuf(temp.hard, buf_list);
				break;
			}			
			case "recv_guild_lib_ref_fb_list":
			{
				recv_guild_lib_ref_fb_list temp = (recv_guild_lib_ref_fb_list)ob;
				AddBuf(temp.fb_list, buf_list);
				break;
			}			
			case "recv_mystery_lib_get_mystery_info":
			{
				recv_mystery_lib_get_mystery_info temp = (recv_mystery_lib_get_mystery_info)ob;
				// Seven fields, from goodslist to db_mystery_id.
				AddBuf(temp.goodslist, buf_list);
				AddBuf(temp.begin_time, buf_list);
				AddBuf(temp.end_time, buf_list);
				AddBuf(temp.info, buf_list);
				AddBuf(temp.time, buf_list);
				AddBuf(temp.sign_up, buf_list);
				AddBuf(temp.db_mystery_id, buf_list);
				break;
			}			
			case "recv_mystery_lib_cancel_match":
			{
				recv_mystery_lib_cancel_match temp = (recv_mystery_lib_cancel_match)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_mystery_lib_get_go_on_mystery_info":
			{
				recv_mystery_lib_get_go_on_mystery_info temp = (recv_mystery_lib_get_go_on_mystery_info)ob;
				// posi_list then user_list; recv_mystery_lib_ref_user_list has the same layout.
				AddBuf(temp.posi_list, buf_list);
				AddBuf(temp.user_list, buf_list);
				break;
			}			
			case "recv_mystery_lib_repair_rig":
			{
				recv_mystery_lib_repair_rig temp = (recv_mystery_lib_repair_rig)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_mystery_lib_ref_user_list":
			{
				recv_mystery_lib_ref_user_list temp = (recv_mystery_lib_ref_user_list)ob;
				AddBuf(temp.posi_list, buf_list);
				AddBuf(temp.user_list, buf_list);
				break;
			}			
			case "recv_mystery_lib_get_user_info":
			{
				recv_mystery_lib_get_user_info temp = (recv_mystery_lib_get_user_info)ob;
				// Six fields; rig_list and goods_list come last.
				AddBuf(temp.name, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.server_id, buf_list);
				AddBuf(temp.head_pic, buf_list);
				AddBuf(temp.rig_list, buf_list);
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "recv_mystery_lib_go_on_walk":
			{
				recv_mystery_lib_go_on_walk temp = (recv_mystery_lib_go_on_walk)ob;
				// result then position.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.position, buf_list);
				break;
			}			
			case "recv_mystery_lib_get_mystery_over_info":
			{
				recv_mystery_lib_get_mystery_over_info temp = (recv_mystery_lib_get_mystery_over_info)ob;
				AddBuf(temp.user_list, buf_list);
				break;
			}			
			case "recv_index_fort_lib_get_index_fort_info":
			{
				recv_index_fort_lib_get_index_fort_info temp = (recv_index_fort_lib_get_index_fort_info)ob;
				// Nine fields: info, mission_id, x, y, last_time, index_fort_id, is_push, sign_up,
				// over_last_time.
				AddBuf(temp.info, buf_list);
				AddBuf(temp.mission_id, buf_list);
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.last_time, buf_list);
				AddBuf(temp.index_fort_id, buf_list);
				AddBuf(temp.is_push, buf_list);
				AddBuf(temp.sign_up, buf_list);
				AddBuf(temp.over_last_time, buf_list);
				break;
			}			
			case "recv_index_fort_lib_buy_user_team":
			{
				recv_index_fort_lib_buy_user_team temp = (recv_index_fort_lib_buy_user_team)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_index_fort_lib_buy_fort_team":
			{
				recv_index_fort_lib_buy_fort_team temp = (recv_index_fort_lib_buy_fort_team)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_index_fort_lib_get_my_index_info":
			{
				recv_index_fort_lib_get_my_index_info temp = (recv_index_fort_lib_get_my_index_info)ob;
				// Eight fields; rig_list first, then the timing and repair values.
				AddBuf(temp.rig_list, buf_list);
				AddBuf(temp.last_out_time, buf_list);
				AddBuf(temp.last_repair_time, buf_list);
				AddBuf(temp.rig_need_time, buf_list);
				AddBuf(temp.trim_num, buf_list);
				AddBuf(temp.need_metal, buf_list);
				AddBuf(temp.need_num, buf_list);
				AddBuf(temp.now_item_num, buf_list);
				break;
			}			
			case "recv_index_fort_lib_get_buy_user_team_list":
			{
				recv_index_fort_lib_get_buy_user_team_list temp = (recv_index_fort_lib_get_buy_user_team_list)ob;
				AddBuf(temp.team_list, buf_list);
				break;
			}			
			case "recv_index_fort_lib_get_buy_index_team_list":
			{
				recv_index_fort_lib_get_buy_index_team_list temp = (recv_index_fort_lib_get_buy_index_team_list)ob;
				AddBuf(temp.team_list, buf_list);
				break;
			}			
			case "recv_index_fort_lib_repair_team":
			{
				recv_index_fort_lib_repair_team temp = (recv_index_fort_lib_repair_team)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_index_fort_lib_over_repair_rig":
			{
				recv_index_fort_lib_over_repair_rig temp = (recv_index_fort_lib_over_repair_rig)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.need_money, buf_list);
				break;
			}			
			case "recv_index_fort_lib_get_index_fort_shop":
			{
				recv_index_fort_lib_get_index_fort_shop temp = (recv_index_fort_lib_get_index_fort_shop)ob;
				AddBuf(temp.shop_list, buf_list);
				// shop_list then score.
				AddBuf(temp.score, buf_list);
				break;
			}			
			case "recv_index_fort_lib_index_recall":
			{
				recv_index_fort_lib_index_recall temp = (recv_index_fort_lib_index_recall)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_index_fort_lib_atk_battle_fort":
			{
				recv_index_fort_lib_atk_battle_fort temp = (recv_index_fort_lib_atk_battle_fort)ob;
				// result then need_par; recv_index_fort_lib_move_fort matches this layout.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.need_par, buf_list);
				break;
			}			
			case "recv_index_fort_lib_move_fort":
			{
				recv_index_fort_lib_move_fort temp = (recv_index_fort_lib_move_fort)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.need_par, buf_list);
				break;
			}			
			case "recv_index_fort_lib_get_index_fort_list":
			{
				recv_index_fort_lib_get_index_fort_list temp = (recv_index_fort_lib_get_index_fort_list)ob;
				// map_list, then map_height before map_width, so a reader cannot assume width
				// comes first.
				AddBuf(temp.map_list, buf_list);
				AddBuf(temp.map_height, buf_list);
				AddBuf(temp.map_width, buf_list);
				break;
			}			
			case "recv_index_fort_lib_look_index_info":
			{
				recv_index_fort_lib_look_index_info temp = (recv_index_fort_lib_look_index_info)ob;
				// Six fields; user_list is last.
				AddBuf(temp.goods_list, buf_list);
				AddBuf(temp.goods_time, buf_list);
				AddBuf(temp.last_time, buf_list);
				AddBuf(temp.name, buf_list);
				AddBuf(temp.info, buf_list);
				AddBuf(temp.user_list, buf_list);
				break;
			}			
			case "recv_index_fort_lib_get_move_team":
			{
				recv_index_fort_lib_get_move_team temp = (recv_index_fort_lib_get_move_team)ob;
				// Six fields, with rig_list first.
				AddBuf(temp.rig_list, buf_list);
				AddBuf(temp.fire_power, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.head_pic, buf_list);
				AddBuf(temp.lv, buf_list);
				AddBuf(temp.guild_name, buf_list);
				break;
			}			
			case "recv_index_fort_lib_get_guild_info":
			{
				recv_index_fort_lib_get_guild_info temp = (recv_index_fort_lib_get_guild_info)ob;
				// fort_list, member_count, score.
				AddBuf(temp.fort_list, buf_list);
				AddBuf(temp.member_count, buf_list);
				AddBuf(temp.score, buf_list);
				break;
			}			
			case "recv_index_fort_lib_get_index_fort_list_all":
			{
				recv_index_fort_lib_get_index_fort_list_all temp = (recv_index_fort_lib_get_index_fort_list_all)ob;
				// One field, index_fort_list; recv_index_fort_lib_ref_index_fort_info, next, has
				// the same layout.
				AddBuf(temp.index_fort_list, buf_list);
				break;
			}			
			case "recv_index_fort_lib_ref_index_fort_info":
			{
				recv_index_fort_lib_ref_index_fort_info temp = (recv_index_fort_lib_ref_index_fort_info)ob;
				AddBuf(temp.index_fort_list, buf_list);
				break;
			}			
			case "recv_get_user_guild_task_list":
			{
				recv_get_user_guild_task_list temp = (recv_get_user_guild_task_list)ob;
				// Nine fields: task_list, then eight scalars ending with cool_time.
				AddBuf(temp.task_list, buf_list);
				AddBuf(temp.begin_time, buf_list);
				AddBuf(temp.end_time, buf_list);
				AddBuf(temp.next_need_time, buf_list);
				AddBuf(temp.my_score, buf_list);
				AddBuf(temp.my_max_score, buf_list);
				AddBuf(temp.guild_score, buf_list);
				AddBuf(temp.guild_max_score, buf_list);
				AddBuf(temp.cool_time, buf_list);
				break;
			}			
			case "recv_get_guild_task_reward":
			{
				recv_get_guild_task_reward temp = (recv_get_guild_task_reward)ob;
				// reward_list then guild_score.
				AddBuf(temp.reward_list, buf_list);
				AddBuf(temp.guild_score, buf_list);
				break;
			}			
			case "recv_ref_user_guild_task_info":
			{
				recv_ref_user_guild_task_info temp = (recv_ref_user_guild_task_info)ob;
				AddBuf(temp.task_info, buf_list);
				break;
			}			
			case "recv_ref_user_guild_task_list":
			{
				recv_ref_user_guild_task_list temp = (recv_ref_user_guild_task_list)ob;
				AddBuf(temp.task_info_list, buf_list);
				break;
			}			
			case "recv_cancel_guild_task":
			{
				recv_cancel_guild_task temp = (recv_cancel_guild_task)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_user_score_list":
			{
				recv_get_user_score_list temp = (recv_get_user_score_list)ob;
				AddBuf(temp.score_list, buf_list);
				break;
			}			
			case "recv_get_guild_task_end_goods_list":
			{
				recv_get_guild_task_end_goods_list temp = (recv_get_guild_task_end_goods_list)ob;
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "recv_get_guild_planet_list":
			{
				recv_get_guild_planet_list temp = (recv_get_guild_planet_list)ob;
				// planet_list then post.
				AddBuf(temp.planet_list, buf_list);
				AddBuf(temp.post, buf_list);
				break;
			}			
			case "recv_update_planet_pro":
			{
				recv_update_planet_pro temp = (recv_update_planet_pro)ob;
				// result then plant_info; recv_set_planet_governor and recv_update_planet_pass
				// share this layout.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.plant_info, buf_list);
				break;
			}			
			case "recv_get_guild_member_list":
			{
				recv_get_guild_member_list temp = (recv_get_guild_member_list)ob;
				AddBuf(temp.member_list, buf_list);
				break;
			}			
			case "recv_set_planet_governor":
			{
				recv_set_planet_governor temp = (recv_set_planet_governor)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.plant_info, buf_list);
				break;
			}			
			case "recv_update_planet_pass":
			{
				recv_update_planet_pass temp = (recv_update_planet_pass)ob;
				AddBuf(temp.result, buf_list);
				AddBuf(temp.plant_info, buf_list);
				break;
			}			
			case "recv_get_record_posi_list":
			{
				recv_get_record_posi_list temp = (recv_get_record_posi_list)ob;
				AddBuf(temp.posi_list, buf_list);
				break;
			}			
			case "recv_edit_record_posi":
			{
				recv_edit_record_posi temp = (recv_edit_record_posi)ob;
				// is_edit, result, record_posi_info: the nested record comes last, whereas
				// send_edit_record_posi sends it first.
				AddBuf(temp.is_edit, buf_list);
				AddBuf(temp.result, buf_list);
				AddBuf(temp.record_posi_info, buf_list);
				break;
			}			
			case "recv_get_user_pic":
			{
				recv_get_user_pic temp = (recv_get_user_pic)ob;
				// base_pic_list then hero_pic_list.
				AddBuf(temp.base_pic_list, buf_list);
				AddBuf(temp.hero_pic_list, buf_list);
				break;
			}			
			case "recv_update_user_pic":
			{
				recv_update_user_pic temp = (recv_update_user_pic)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_user_prestige_list":
			{
				recv_get_user_prestige_list temp = (recv_get_user_prestige_list)ob;
				// prestige_list, receive_list, receive_max.
				AddBuf(temp.prestige_list, buf_list);
				AddBuf(temp.receive_list, buf_list);
				AddBuf(temp.receive_max, buf_list);
				break;
			}			
			case "recv_receive_prestige":
			{
				recv_receive_prestige temp = (recv_receive_prestige)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_city_def":
			{
				recv_get_city_def temp = (recv_get_city_def)ob;
				AddBuf(temp.hero_list, buf_list);
				break;
			}			
			case "recv_set_city_def":
			{
				recv_set_city_def temp = (recv_set_city_def)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_word_task_list":
			{
				recv_get_word_task_list temp = (recv_get_word_task_list)ob;
				AddBuf(temp.task_list, buf_list);
				break;
			}			
			case "recv_get_word_task_rank_list":
			{
				recv_get_word_task_rank_list temp = (recv_get_word_task_rank_list)ob;
				// rank_list then my_rank.
				AddBuf(temp.rank_list, buf_list);
				AddBuf(temp.my_rank, buf_list);
				break;
			}			
			case "recv_show_message":
			{
				recv_show_message temp = (recv_show_message)ob;
				// result, key, parameter_list.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.key, buf_list);
				AddBuf(temp.parameter_list, buf_list);
				break;
			}			
			case "recv_user_info":
			{
				recv_user_info temp = (recv_user_info)ob;
				// One field, user_info. If it holds a proto_user_info and binds here, it expands
				// to its own flag byte plus that type's 47 fields.
				AddBuf(temp.user_info, buf_list);
				break;
			}			
			case "recv_ref_user_info":
			{
				recv_ref_user_info temp = (recv_ref_user_info)ob;
				// ref_list then log_type.
				AddBuf(temp.ref_list, buf_list);
				AddBuf(temp.log_type, buf_list);
				break;
			}			
			case "recv_get_bag_list":
			{
				recv_get_bag_list temp = (recv_get_bag_list)ob;
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "recv_battle_id":
			{
				recv_battle_id temp = (recv_battle_id)ob;
				AddBuf(temp.battle_id, buf_list);
				break;
			}			
			case "recv_ref_user_bag":
			{
				recv_ref_user_bag temp = (recv_ref_user_bag)ob;
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "recv_heart_beat":
			{
				recv_heart_beat temp = (recv_heart_beat)ob;
				// One field, system_time.
				AddBuf(temp.system_time, buf_list);
				break;
			}			
			case "recv_map_ui_get_city_list":
			{
				recv_map_ui_get_city_list temp = (recv_map_ui_get_city_list)ob;
				// map_area_id, map_list, task_map_list.
				AddBuf(temp.map_area_id, buf_list);
				AddBuf(temp.map_list, buf_list);
				AddBuf(temp.task_map_list, buf_list);
				break;
			}			
			case "recv_ref_hide":
			{
				recv_ref_hide temp = (recv_ref_hide)ob;
				// id then sort.
				AddBuf(temp.id, buf_list);
				AddBuf(temp.sort, buf_list);
				break;
			}			
			case "recv_guild_invite":
			{
				recv_guild_invite temp = (recv_guild_invite)ob;
				// Four fields: user_guild_id, guild_name, user_name, user_id.
				AddBuf(temp.user_guild_id, buf_list);
				AddBuf(temp.guild_name, buf_list);
				AddBuf(temp.user_name, buf_list);
				AddBuf(temp.user_id, buf_list);
				break;
			}			
			case "recv_add_friend_message":
			{
				recv_add_friend_message temp = (recv_add_friend_message)ob;
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.user_name, buf_list);
				break;
			}			
			case "recv_agree_guild_invite":
			{
				recv_agree_guild_invite temp = (recv_agree_guild_invite)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_ref_friend_back":
			{
				recv_ref_friend_back temp = (recv_ref_friend_back)ob;
				// friend_id_list then back_id_list, the same two names proto_user_info writes
				// consecutively near its end.
				AddBuf(temp.friend_id_list, buf_list);
				AddBuf(temp.back_id_list, buf_list);
				break;
			}			
			case "recv_goods_list_message":
			{
				recv_goods_list_message temp = (recv_goods_list_message)ob;
				AddBuf(temp.goods_list, buf_list);
				break;
			}			
			case "recv_send_step":
			{
				recv_send_step temp = (recv_send_step)ob;
				// new_step then new_step_sort_id.
				AddBuf(temp.new_step, buf_list);
				AddBuf(temp.new_step_sort_id, buf_list);
				break;
			}			
			case "recv_world_chat":
			{
				recv_world_chat temp = (recv_world_chat)ob;
				AddBuf(temp.content_list, buf_list);
				break;
			}			
			case "recv_battle_open":
			{
				// recv_battle_open writes eight fields ending with is_index; targer_name is the
				// member name exactly as the type declares it.
				recv_battle_open temp = (recv_battle_open)ob;
				AddBuf(temp.battle_id, buf_list);
				AddBuf(temp.targer_name, buf_list);
				AddBuf(temp.battle_type, buf_list);
				AddBuf(temp.battle_type_name, buf_list);
				AddBuf(temp.camps, buf_list);
				AddBuf(temp.atk_name, buf_list);
				AddBuf(temp.atk_user_id, buf_list);
				AddBuf(temp.is_index, buf_list);
				break;
			}			
			case "recv_get_button_list":
			{
				recv_get_button_list temp = (recv_get_button_list)ob;
				AddBuf(temp.button_list, buf_list);
				break;
			}			
			case "recv_reconnection":
			{
				recv_reconnection temp = (recv_reconnection)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_remove_chat":
			{
				recv_remove_chat temp = (recv_remove_chat)ob;
				AddBuf(temp.mission_id, buf_list);
				break;
			}			
			case "recv_update_user_name":
			{
				recv_update_user_name temp = (recv_update_user_name)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_client_result":
			{
				recv_client_result temp = (recv_client_result)ob;
				AddBuf(temp.result, buf_list);
				// Five fields: result, user_pay_id, user_id, rmb, pay_game_id.
				AddBuf(temp.user_pay_id, buf_list);
				AddBuf(temp.user_id, buf_list);
				AddBuf(temp.rmb, buf_list);
				AddBuf(temp.pay_game_id, buf_list);
				break;
			}			
			case "recv_ref_fun_list":
			{
				recv_ref_fun_list temp = (recv_ref_fun_list)ob;
				AddBuf(temp.fun_list, buf_list);
				break;
			}			
			case "recv_user_set":
			{
				recv_user_set temp = (recv_user_set)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_shop_rebate":
			{
				recv_get_shop_rebate temp = (recv_get_shop_rebate)ob;
				AddBuf(temp.rebate, buf_list);
				break;
			}			
			case "recv_ref_special_task_list":
			{
				recv_ref_special_task_list temp = (recv_ref_special_task_list)ob;
				AddBuf(temp.special_task_list, buf_list);
				break;
			}			
			case "recv_update_push":
			{
				recv_update_push temp = (recv_update_push)ob;
				// result then push_id.
				AddBuf(temp.result, buf_list);
				AddBuf(temp.push_id, buf_list);
				break;
			}			
			case "recv_ref_open_unlock":
			{
				recv_ref_open_unlock temp = (recv_ref_open_unlock)ob;
				AddBuf(temp.fun_id, buf_list);
				break;
			}			
			case "recv_active_remind_type_list":
			{
				recv_active_remind_type_list temp = (recv_active_remind_type_list)ob;
				AddBuf(temp.type_list, buf_list);
				break;
			}			
			case "recv_ref_socket_head":
			{
				recv_ref_socket_head temp = (recv_ref_socket_head)ob;
				// One field, socket_head.
				AddBuf(temp.socket_head, buf_list);
				break;
			}			
			case "recv_bind_game_center":
			{
				recv_bind_game_center temp = (recv_bind_game_center)ob;
				AddBuf(temp.result, buf_list);
				break;
			}			
			case "recv_get_goods_x_y":
			{
				recv_get_goods_x_y temp = (recv_get_goods_x_y)ob;
				// x, y, map_area_id. This is the last message case; the remaining labels handle
				// primitives that arrive as object.
				AddBuf(temp.x, buf_list);
				AddBuf(temp.y, buf_list);
				AddBuf(temp.map_area_id, buf_list);
				break;
			}			
			// The primitive and string cases run when a value of that runtime type arrives as
			// object. Unboxing requires the exact type, and the name match guarantees it, so the
			// cast cannot fail. The cast also changes the static type, so the call binds to the
			// AddBuf overload that best matches it. That overload writes the value's bytes after
			// the flag already appended above.
			case "Boolean":
			{
				AddBuf((bool)ob, buf_list);
				break;
			}			
			// Single is the runtime name of float. A boxed double reports Double, which has no
			// label and ends in the default branch.
			case "Single":
			{
				AddBuf((float)ob, buf_list);
				break;
			}			
			// SByte is handled but Byte is not, so a boxed byte also ends in the default branch.
			case "SByte":
			{
				AddBuf((sbyte)ob, buf_list);
				break;
			}			
			case "Int16":
			{
				AddBuf((short)ob, buf_list);
				break;
			}			
			// Only signed integer widths are listed; boxed UInt16, UInt32, UInt64 and Char values
			// have no label.
			case "Int32":
			{
				AddBuf((int)ob, buf_list);
				break;
			}			
			// A boxed long reports Int64 and is unboxed here. A boxed Nullable<long> that has a
			// value reports the same name, because boxing a Nullable boxes its underlying value.
			case "Int64":
			{
				AddBuf((long)ob, buf_list);
				break;
			}			
			// ob is already a string at this point, so ToString returns that same value. The cast
			// to string fixes the static type, so the call binds to the string overload rather
			// than back to this one.
			case "String":
			{
				AddBuf((string)ob.ToString(), buf_list);
				break;
			}			
			// Any runtime type name without a label lands here, including enums, generic
			// collections, Double, Byte and the unsigned types. The flag byte 1 has already been
			// appended, so a caller that catches this exception is left with that byte, and any
			// earlier fields, in buf_list.
			default:
				// The type name is passed as the exception's ParamName, so the message names the
				// type that had no label.
				throw new ArgumentOutOfRangeException (box.Name);
		}
	}
}
