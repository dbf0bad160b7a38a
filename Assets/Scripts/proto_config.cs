/*
 * Translates a numeric message id into a request name and passes that name, the raw byte buffer
 * and a caller-owned offset to getobj, returning whatever getobj returns. get_send_obj is one
 * static switch: each listed id selects exactly one string literal beginning with "send_", and an
 * id with no label returns null without calling getobj. The ref offset is threaded straight
 * through, so any change getobj makes to it is what the caller sees afterwards; on the null path
 * it keeps the value the caller passed. Three static string-to-int dictionaries are declared
 * alongside and start out null.
 */
using System.Collections.Generic;
public partial class proto_config
{
	/// <summary>
	/// Static, so a single dictionary is shared by every caller in the process; it begins as null,
	/// so dereferencing it before something assigns it throws a NullReferenceException.
	/// </summary>
	private static Dictionary<string, int> ae = null;

	/// <summary>
	/// Same type and starting state as ae: one process-wide string-to-int map that is null until
	/// assigned.
	/// </summary>
	private static Dictionary<string, int> af = null;

	/// <summary>
	/// Like ae and af, null until assigned and shared across all callers because it is static.
	/// </summary>
	private static Dictionary<string, int> ag = null;


	/// <summary>
	/// Returns getobj's result for the request name tied to DD, or null when DD has no label. DD is
	/// a ushort, so it ranges from 0 to 65535; the highest listed id is 20093, so every larger
	/// value reaches default. The method neither reads nor bounds-checks buf itself; it only
	/// forwards it. Because temp is passed by ref at each call, getobj's updates to it reach the
	/// caller's variable.
	/// </summary>
	public static object get_send_obj(ushort DD, byte[] buf, ref int temp)
	{
		// Case labels are compile-time constants and must be unique, so a second label reusing an
		// existing id fails to compile instead of silently overriding the first. Matching is by
		// value, not by position in the list.
		switch (DD)
		{
		// Worked example: DD = 10000 matches here and returns getobj("send_login", buf, ref temp);
		// DD = 10001 has no label, falls to default and returns null with temp unchanged.
		case 10000:
			return getobj("send_login", buf, ref temp);
		case 10100:
			return getobj("send_create_user", buf, ref temp);
		case 10198:
			return getobj("send_get_rand_name", buf, ref temp);
		// The 102xx ids are sparse: only 10200, 10204, 10252, 10255, 10257, 10259 and 10261 are
		// mapped, so an id such as 10201 or 10256 returns null.
		case 10200:
			return getobj("send_get_battle_info", buf, ref temp);
		case 10204:
			return getobj("send_close_battle", buf, ref temp);
		case 10252:
			return getobj("send_get_battle_video", buf, ref temp);
		case 10255:
			return getobj("send_battle_move_x_y", buf, ref temp);
		case 10257:
			return getobj("send_battle_move_tid", buf, ref temp);
		case 10259:
			return getobj("send_battle_skill_hit", buf, ref temp);
		case 10261:
			return getobj("send_ref_battle_rig", buf, ref temp);
		// The 103xx block starts at 10302; 10300 and 10301 have no label and return null.
		case 10302:
			return getobj("send_get_build_list", buf, ref temp);
		case 10303:
			return getobj("send_build_up", buf, ref temp);
		case 10304:
			return getobj("send_build_ref", buf, ref temp);
		case 10305:
			return getobj("send_get_build_res", buf, ref temp);
		case 10306:
			return getobj("send_build_cancel_up", buf, ref temp);
		case 10307:
			return getobj("send_fast_build_up", buf, ref temp);
		case 10308:
			return getobj("send_get_user_atk_info", buf, ref temp);
		case 10309:
			return getobj("send_show_seven_days", buf, ref temp);
		case 10310:
			return getobj("send_show_day_vip_exp", buf, ref temp);
		case 10311:
			return getobj("send_get_day_vip", buf, ref temp);
		// 10315 and 10317 leave 10312 to 10314 and 10316 unmapped.
		case 10315:
			return getobj("send_ys_lib_get_equip_list", buf, ref temp);
		case 10317:
			return getobj("send_pick_wreckage", buf, ref temp);
		// 10401 and 10403 are the only 104xx ids. The same pair of actions, locking equipment and
		// fetching replace info, appears again at 14801 and 14803 under the ys_lib prefix, so the
		// two pairs are easy to confuse when wiring a caller.
		case 10401:
			return getobj("send_lock_fort_equip", buf, ref temp);
		case 10403:
			return getobj("send_get_fort_replace_info", buf, ref temp);
		case 10500:
			return getobj("send_task_list", buf, ref temp);
		case 10501:
			return getobj("send_task_receive", buf, ref temp);
		case 10503:
			return getobj("send_receive_active", buf, ref temp);
		// The 106xx block (10600 to 10627, plus 10698 and 10699) maps names that mostly share the
		// send_team_ prefix, with exceptions such as send_get_team_list at 10627; 10609, 10610,
		// 10614, 10617 and 10624 are absent.
		case 10600:
			return getobj("send_team_hero_list", buf, ref temp);
		case 10601:
			return getobj("send_team_atk_city", buf, ref temp);
		case 10602:
			return getobj("send_team_atk_map_goods", buf, ref temp);
		case 10603:
			return getobj("send_team_atk_head_off", buf, ref temp);
		case 10604:
			return getobj("send_team_get_battle_res", buf, ref temp);
		case 10605:
			return getobj("send_team_add_battle", buf, ref temp);
		case 10606:
			return getobj("send_team_atk_fb", buf, ref temp);
		case 10607:
			return getobj("send_team_atk_set", buf, ref temp);
		case 10608:
			return getobj("send_team_atk_set_walk", buf, ref temp);
		case 10611:
			return getobj("send_team_garrison", buf, ref temp);
		case 10612:
			return getobj("send_team_over_repair_rig", buf, ref temp);
		case 10613:
			return getobj("send_team_log_out", buf, ref temp);
		case 10615:
			return getobj("send_team_atk_cargo", buf, ref temp);
		case 10616:
			return getobj("send_team_atk_arena", buf, ref temp);
		case 10618:
			return getobj("send_team_expedition_hero_list", buf, ref temp);
		case 10619:
			return getobj("send_team_atk_famous", buf, ref temp);
		case 10620:
			return getobj("send_team_atk_expedition", buf, ref temp);
		case 10621:
			return getobj("send_team_begin_explore", buf, ref temp);
		case 10622:
			return getobj("send_team_atk_chapte", buf, ref temp);
		case 10623:
			return getobj("send_team_atk_battle_fort", buf, ref temp);
		case 10625:
			return getobj("send_team_atk_guild_fb", buf, ref temp);
		case 10626:
			return getobj("send_team_atk_stargate", buf, ref temp);
		case 10627:
			return getobj("send_get_team_list", buf, ref temp);
		case 10698:
			return getobj("send_team_open_mystery", buf, ref temp);
		case 10699:
			return getobj("send_team_open_match", buf, ref temp);
		case 10700:
			return getobj("send_get_make_list", buf, ref temp);
		case 10701:
			return getobj("send_make_rig", buf, ref temp);
		// The 108xx block begins at 10802, and 10807 to 10811 are consecutive; every other 108xx
		// id returns null.
		case 10802:
			return getobj("send_map_ui_is_head_off", buf, ref temp);
		case 10807:
			return getobj("send_map_ui_move_user_city", buf, ref temp);
		case 10808:
			return getobj("send_move_user_city_paymoney", buf, ref temp);
		case 10809:
			return getobj("send_map_ui_move_user_city_res", buf, ref temp);
		case 10810:
			return getobj("send_map_ui_stop_user_city", buf, ref temp);
		case 10811:
			return getobj("send_transfer_user_city", buf, ref temp);
		// Lottery-named requests occupy 10900 and 10902 to 10905; 10901 is unmapped.
		case 10900:
			return getobj("send_lottery_prize", buf, ref temp);
		case 10902:
			return getobj("send_get_score_goos_list", buf, ref temp);
		case 10903:
			return getobj("send_convert_goods", buf, ref temp);
		case 10904:
			return getobj("send_lottery_prize_game_money", buf, ref temp);
		case 10905:
			return getobj("send_lottery_get_prize_list", buf, ref temp);
		// 11000 to 11012 resolve to hero-related names, with 11003 and 11006 missing.
		case 11000:
			return getobj("send_get_hero_list", buf, ref temp);
		case 11001:
			return getobj("send_hero_update_rig", buf, ref temp);
		case 11002:
			return getobj("send_hero_user_rig_list", buf, ref temp);
		case 11004:
			return getobj("send_hero_out_rig", buf, ref temp);
		case 11005:
			return getobj("send_hero_out", buf, ref temp);
		case 11007:
			return getobj("send_hero_use_exp_item", buf, ref temp);
		case 11008:
			return getobj("send_hero_update_name", buf, ref temp);
		case 11009:
			return getobj("send_get_hero_baptize_info", buf, ref temp);
		case 11010:
			return getobj("send_baptize_hero", buf, ref temp);
		case 11011:
			return getobj("send_lock_hero_baptize", buf, ref temp);
		case 11012:
			return getobj("send_save_baptize_hero", buf, ref temp);
		// 11100, 11101 and 11103 are the only 111xx ids; 11102 returns null.
		case 11100:
			return getobj("send_science_science_list", buf, ref temp);
		case 11101:
			return getobj("send_science_up_science", buf, ref temp);
		case 11103:
			return getobj("send_reset_science", buf, ref temp);
		case 11200:
			return getobj("send_get_mission_list", buf, ref temp);
		case 11201:
			return getobj("send_ref_mission_list", buf, ref temp);
		case 11300:
			return getobj("send_get_battle_report", buf, ref temp);
		case 11301:
			return getobj("send_get_video_report", buf, ref temp);
		case 11400:
			return getobj("send_get_battle_report_list", buf, ref temp);
		case 11401:
			return getobj("send_report_share_battle", buf, ref temp);
		case 11402:
			return getobj("send_report_peak_battle", buf, ref temp);
		// The 115xx rig block skips 11502 and 11504 before 11505 to 11507.
		case 11500:
			return getobj("send_get_user_rig_list", buf, ref temp);
		case 11501:
			return getobj("send_up_user_rig_equip", buf, ref temp);
		case 11503:
			return getobj("send_up_rig_rank", buf, ref temp);
		case 11505:
			return getobj("send_update_formation", buf, ref temp);
		case 11506:
			return getobj("send_rig_cabin_get_formation_list", buf, ref temp);
		case 11507:
			return getobj("send_rig_cabin_ui_out", buf, ref temp);
		// 11550 to 11553 follow the same get-info, apply, lock, save sequence as 11009 to 11012,
		// but for rigs instead of heroes. Swapping an id between the two ranges still hits a valid
		// label and silently selects the other request.
		case 11550:
			return getobj("send_get_baptize_info", buf, ref temp);
		case 11551:
			return getobj("send_baptize_rig", buf, ref temp);
		case 11552:
			return getobj("send_lock_baptize", buf, ref temp);
		case 11553:
			return getobj("send_save_baptize_rig", buf, ref temp);
		// 11600 and 11602 to 11606 are mapped; 11601 has no label.
		case 11600:
			return getobj("send_get_repair_rig_list", buf, ref temp);
		case 11602:
			return getobj("send_repair_rig", buf, ref temp);
		case 11603:
			return getobj("send_over_repair_rig", buf, ref temp);
		case 11604:
			return getobj("send_auto_repair", buf, ref temp);
		case 11605:
			return getobj("send_etie_repair_rig_line", buf, ref temp);
		case 11606:
			return getobj("send_repair_rig_ui_log_out", buf, ref temp);
		case 11700:
			return getobj("send_get_explore_info", buf, ref temp);
		case 11702:
			return getobj("send_receive_explore", buf, ref temp);
		case 11703:
			return getobj("send_get_explore_planet_info", buf, ref temp);
		case 11800:
			return getobj("send_hero_root_list", buf, ref temp);
		case 11801:
			return getobj("send_update_hero_root", buf, ref temp);
		case 11802:
			return getobj("send_recruit_hero", buf, ref temp);
		// The shop block has 11900 and 11901, then jumps to 11905 through 11907.
		case 11900:
			return getobj("send_get_shop_list", buf, ref temp);
		case 11901:
			return getobj("send_buy_shop", buf, ref temp);
		case 11905:
			return getobj("send_get_gift_list", buf, ref temp);
		case 11906:
			return getobj("send_get_frist_pay_goods_list", buf, ref temp);
		case 11907:
			return getobj("send_receive_frist_pay", buf, ref temp);
		case 12000:
			return getobj("send_get_planet_area_list", buf, ref temp);
		case 12001:
			return getobj("send_get_area_detailed_info", buf, ref temp);
		case 12100:
			return getobj("send_get_fb_list", buf, ref temp);
		case 12101:
			return getobj("send_ref_fb_info", buf, ref temp);
		case 12102:
			return getobj("send_buy_fb_num", buf, ref temp);
		// Guild requests run from 12200 to 12238 with many gaps, for example 12202, 12206, 12209,
		// 12212 and 12214 to 12227 all return null.
		case 12200:
			return getobj("send_create_guild", buf, ref temp);
		case 12201:
			return getobj("send_get_guild_list", buf, ref temp);
		case 12203:
			return getobj("send_app_join_guild", buf, ref temp);
		case 12204:
			return getobj("send_get_guild_info", buf, ref temp);
		case 12205:
			return getobj("send_get_user_guild_app_list", buf, ref temp);
		case 12207:
			return getobj("send_update_user_guild_app", buf, ref temp);
		case 12208:
			return getobj("send_update_guild_info", buf, ref temp);
		case 12210:
			return getobj("send_update_guild_post", buf, ref temp);
		case 12211:
			return getobj("send_quit_guild", buf, ref temp);
		case 12213:
			return getobj("send_ref_guild_member_list", buf, ref temp);
		case 12228:
			return getobj("send_guild_report_list", buf, ref temp);
		case 12231:
			return getobj("send_guild_shop_list", buf, ref temp);
		case 12232:
			return getobj("send_guild_buy_shop", buf, ref temp);
		case 12233:
			return getobj("send_get_exchange_list", buf, ref temp);
		case 12234:
			return getobj("send_guild_exchange_goods", buf, ref temp);
		case 12235:
			return getobj("send_guild_donate", buf, ref temp);
		case 12236:
			return getobj("send_get_use_icon_list", buf, ref temp);
		case 12237:
			return getobj("send_guild_close", buf, ref temp);
		case 12238:
			return getobj("send_ref_guild_log_list", buf, ref temp);
		case 12300:
			return getobj("send_get_chat_list", buf, ref temp);
		case 12301:
			return getobj("send_send_chat_info", buf, ref temp);
		// The 125xx block mixes mail names (12500, 12502, 12503) with friend and private-chat
		// names (12504 to 12511), so the hundreds digit alone does not identify the feature.
		case 12500:
			return getobj("send_get_mail_list", buf, ref temp);
		case 12502:
			return getobj("send_receive_mail_goods", buf, ref temp);
		case 12503:
			return getobj("send_mail_ui_delete", buf, ref temp);
		case 12504:
			return getobj("send_get_friend_list", buf, ref temp);
		case 12505:
			return getobj("send_add_friend", buf, ref temp);
		case 12506:
			return getobj("send_get_private_chat_info", buf, ref temp);
		case 12507:
			return getobj("send_out_private_chat", buf, ref temp);
		case 12509:
			return getobj("send_search_user_list", buf, ref temp);
		case 12510:
			return getobj("send_private_chat", buf, ref temp);
		case 12511:
			return getobj("send_agree_user_friend_ask", buf, ref temp);
		// After 12603 and 12604 the next 126xx id is 12624; everything between returns null.
		case 12603:
			return getobj("send_get_activity_day_info", buf, ref temp);
		case 12604:
			return getobj("send_activity_receive_day", buf, ref temp);
		case 12624:
			return getobj("send_use_code", buf, ref temp);
		case 12703:
			return getobj("send_sell_goods", buf, ref temp);
		case 12704:
			return getobj("send_use_goods", buf, ref temp);
		case 12801:
			return getobj("send_map_ui_probe", buf, ref temp);
		case 12802:
			return getobj("send_map_ui_probe_map_info", buf, ref temp);
		// Compare 14300, which maps to the distinct literal send_story_lib_now_new_guide; the two
		// names differ only by prefix.
		case 12900:
			return getobj("send_now_new_guide", buf, ref temp);
		case 13000:
			return getobj("send_get_vip_info", buf, ref temp);
		case 13001:
			return getobj("send_re_vip_goods", buf, ref temp);
		case 13100:
			return getobj("send_task_navigate_list", buf, ref temp);
		case 13102:
			return getobj("send_day_pay_goods", buf, ref temp);
		case 13103:
			return getobj("send_pay_moeny", buf, ref temp);
		case 13105:
			return getobj("send_guild_ask", buf, ref temp);
		// The map_res_data names sit at 13200 to 13203 and 13206, then 13207 maps to
		// send_come_back_fast; 13204 and 13205 are unmapped.
		case 13200:
			return getobj("send_map_res_data_get_mine_info", buf, ref temp);
		case 13201:
			return getobj("send_map_res_data_return_team", buf, ref temp);
		case 13202:
			return getobj("send_map_res_data_get_team_list", buf, ref temp);
		case 13203:
			return getobj("send_map_res_data_log_out", buf, ref temp);
		case 13206:
			return getobj("send_map_res_data_get_res_num", buf, ref temp);
		case 13207:
			return getobj("send_come_back_fast", buf, ref temp);
		case 13300:
			return getobj("send_get_stargate_list", buf, ref temp);
		case 13301:
			return getobj("send_get_star_goods", buf, ref temp);
		case 13400:
			return getobj("send_get_map_event_info", buf, ref temp);
		case 13500:
			return getobj("send_get_expedition_info", buf, ref temp);
		case 13501:
			return getobj("send_update_expedition", buf, ref temp);
		case 13504:
			return getobj("send_expedition_receive_goods", buf, ref temp);
		// Each literal reaches getobj character for character, so editing any of these strings,
		// even by one letter, changes the name getobj is asked for while the id stays the same.
		case 13505:
			return getobj("send_expedtiion_receive_goods_box", buf, ref temp);
		case 13600:
			return getobj("send_get_mystery_shop_list", buf, ref temp);
		case 13601:
			return getobj("send_mystery_buy_shop", buf, ref temp);
		case 13602:
			return getobj("send_ref_shop_mystery", buf, ref temp);
		case 13700:
			return getobj("send_get_cargo_info", buf, ref temp);
		case 13702:
			return getobj("send_buy_cargo", buf, ref temp);
		// 13800, 13801 and 13803 to 13805 are mapped; 13802 returns null.
		case 13800:
			return getobj("send_get_arean_info", buf, ref temp);
		case 13801:
			return getobj("send_arean_lib_receive_goods", buf, ref temp);
		case 13803:
			return getobj("send_arean_lib_get_rank_list", buf, ref temp);
		case 13804:
			return getobj("send_set_arean", buf, ref temp);
		case 13805:
			return getobj("send_buy_arean_num", buf, ref temp);
		case 13900:
			return getobj("send_get_hero_famous_info", buf, ref temp);
		case 13901:
			return getobj("send_recruito_famous", buf, ref temp);
		case 13902:
			return getobj("send_hero_famous_lib_send_item", buf, ref temp);
		case 13904:
			return getobj("send_get_hero_famous_list", buf, ref temp);
		case 13905:
			return getobj("send_buy_atk_hero_famous", buf, ref temp);
		// The build-task block covers 14000 to 14002, 14004 and 14005, leaving 14003 unmapped.
		case 14000:
			return getobj("send_get_build_task_list", buf, ref temp);
		case 14001:
			return getobj("send_build_lib_receive_goods", buf, ref temp);
		case 14002:
			return getobj("send_build_lib_begion_task", buf, ref temp);
		case 14004:
			return getobj("send_ref_money_build_task", buf, ref temp);
		case 14005:
			return getobj("send_buy_task_type", buf, ref temp);
		case 14100:
			return getobj("send_get_chapter_info", buf, ref temp);
		case 14101:
			return getobj("send_receive_chapter", buf, ref temp);
		case 14200:
			return getobj("send_get_up_lv_info", buf, ref temp);
		case 14300:
			return getobj("send_story_lib_now_new_guide", buf, ref temp);
		case 14400:
			return getobj("send_get_activity_type_list", buf, ref temp);
		case 14401:
			return getobj("send_get_activity_list", buf, ref temp);
		case 14402:
			return getobj("send_activity_data_receive_goods", buf, ref temp);
		case 14403:
			return getobj("send_activity_data_buy_shop", buf, ref temp);
		case 14404:
			return getobj("send_rec_lib_get_activity_rec_info", buf, ref temp);
		case 14405:
			return getobj("send_rec_lib_user_rec", buf, ref temp);
		case 14406:
			return getobj("send_repair_rec", buf, ref temp);
		// 14600 to 14602 are consecutive, and the 146xx ids are the only ones in this range.
		case 14600:
			return getobj("send_get_city_pic_list", buf, ref temp);
		case 14601:
			return getobj("send_change_city_pic", buf, ref temp);
		case 14602:
			return getobj("send_update_account", buf, ref temp);
		case 14700:
			return getobj("send_stargate_lib_get_open_list", buf, ref temp);
		case 14701:
			return getobj("send_stargate_lib_get_user_list", buf, ref temp);
		case 14801:
			return getobj("send_ys_lib_lock_equip", buf, ref temp);
		case 14803:
			return getobj("send_ys_lib_get_replace_info", buf, ref temp);
		case 14900:
			return getobj("send_get_rank_info", buf, ref temp);
		case 14901:
			return getobj("send_get_guild_rank_info", buf, ref temp);
		case 15100:
			return getobj("send_get_buy_res_info", buf, ref temp);
		case 15101:
			return getobj("send_buy_res", buf, ref temp);
		// Battle-fort names also appear at 10623 (team prefix) and 15911 (index_fort_lib prefix);
		// each id maps to its own literal, and none of them share a case.
		case 15200:
			return getobj("send_get_battlefort_list", buf, ref temp);
		case 15202:
			return getobj("send_battle_fort_lib_get_user_list", buf, ref temp);
		case 15206:
			return getobj("send_battle_fort_lib_log_out", buf, ref temp);
		case 15208:
			return getobj("send_get_battle_fort_power", buf, ref temp);
		case 15400:
			return getobj("send_get_month_list", buf, ref temp);
		case 15401:
			return getobj("send_receive_month_goods", buf, ref temp);
		case 15500:
			return getobj("send_get_formation_list", buf, ref temp);
		case 15501:
			return getobj("send_up_formation", buf, ref temp);
		case 15600:
			return getobj("send_guild_lib_get_fb_info", buf, ref temp);
		case 15601:
			return getobj("send_guild_lib_log_out", buf, ref temp);
		case 15800:
			return getobj("send_mystery_lib_get_mystery_info", buf, ref temp);
		case 15802:
			return getobj("send_mystery_lib_cancel_match", buf, ref temp);
		case 15804:
			return getobj("send_mystery_lib_get_go_on_mystery_info", buf, ref temp);
		case 15806:
			return getobj("send_mystery_lib_repair_rig", buf, ref temp);
		case 15807:
			return getobj("send_mystery_lib_ref_user_list", buf, ref temp);
		// 15809 is listed before 15808, so this block is not in ascending order; when picking a
		// free id, check the whole block rather than only its last entry.
		case 15809:
			return getobj("send_mystery_lib_get_user_info", buf, ref temp);
		case 15808:
			return getobj("send_mystery_lib_go_on_walk", buf, ref temp);
		// The index_fort_lib block spans two hundreds, 15900 to 15912 and 16000 to 16006 (with
		// 16001 and 16002 absent), so one name prefix does not imply one id prefix.
		case 15900:
			return getobj("send_index_fort_lib_get_index_fort_info", buf, ref temp);
		case 15901:
			return getobj("send_index_fort_lib_buy_user_team", buf, ref temp);
		case 15902:
			return getobj("send_index_fort_lib_buy_fort_team", buf, ref temp);
		case 15903:
			return getobj("send_index_fort_lib_get_my_index_info", buf, ref temp);
		case 15904:
			return getobj("send_index_fort_lib_get_buy_user_team_list", buf, ref temp);
		case 15905:
			return getobj("send_index_fort_lib_get_buy_index_team_list", buf, ref temp);
		case 15906:
			return getobj("send_index_fort_lib_repair_team", buf, ref temp);
		case 15907:
			return getobj("send_index_fort_lib_over_repair_rig", buf, ref temp);
		case 15908:
			return getobj("send_index_fort_lib_get_index_fort_shop", buf, ref temp);
		case 15909:
			return getobj("send_index_fort_lib_exchange_index_fort", buf, ref temp);
		case 15910:
			return getobj("send_index_fort_lib_index_recall", buf, ref temp);
		case 15911:
			return getobj("send_index_fort_lib_atk_battle_fort", buf, ref temp);
		case 15912:
			return getobj("send_index_fort_lib_move_fort", buf, ref temp);
		case 16000:
			return getobj("send_index_fort_lib_get_index_fort_list", buf, ref temp);
		case 16003:
			return getobj("send_index_fort_lib_look_index_info", buf, ref temp);
		case 16004:
			return getobj("send_index_fort_lib_get_move_team", buf, ref temp);
		case 16005:
			return getobj("send_index_fort_lib_get_guild_info", buf, ref temp);
		case 16006:
			return getobj("send_index_fort_lib_get_index_fort_list_all", buf, ref temp);
		// Guild task ids cover 16200 to 16204 and 16207 to 16209; 16205 and 16206 return null.
		case 16200:
			return getobj("send_get_user_guild_task_list", buf, ref temp);
		case 16201:
			return getobj("send_get_guild_task_reward", buf, ref temp);
		case 16202:
			return getobj("send_accept_guild_task", buf, ref temp);
		case 16203:
			return getobj("send_receive_guild_task", buf, ref temp);
		case 16204:
			return getobj("send_receive_guild_goods", buf, ref temp);
		case 16207:
			return getobj("send_cancel_guild_task", buf, ref temp);
		case 16208:
			return getobj("send_out_guild_task", buf, ref temp);
		case 16209:
			return getobj("send_get_user_score_list", buf, ref temp);
		// 16401 to 16405 are mapped, but 16400 itself is not.
		case 16401:
			return getobj("send_get_guild_planet_list", buf, ref temp);
		case 16402:
			return getobj("send_update_planet_pro", buf, ref temp);
		case 16403:
			return getobj("send_get_guild_member_list", buf, ref temp);
		case 16404:
			return getobj("send_set_planet_governor", buf, ref temp);
		case 16405:
			return getobj("send_update_planet_pass", buf, ref temp);
		case 16500:
			return getobj("send_get_record_posi_list", buf, ref temp);
		case 16501:
			return getobj("send_edit_record_posi", buf, ref temp);
		case 16600:
			return getobj("send_get_user_pic", buf, ref temp);
		case 16601:
			return getobj("send_update_user_pic", buf, ref temp);
		case 16700:
			return getobj("send_get_user_prestige_list", buf, ref temp);
		case 16701:
			return getobj("send_receive_prestige", buf, ref temp);
		case 16800:
			return getobj("send_get_city_def", buf, ref temp);
		case 16801:
			return getobj("send_set_city_def", buf, ref temp);
		// 16900 and 16901 are the last ids below 20000; 17000 to 20001 all fall to default.
		case 16900:
			return getobj("send_get_word_task_list", buf, ref temp);
		case 16901:
			return getobj("send_get_word_task_rank_list", buf, ref temp);
		// From 20002 the ids stop following the hundred-block pattern and run in small steps up to
		// 20032.
		case 20002:
			return getobj("send_ref_user_info", buf, ref temp);
		case 20003:
			return getobj("send_get_bag_list", buf, ref temp);
		case 20005:
			return getobj("send_ref_user_bag", buf, ref temp);
		case 20006:
			return getobj("send_heart_beat", buf, ref temp);
		case 20007:
			return getobj("send_map_ui_get_city_list", buf, ref temp);
		case 20009:
			return getobj("send_guild_invite", buf, ref temp);
		case 20011:
			return getobj("send_agree_guild_invite", buf, ref temp);
		case 20017:
			return getobj("send_world_chat", buf, ref temp);
		case 20019:
			return getobj("send_re_call", buf, ref temp);
		case 20021:
			return getobj("send_reconnection", buf, ref temp);
		case 20024:
			return getobj("send_update_user_name", buf, ref temp);
		case 20025:
			return getobj("send_client_result", buf, ref temp);
		case 20026:
			return getobj("send_add_speed_move", buf, ref temp);
		case 20028:
			return getobj("send_user_set", buf, ref temp);
		case 20029:
			return getobj("send_get_shop_rebate", buf, ref temp);
		case 20031:
			return getobj("send_win_min", buf, ref temp);
		case 20032:
			return getobj("send_update_push", buf, ref temp);
		// After 20032 the next mapped id is 20086, and the table ends at 20093.
		case 20086:
			return getobj("send_active_remind_type_list", buf, ref temp);
		case 20088:
			return getobj("send_bind_game_center", buf, ref temp);
		case 20092:
			return getobj("send_get_goods_x_y", buf, ref temp);
		case 20093:
			return getobj("send_back_problem", buf, ref temp);
		// Every id without a label lands here, including 0 and anything above 20093. getobj is not
		// called, so temp keeps the caller's value, and a null return is the only sign that the id
		// was not recognised.
		default:
			return null;
		}
	}
}
