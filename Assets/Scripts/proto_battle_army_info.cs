/// <summary>
/// Flat record of one battle entry, reached through proto_battle_info.army_list. fire_list starts
/// as an empty list of proto_battle_fire_info, but string properties start null and numeric ones
/// zero, so display code should check names and pics for null. camps is a long, the same type as
/// proto_battle_camps_info.camps, and user_id is a long like the entries of that type's user_list,
/// so the values compare without casts. rig_lv is a short here but an sbyte in proto_goods_info,
/// which cannot store anything above 127.
/// </summary>
public class proto_battle_army_info {
	public int id{ get; set;}
	public bool is_hero{ get; set;}
	public long camps{ get; set;}
	public int x{ get; set;}
	public int y{ get; set;}
	public int z{ get; set;}
	public System.Collections.Generic.List<proto_battle_fire_info> fire_list = new System.Collections.Generic.List<proto_battle_fire_info>();
	public int rig_id{ get; set;}
	public string rig_pic{ get; set;}
	public short rig_lv{ get; set;}
	public sbyte rig_rank{ get; set;}
	public int now_hp{ get; set;}
	public int max_hp{ get; set;}
	public long user_id{ get; set;}
	public float speed{ get; set;}
	public float rotation_speed{ get; set;}
	public int atk_range{ get; set;}
	public sbyte rig_type_id{ get; set;}
	public int main_id{ get; set;}
	public int call_team_id{ get; set;}
	public string partner_pic{ get; set;}
	public string partner_name{ get; set;}
	public int atk_round{ get; set;}
	public string rig_name{ get; set;}
	public bool is_mian_rig{ get; set;}
	public short hero_rank{ get; set;}
	public int army_id{ get; set;}
	public int last_delete_time{ get; set;}
	public float fly_px{ get; set;}
	public float fly_py{ get; set;}
	public bool is_copy{ get; set;}
	public bool is_reinforcements{ get; set;}
	public bool is_auto{ get; set;}
}
