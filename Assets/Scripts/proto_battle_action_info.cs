/// <summary>
/// Plain battle record with no logic. target_list holds further proto_battle_action_info instances,
/// so records can nest into a tree of any depth, and code that walks it must recurse or use a
/// stack. The list starts empty rather than null. The sbyte fields can only hold -128 to 127, and
/// the short fields -32768 to 32767.
/// </summary>
public class proto_battle_action_info {
	public sbyte action_type{ get; set;}
	public sbyte target_position{ get; set;}
	public int target_id{ get; set;}
	public System.Collections.Generic.List<proto_battle_action_info> target_list = new System.Collections.Generic.List<proto_battle_action_info>();
	public int skill_target_id{ get; set;}
	public int hit_hp{ get; set;}
	public bool is_kill{ get; set;}
	public bool is_need_miss{ get; set;}
	public bool is_be_hit{ get; set;}
	public int send_id{ get; set;}
	public sbyte weapon_type{ get; set;}
	public short hit_num{ get; set;}
	public short skill_id{ get; set;}
	public bool is_team{ get; set;}
	public int move_x{ get; set;}
	public int move_y{ get; set;}
	public sbyte move_status{ get; set;}
	public sbyte send_position{ get; set;}
	public short atk_round{ get; set;}
	public int time{ get; set;}
	public int scope{ get; set;}
}
