/*
 * Turns a numeric message code into a named parse request. get_recv_obj matches the ushort code
 * exactly, picks one fixed name string, and hands that name, the byte buffer and the caller's read
 * offset to getobj. It returns whatever getobj yields. The offset is passed by reference, so any
 * advance getobj makes is visible to the caller once the call returns. A code with no case yields
 * null rather than an exception, so callers must handle null for unlisted codes.
 */
using UnityEngine;

public partial class proto_config
{
    /// <summary>
    /// Keeps no state of its own, so calls are independent apart from the buffer and offset the
    /// caller supplies. DD is a ushort, so any value from 0 to 65535 can arrive, but only values
    /// between 10000 and 20092 have cases. Every other value reaches the final return null.
    /// </summary>
    public static object get_recv_obj(ushort DD, byte[] buf, ref int temp)
    {
        // Matching is by exact value, not by range. 10000 is listed but 10001 is not, so 10001
        // leaves the switch and yields null. Every listed case returns at once, so no case runs on
        // into the next.
        switch (DD)
        {
            // Trace: DD = 10000 selects "recv_login", and the method returns getobj("recv_login",
            // buf, ref temp) unchanged. buf and temp are forwarded exactly as received, with no
            // bounds check here.
            case 10000:
                return getobj("recv_login", buf, ref temp);
            case 10100:
                return getobj("recv_create_user", buf, ref temp);
            // The 10100s hold only 10100 before the jump to 10198. Values 10101 through 10197 have
            // no case and return null.
            case 10198:
                return getobj("recv_get_rand_name", buf, ref temp);
            case 10200:
                return getobj("recv_get_battle_info", buf, ref temp);
            case 10206:
                return getobj("recv_battle_ref_team_info", buf, ref temp);
            case 10207:
                return getobj("recv_battle_over", buf, ref temp);
            case 10250:
                return getobj("recv_battle_action", buf, ref temp);
            case 10252:
                return getobj("recv_get_battle_video", buf, ref temp);
            // Case labels need not be in numeric order. 10259 is written before 10258, and each
            // still matches only its own value, because every label is compared on its own.
            case 10259:
                return getobj("recv_battle_skill_hit", buf, ref temp);
            case 10258:
                return getobj("recv_battle_goods", buf, ref temp);
            case 10260:
                return getobj("recv_battle_send_new_step", buf, ref temp);
            case 10261:
                return getobj("recv_ref_battle_rig", buf, ref temp);
            // In the 10300s, 10302 through 10311 are consecutive. 10312 to 10314 are absent and
            // return null, and 10315 resumes the run.
            case 10302:
                return getobj("recv_get_build_list", buf, ref temp);
            case 10303:
                return getobj("recv_build_up", buf, ref temp);
            case 10304:
                return getobj("recv_build_ref", buf, ref temp);
            case 10305:
                return getobj("recv_get_build_res", buf, ref temp);
            case 10306:
                return getobj("recv_build_cancel_up", buf, ref temp);
            case 10307:
                return getobj("recv_fast_build_up", buf, ref temp);
            case 10308:
                return getobj("recv_get_user_atk_info", buf, ref temp);
            case 10309:
                return getobj("recv_show_seven_days", buf, ref temp);
            case 10310:
                return getobj("recv_show_day_vip_exp", buf, ref temp);
            case 10311:
                return getobj("recv_get_day_vip", buf, ref temp);
            case 10315:
                return getobj("recv_ys_lib_get_equip_list", buf, ref temp);
            case 10316:
                return getobj("recv_ref_wreckage_list", buf, ref temp);
            // 10403 is the only code in the 10400s. 10400 to 10402 and 10404 to 10499 all return
            // null.
            case 10403:
                return getobj("recv_get_fort_replace_info", buf, ref temp);
            // 10501 is skipped between 10500 and 10502, so a message with code 10501 reaches no
            // getobj call.
            case 10500:
                return getobj("recv_task_list", buf, ref temp);
            case 10502:
                return getobj("recv_ref_task", buf, ref temp);
            case 10503:
                return getobj("recv_receive_active", buf, ref temp);
            // Most names in the 10600s begin with recv_team_, but the code never checks that
            // prefix. 10627 maps to "recv_get_team_list", and the name comes only from the
            // matching case.
            case 10600:
                return getobj("recv_team_hero_list", buf, ref temp);
            case 10601:
                return getobj("recv_team_atk_city", buf, ref temp);
            case 10602:
                return getobj("recv_team_atk_map_goods", buf, ref temp);
            case 10603:
                return getobj("recv_team_atk_head_off", buf, ref temp);
            case 10604:
                return getobj("recv_team_get_battle_res", buf, ref temp);
            case 10605:
                return getobj("recv_team_add_battle", buf, ref temp);
            case 10606:
                return getobj("recv_team_atk_fb", buf, ref temp);
            case 10607:
                return getobj("recv_team_atk_set", buf, ref temp);
            case 10608:
                return getobj("recv_team_atk_set_walk", buf, ref temp);
            case 10609:
                return getobj("recv_team_not_set", buf, ref temp);
            // 10610 has no case between 10609 and 10611. The same holds for 10613, 10615, 10617,
            // 10624 and 10626 further on, and each of those returns null.
            case 10611:
                return getobj("recv_team_garrison", buf, ref temp);
            case 10612:
                return getobj("recv_team_over_repair_rig", buf, ref temp);
            case 10614:
                return getobj("recv_team_ref_team", buf, ref temp);
            case 10616:
                return getobj("recv_team_atk_arena", buf, ref temp);
            case 10618:
                return getobj("recv_team_expedition_hero_list", buf, ref temp);
            case 10619:
                return getobj("recv_team_atk_famous", buf, ref temp);
            case 10620:
                return getobj("recv_team_atk_expedition", buf, ref temp);
            case 10621:
                return getobj("recv_team_begin_explore", buf, ref temp);
            case 10622:
                return getobj("recv_team_atk_chapte", buf, ref temp);
            case 10623:
                return getobj("recv_team_atk_battle_fort", buf, ref temp);
            case 10625:
                return getobj("recv_team_atk_guild_fb", buf, ref temp);
            case 10627:
                return getobj("recv_get_team_list", buf, ref temp);
            // 10698 and 10699 sit at the top of the 10600 block, after a gap from 10628 to 10697
            // in which every value returns null.
            case 10698:
                return getobj("recv_team_open_mystery", buf, ref temp);
            case 10699:
                return getobj("recv_team_open_match", buf, ref temp);
            case 10700:
                return getobj("recv_get_make_list", buf, ref temp);
            case 10701:
                return getobj("recv_make_rig", buf, ref temp);
            // Codes in the 10800s are sparse. Only 10802, 10807, 10808, 10809 and 10811 match, so
            // 10810, in the middle of that run, returns null.
            case 10802:
                return getobj("recv_map_ui_is_head_off", buf, ref temp);
            case 10807:
                return getobj("recv_map_ui_move_user_city", buf, ref temp);
            case 10808:
                return getobj("recv_move_user_city_paymoney", buf, ref temp);
            case 10809:
                return getobj("recv_map_ui_move_user_city_res", buf, ref temp);
            case 10811:
                return getobj("recv_transfer_user_city", buf, ref temp);
            // 10903 is skipped between 10902 and 10904, so a DD of 10903 yields null even though
            // both neighbours call getobj.
            case 10900:
                return getobj("recv_lottery_prize", buf, ref temp);
            case 10901:
                return getobj("recv_lottery_result", buf, ref temp);
            case 10902:
                return getobj("recv_get_score_goos_list", buf, ref temp);
            case 10904:
                return getobj("recv_lottery_prize_game_money", buf, ref temp);
            case 10905:
                return getobj("recv_lottery_get_prize_list", buf, ref temp);
            // 11006 is absent between 11005 and 11007, so that value reaches the final return null
            // instead of any getobj call.
            case 11000:
                return getobj("recv_get_hero_list", buf, ref temp);
            case 11001:
                return getobj("recv_hero_update_rig", buf, ref temp);
            case 11002:
                return getobj("recv_hero_user_rig_list", buf, ref temp);
            case 11003:
                return getobj("recv_hero_ref_hero", buf, ref temp);
            case 11004:
                return getobj("recv_hero_out_rig", buf, ref temp);
            case 11005:
                return getobj("recv_hero_out", buf, ref temp);
            case 11007:
                return getobj("recv_hero_use_exp_item", buf, ref temp);
            case 11008:
                return getobj("recv_hero_update_name", buf, ref temp);
            case 11009:
                return getobj("recv_get_hero_baptize_info", buf, ref temp);
            case 11010:
                return getobj("recv_baptize_hero", buf, ref temp);
            case 11011:
                return getobj("recv_lock_hero_baptize", buf, ref temp);
            case 11012:
                return getobj("recv_save_baptize_hero", buf, ref temp);
            // 11101 has no case. The names for 11100 and 11102, "recv_science_science_list" and
            // "recv_science_ref", are passed exactly as written, with no shared part built at run
            // time.
            case 11100:
                return getobj("recv_science_science_list", buf, ref temp);
            case 11102:
                return getobj("recv_science_ref", buf, ref temp);
            case 11103:
                return getobj("recv_reset_science", buf, ref temp);
            case 11200:
                return getobj("recv_get_mission_list", buf, ref temp);
            case 11201:
                return getobj("recv_ref_mission_list", buf, ref temp);
            // 11300, 11301, 11400 and 11402 lead to report names. 11401 returns null, as does
            // everything from 11302 to 11399.
            case 11300:
                return getobj("recv_get_battle_report", buf, ref temp);
            case 11301:
                return getobj("recv_get_video_report", buf, ref temp);
            case 11400:
                return getobj("recv_get_battle_report_list", buf, ref temp);
            case 11402:
                return getobj("recv_report_peak_battle", buf, ref temp);
            // 11502 is skipped between 11501 and 11503.
            case 11500:
                return getobj("recv_get_user_rig_list", buf, ref temp);
            case 11501:
                return getobj("recv_up_user_rig_equip", buf, ref temp);
            case 11503:
                return getobj("recv_up_rig_rank", buf, ref temp);
            case 11504:
                return getobj("recv_ref_rig_info", buf, ref temp);
            case 11505:
                return getobj("recv_update_formation", buf, ref temp);
            case 11506:
                return getobj("recv_rig_cabin_get_formation_list", buf, ref temp);
            case 11507:
                return getobj("recv_rig_cabin_ui_out", buf, ref temp);
            // A second cluster, 11550 to 11553, is consecutive. Values 11508 through 11549 return
            // null.
            case 11550:
                return getobj("recv_get_baptize_info", buf, ref temp);
            case 11551:
                return getobj("recv_baptize_rig", buf, ref temp);
            case 11552:
                return getobj("recv_lock_baptize", buf, ref temp);
            case 11553:
                return getobj("recv_save_baptize_rig", buf, ref temp);
            // Only 11600, 11603 and 11605 match in the 11600s. 11601, 11602 and 11604 return null.
            case 11600:
                return getobj("recv_get_repair_rig_list", buf, ref temp);
            case 11603:
                return getobj("recv_over_repair_rig", buf, ref temp);
            case 11605:
                return getobj("recv_etie_repair_rig_line", buf, ref temp);
            // 11701 is skipped between 11700 and 11702.
            case 11700:
                return getobj("recv_get_explore_info", buf, ref temp);
            case 11702:
                return getobj("recv_receive_explore", buf, ref temp);
            case 11703:
                return getobj("recv_get_explore_planet_info", buf, ref temp);
            case 11800:
                return getobj("recv_hero_root_list", buf, ref temp);
            case 11801:
                return getobj("recv_update_hero_root", buf, ref temp);
            case 11802:
                return getobj("recv_recruit_hero", buf, ref temp);
            // Name strings are passed verbatim, so this literal, with its exact spelling, is what
            // getobj receives for 11900. Editing a literal changes what getobj is asked for even
            // though the code number stays the same.
            case 11900:
                return getobj("recv_get_shop_listt", buf, ref temp);
            case 11903:
                return getobj("recv_ref_shop_list", buf, ref temp);
            case 11905:
                return getobj("recv_get_gift_list", buf, ref temp);
            case 11906:
                return getobj("recv_get_frist_pay_goods_list", buf, ref temp);
            case 11907:
                return getobj("recv_receive_frist_pay", buf, ref temp);
            case 11909:
                return getobj("recv_ref_pay_list", buf, ref temp);
            // 12000 and 12001 are the only codes in the 12000s that reach getobj.
            case 12000:
                return getobj("recv_get_planet_area_list", buf, ref temp);
            case 12001:
                return getobj("recv_get_area_detailed_info", buf, ref temp);
            case 12100:
                return getobj("recv_get_fb_list", buf, ref temp);
            case 12101:
                return getobj("recv_ref_fb_info", buf, ref temp);
            case 12102:
                return getobj("recv_buy_fb_num", buf, ref temp);
            // Codes from 12200 to 12238 are sparse. For example, 12202, 12206 and 12209 to 12212
            // return null.
            case 12200:
                return getobj("recv_create_guild", buf, ref temp);
            case 12201:
                return getobj("recv_get_guild_list", buf, ref temp);
            case 12203:
                return getobj("recv_app_join_guild", buf, ref temp);
            case 12204:
                return getobj("recv_get_guild_info", buf, ref temp);
            case 12205:
                return getobj("recv_get_user_guild_app_list", buf, ref temp);
            case 12207:
                return getobj("recv_update_user_guild_app", buf, ref temp);
            case 12208:
                return getobj("recv_update_guild_info", buf, ref temp);
            case 12213:
                return getobj("recv_ref_guild_member_list", buf, ref temp);
            case 12227:
                return getobj("recv_ref_guild_list", buf, ref temp);
            case 12228:
                return getobj("recv_guild_report_list", buf, ref temp);
            case 12229:
                return getobj("recv_ref_guild_info", buf, ref temp);
            case 12231:
                return getobj("recv_guild_shop_list", buf, ref temp);
            case 12233:
                return getobj("recv_get_exchange_list", buf, ref temp);
            case 12234:
                return getobj("recv_guild_exchange_goods", buf, ref temp);
            case 12236:
                return getobj("recv_get_use_icon_list", buf, ref temp);
            case 12238:
                return getobj("recv_ref_guild_log_list", buf, ref temp);
            // 12300 is the only code between 12239 and 12499.
            case 12300:
                return getobj("recv_get_chat_list", buf, ref temp);
            // 12500 is followed directly by 12504, so 12501 to 12503 return null.
            case 12500:
                return getobj("recv_get_mail_list", buf, ref temp);
            case 12504:
                return getobj("recv_get_friend_list", buf, ref temp);
            case 12505:
                return getobj("recv_add_friend", buf, ref temp);
            case 12506:
                return getobj("recv_get_private_chat_info", buf, ref temp);
            case 12508:
                return getobj("recv_ref_private_chat_info", buf, ref temp);
            case 12509:
                return getobj("recv_search_user_list", buf, ref temp);
            case 12510:
                return getobj("recv_private_chat", buf, ref temp);
            case 12511:
                return getobj("recv_agree_user_friend_ask", buf, ref temp);
            case 12512:
                return getobj("recv_ref_friend_list", buf, ref temp);
            case 12603:
                return getobj("recv_get_activity_day_info", buf, ref temp);
            case 12604:
                return getobj("recv_activity_receive_day", buf, ref temp);
            // 12624 stands apart from 12603 and 12604, and every value between them returns null.
            case 12624:
                return getobj("recv_use_code", buf, ref temp);
            case 12703:
                return getobj("recv_sell_goods", buf, ref temp);
            case 12704:
                return getobj("recv_use_goods", buf, ref temp);
            case 12801:
                return getobj("recv_map_ui_probe", buf, ref temp);
            case 12802:
                return getobj("recv_map_ui_probe_map_info", buf, ref temp);
            // 12900 alone covers the 12900s.
            case 12900:
                return getobj("recv_now_new_guide", buf, ref temp);
            case 13000:
                return getobj("recv_get_vip_info", buf, ref temp);
            case 13001:
                return getobj("recv_re_vip_goods", buf, ref temp);
            // 13100 through 13105 are consecutive, so any DD from 13100 to 13105 returns a getobj
            // result.
            case 13100:
                return getobj("recv_task_navigate_list", buf, ref temp);
            case 13101:
                return getobj("recv_cctv_move", buf, ref temp);
            case 13102:
                return getobj("recv_day_pay_goods", buf, ref temp);
            case 13103:
                return getobj("recv_pay_moeny", buf, ref temp);
            case 13104:
                return getobj("recv_friend_ask", buf, ref temp);
            case 13105:
                return getobj("recv_guild_ask", buf, ref temp);
            // The 13200s match only even values: 13200, 13202, 13204 and 13206. An odd value such
            // as 13201 returns null.
            case 13200:
                return getobj("recv_map_res_data_get_mine_info", buf, ref temp);
            case 13202:
                return getobj("recv_map_res_data_get_team_list", buf, ref temp);
            case 13204:
                return getobj("recv_map_res_data_ref_mine_info", buf, ref temp);
            case 13206:
                return getobj("recv_map_res_data_get_res_num", buf, ref temp);
            case 13300:
                return getobj("recv_get_stargate_list", buf, ref temp);
            case 13301:
                return getobj("recv_get_star_goods", buf, ref temp);
            case 13400:
                return getobj("recv_get_map_event_info", buf, ref temp);
            case 13500:
                return getobj("recv_get_expedition_info", buf, ref temp);
            // 13505 follows 13500, with 13501 to 13504 unmatched.
            case 13505:
                return getobj("recv_expedtiion_receive_goods_box", buf, ref temp);
            case 13600:
                return getobj("recv_get_mystery_shop_list", buf, ref temp);
            case 13601:
                return getobj("recv_mystery_buy_shop", buf, ref temp);
            case 13602:
                return getobj("recv_ref_shop_mystery", buf, ref temp);
            case 13700:
                return getobj("recv_get_cargo_info", buf, ref temp);
            case 13701:
                return getobj("recv_ref_cargo_info", buf, ref temp);
            case 13702:
                return getobj("recv_buy_cargo", buf, ref temp);
            // 13802 is skipped between 13801 and 13803.
            case 13800:
                return getobj("recv_get_arean_info", buf, ref temp);
            case 13801:
                return getobj("recv_arean_lib_receive_goods", buf, ref temp);
            case 13803:
                return getobj("recv_arean_lib_get_rank_list", buf, ref temp);
            case 13804:
                return getobj("recv_set_arean", buf, ref temp);
            case 13805:
                return getobj("recv_buy_arean_num", buf, ref temp);
            // 13903 is skipped between 13902 and 13904.
            case 13900:
                return getobj("recv_get_hero_famous_info", buf, ref temp);
            case 13901:
                return getobj("recv_recruito_famous", buf, ref temp);
            case 13902:
                return getobj("recv_hero_famous_lib_send_item", buf, ref temp);
            case 13904:
                return getobj("recv_get_hero_famous_list", buf, ref temp);
            case 13905:
                return getobj("recv_buy_atk_hero_famous", buf, ref temp);
            // 14001 is skipped between 14000 and 14002.
            case 14000:
                return getobj("recv_get_build_task_list", buf, ref temp);
            case 14002:
                return getobj("recv_build_lib_begion_task", buf, ref temp);
            case 14003:
                return getobj("recv_ref_build_task", buf, ref temp);
            case 14100:
                return getobj("recv_get_chapter_info", buf, ref temp);
            case 14101:
                return getobj("recv_receive_chapter", buf, ref temp);
            case 14200:
                return getobj("recv_get_up_lv_info", buf, ref temp);
            case 14300:
                return getobj("recv_story_lib_now_new_guide", buf, ref temp);
            // 14402 and 14403 return null between 14401 and 14404.
            case 14400:
                return getobj("recv_get_activity_type_list", buf, ref temp);
            case 14401:
                return getobj("recv_get_activity_list", buf, ref temp);
            case 14404:
                return getobj("recv_rec_lib_get_activity_rec_info", buf, ref temp);
            case 14405:
                return getobj("recv_rec_lib_user_rec", buf, ref temp);
            case 14406:
                return getobj("recv_repair_rec", buf, ref temp);
            // 14601 is skipped between 14600 and 14602.
            case 14600:
                return getobj("recv_get_city_pic_list", buf, ref temp);
            case 14602:
                return getobj("recv_update_account", buf, ref temp);
            case 14700:
                return getobj("recv_stargate_lib_get_open_list", buf, ref temp);
            case 14701:
                return getobj("recv_stargate_lib_get_user_list", buf, ref temp);
            // 14803 is the only code in the 14800s.
            case 14803:
                return getobj("recv_ys_lib_get_replace_info", buf, ref temp);
            // Codes jump from 14901 to 15100, so the whole range from 14902 to 15099 returns null.
            case 14900:
                return getobj("recv_get_rank_info", buf, ref temp);
            case 14901:
                return getobj("recv_get_guild_rank_info", buf, ref temp);
            case 15100:
                return getobj("recv_get_buy_res_info", buf, ref temp);
            case 15101:
                return getobj("recv_buy_res", buf, ref temp);
            // Within the 15200s, 15201, 15203, 15204 and 15206 return null.
            case 15200:
                return getobj("recv_get_battlefort_list", buf, ref temp);
            case 15202:
                return getobj("recv_battle_fort_lib_get_user_list", buf, ref temp);
            case 15205:
                return getobj("recv_battle_fort_lib_ref_battlefort_info", buf, ref temp);
            case 15207:
                return getobj("recv_ref_team_num", buf, ref temp);
            case 15208:
                return getobj("recv_get_battle_fort_power", buf, ref temp);
            // No value from 15209 to 15399 has a case. 15400 resumes the listed codes.
            case 15400:
                return getobj("recv_get_month_list", buf, ref temp);
            case 15401:
                return getobj("recv_receive_month_goods", buf, ref temp);
            case 15500:
                return getobj("recv_get_formation_list", buf, ref temp);
            case 15600:
                return getobj("recv_guild_lib_get_fb_info", buf, ref temp);
            case 15602:
                return getobj("recv_guild_lib_ref_fb_list", buf, ref temp);
            case 15800:
                return getobj("recv_mystery_lib_get_mystery_info", buf, ref temp);
            case 15802:
                return getobj("recv_mystery_lib_cancel_match", buf, ref temp);
            case 15804:
                return getobj("recv_mystery_lib_get_go_on_mystery_info", buf, ref temp);
            case 15806:
                return getobj("recv_mystery_lib_repair_rig", buf, ref temp);
            case 15807:
                return getobj("recv_mystery_lib_ref_user_list", buf, ref temp);
            // As with 10259 and 10258 earlier, 15809 is written before 15808. Both still match,
            // because each label is compared on its own value.
            case 15809:
                return getobj("recv_mystery_lib_get_user_info", buf, ref temp);
            case 15808:
                return getobj("recv_mystery_lib_go_on_walk", buf, ref temp);
            case 15810:
                return getobj("recv_mystery_lib_get_mystery_over_info", buf, ref temp);
            // 15900 through 15908 are consecutive and 15909 is skipped. 15910 to 15912 follow.
            case 15900:
                return getobj("recv_index_fort_lib_get_index_fort_info", buf, ref temp);
            case 15901:
                return getobj("recv_index_fort_lib_buy_user_team", buf, ref temp);
            case 15902:
                return getobj("recv_index_fort_lib_buy_fort_team", buf, ref temp);
            case 15903:
                return getobj("recv_index_fort_lib_get_my_index_info", buf, ref temp);
            case 15904:
                return getobj("recv_index_fort_lib_get_buy_user_team_list", buf, ref temp);
            case 15905:
                return getobj("recv_index_fort_lib_get_buy_index_team_list", buf, ref temp);
            case 15906:
                return getobj("recv_index_fort_lib_repair_team", buf, ref temp);
            case 15907:
                return getobj("recv_index_fort_lib_over_repair_rig", buf, ref temp);
            case 15908:
                return getobj("recv_index_fort_lib_get_index_fort_shop", buf, ref temp);
            case 15910:
                return getobj("recv_index_fort_lib_index_recall", buf, ref temp);
            case 15911:
                return getobj("recv_index_fort_lib_atk_battle_fort", buf, ref temp);
            case 15912:
                return getobj("recv_index_fort_lib_move_fort", buf, ref temp);
            // 16001 and 16002 return null between 16000 and the run from 16003 to 16007.
            case 16000:
                return getobj("recv_index_fort_lib_get_index_fort_list", buf, ref temp);
            case 16003:
                return getobj("recv_index_fort_lib_look_index_info", buf, ref temp);
            case 16004:
                return getobj("recv_index_fort_lib_get_move_team", buf, ref temp);
            case 16005:
                return getobj("recv_index_fort_lib_get_guild_info", buf, ref temp);
            case 16006:
                return getobj("recv_index_fort_lib_get_index_fort_list_all", buf, ref temp);
            case 16007:
                return getobj("recv_index_fort_lib_ref_index_fort_info", buf, ref temp);
            // In the 16200 block, 16202 to 16204 and 16208 return null.
            case 16200:
                return getobj("recv_get_user_guild_task_list", buf, ref temp);
            case 16201:
                return getobj("recv_get_guild_task_reward", buf, ref temp);
            case 16205:
                return getobj("recv_ref_user_guild_task_info", buf, ref temp);
            case 16206:
                return getobj("recv_ref_user_guild_task_list", buf, ref temp);
            case 16207:
                return getobj("recv_cancel_guild_task", buf, ref temp);
            case 16209:
                return getobj("recv_get_user_score_list", buf, ref temp);
            case 16210:
                return getobj("recv_get_guild_task_end_goods_list", buf, ref temp);
            // 16400 has no case, while 16401 through 16405 are consecutive.
            case 16401:
                return getobj("recv_get_guild_planet_list", buf, ref temp);
            case 16402:
                return getobj("recv_update_planet_pro", buf, ref temp);
            case 16403:
                return getobj("recv_get_guild_member_list", buf, ref temp);
            case 16404:
                return getobj("recv_set_planet_governor", buf, ref temp);
            case 16405:
                return getobj("recv_update_planet_pass", buf, ref temp);
            case 16500:
                return getobj("recv_get_record_posi_list", buf, ref temp);
            case 16501:
                return getobj("recv_edit_record_posi", buf, ref temp);
            case 16600:
                return getobj("recv_get_user_pic", buf, ref temp);
            case 16601:
                return getobj("recv_update_user_pic", buf, ref temp);
            case 16700:
                return getobj("recv_get_user_prestige_list", buf, ref temp);
            case 16701:
                return getobj("recv_receive_prestige", buf, ref temp);
            case 16800:
                return getobj("recv_get_city_def", buf, ref temp);
            case 16801:
                return getobj("recv_set_city_def", buf, ref temp);
            // 16901 is the highest code below 20000. Every value from 16902 to 19999 returns null.
            case 16900:
                return getobj("recv_get_word_task_list", buf, ref temp);
            case 16901:
                return getobj("recv_get_word_task_rank_list", buf, ref temp);
            // A second range of codes starts at 20000 and runs to 20092. Its low part, 20000 to
            // 20012, is consecutive.
            case 20000:
                return getobj("recv_show_message", buf, ref temp);
            case 20001:
                return getobj("recv_user_info", buf, ref temp);
            case 20002:
                return getobj("recv_ref_user_info", buf, ref temp);
            case 20003:
                return getobj("recv_get_bag_list", buf, ref temp);
            case 20004:
                return getobj("recv_battle_id", buf, ref temp);
            case 20005:
                return getobj("recv_ref_user_bag", buf, ref temp);
            case 20006:
                return getobj("recv_heart_beat", buf, ref temp);
            case 20007:
                return getobj("recv_map_ui_get_city_list", buf, ref temp);
            case 20008:
                return getobj("recv_ref_hide", buf, ref temp);
            case 20009:
                return getobj("recv_guild_invite", buf, ref temp);
            case 20010:
                return getobj("recv_add_friend_message", buf, ref temp);
            case 20011:
                return getobj("recv_agree_guild_invite", buf, ref temp);
            case 20012:
                return getobj("recv_ref_friend_back", buf, ref temp);
            // 20013 and 20014 return null. 20015 through 20018 continue, and 20019 and 20022 are
            // skipped later in the run.
            case 20015:
                return getobj("recv_goods_list_message", buf, ref temp);
            case 20016:
                return getobj("recv_send_step", buf, ref temp);
            case 20017:
                return getobj("recv_world_chat", buf, ref temp);
            case 20018:
                return getobj("recv_battle_open", buf, ref temp);
            case 20020:
                return getobj("recv_get_button_list", buf, ref temp);
            case 20021:
                return getobj("recv_reconnection", buf, ref temp);
            case 20023:
                return getobj("recv_remove_chat", buf, ref temp);
            case 20024:
                return getobj("recv_update_user_name", buf, ref temp);
            // 20026 and 20031 have no case in this run.
            case 20025:
                return getobj("recv_client_result", buf, ref temp);
            case 20027:
                return getobj("recv_ref_fun_list", buf, ref temp);
            case 20028:
                return getobj("recv_user_set", buf, ref temp);
            case 20029:
                return getobj("recv_get_shop_rebate", buf, ref temp);
            case 20030:
                return getobj("recv_ref_special_task_list", buf, ref temp);
            case 20032:
                return getobj("recv_update_push", buf, ref temp);
            // After 20032 the codes jump to 20085, so 20033 through 20084 return null.
            case 20085:
                return getobj("recv_ref_open_unlock", buf, ref temp);
            case 20086:
                return getobj("recv_active_remind_type_list", buf, ref temp);
            case 20087:
                return getobj("recv_ref_socket_head", buf, ref temp);
            case 20088:
                return getobj("recv_bind_game_center", buf, ref temp);
            // 20092 is the highest code listed. 20089 to 20091 and any DD from 20093 to 65535 fall
            // through to return null.
            case 20092:
                return getobj("recv_get_goods_x_y", buf, ref temp);
        }
        // Reached only when no case matched, since every case returns. In that path getobj is not
        // called, so temp stays exactly as the caller passed it, and null signals an unlisted
        // code.
        return null;
    }
}
