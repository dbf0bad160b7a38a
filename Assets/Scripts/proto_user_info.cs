/// <summary>
/// Plain record of one user's state with no logic. fun_list, special_task_list, friend_id_list and
/// back_id_list start as empty lists, and the last two hold long ids of the same type as user_id.
/// set_info and all strings start null. Current and cap values are stored apart, such as metal and
/// metal_max, particle and particle_max, exp and exp_max, and card_game_now_num and
/// card_game_max_num, and nothing here clamps one to the other. timerub is a long while system_time
/// is an int. user_lv and vip_lv are shorts, and my_area_id, new_step_sortid and is_open_interior
/// are sbytes, so they hold only -128 to 127.
/// </summary>
public class proto_user_info {
	public long timerub{ get; set;}
	public long user_id{ get; set;}
	public sbyte my_area_id{ get; set;}
	public int my_x{ get; set;}
	public int my_y{ get; set;}
	public int game_money{ get; set;}
	public int money{ get; set;}
	public short user_lv{ get; set;}
	public string user_name{ get; set;}
	public string user_pic{ get; set;}
	public int metal{ get; set;}
	public int particle{ get; set;}
	public int honor{ get; set;}
	public int guild_honor{ get; set;}
	public int metal_max{ get; set;}
	public int particle_max{ get; set;}
	public int exp{ get; set;}
	public int score{ get; set;}
	public int new_step{ get; set;}
	public sbyte new_step_sortid{ get; set;}
	public int exp_max{ get; set;}
	public int system_time{ get; set;}
	public int now_sp{ get; set;}
	public long league_id{ get; set;}
	public short vip_lv{ get; set;}
	public int now_vip_exp{ get; set;}
	public int next_vip_exp{ get; set;}
	public int free_build_time{ get; set;}
	public int free_repair_time{ get; set;}
	public string league_name{ get; set;}
	public int league_icon{ get; set;}
	public int reg_time{ get; set;}
	public sbyte is_open_interior{ get; set;}
	public int card_ref_time{ get; set;}
	public int card_time{ get; set;}
	public int card_game_ref_time{ get; set;}
	public int card_game_time{ get; set;}
	public int card_game_money{ get; set;}
	public int card_game_now_num{ get; set;}
	public int card_game_max_num{ get; set;}
	public bool is_frist_pay{ get; set;}
	public int fire_power{ get; set;}
	public proto_set_info set_info{ get; set;}
	public System.Collections.Generic.List<proto_fun_info> fun_list = new System.Collections.Generic.List<proto_fun_info>();
	public System.Collections.Generic.List<proto_task_info> special_task_list = new System.Collections.Generic.List<proto_task_info>();
	public System.Collections.Generic.List<long> friend_id_list = new System.Collections.Generic.List<long>();
	public System.Collections.Generic.List<long> back_id_list = new System.Collections.Generic.List<long>();
}
