/// <summary>
/// Plain record with no logic, held in proto_battle_army_info.fire_list. It mixes int counters and
/// times, one float and several strings that stay null unless set. Its weapon_type is an int,
/// whereas proto_battle_action_info uses an sbyte, so copying between the two needs a cast.
/// </summary>
public class proto_battle_fire_info {
	public int now_hp{ get; set;}
	public int max_hp{ get; set;}
	public int position{ get; set;}
	public int x{ get; set;}
	public int y{ get; set;}
	public int z{ get; set;}
	public bool is_fire{ get; set;}
	public int skill_id{ get; set;}
	public string skill_pic{ get; set;}
	public int skill_num{ get; set;}
	public int cool_time{ get; set;}
	public int now_cool_time{ get; set;}
	public string effect_name{ get; set;}
	public int fire_num{ get; set;}
	public float fire_speed{ get; set;}
	public int fire_time{ get; set;}
	public int weapon_type{ get; set;}
	public string bomb_effect{ get; set;}
	public string sound_effect{ get; set;}
	public string bomb_sound{ get; set;}
	public int hold_time{ get; set;}
	public string hold_sound{ get; set;}
}
