/// <summary>
/// Plain hero record with no logic. user_rig_info is a proto_rig_info, which has its own hero_info
/// property of this type, so the two objects can point at each other. Code that walks or serializes
/// both without tracking visited objects may loop forever on such a cycle. baptize_list and
/// passive_skill_list start empty, and user_rig_info and the strings start null. Base, added and
/// effect values are stored as separate int and float fields, and nothing here combines them.
/// </summary>
public class proto_hero_info {
	public int hero_id{ get; set;}
	public string hero_pic{ get; set;}
	public int hero_lv{ get; set;}
	public long user_hero_id{ get; set;}
	public short hero_rank{ get; set;}
	public string hero_name{ get; set;}
	public sbyte state{ get; set;}
	public sbyte team_state{ get; set;}
	public long user_rig_id{ get; set;}
	public proto_rig_info user_rig_info{ get; set;}
	public System.Collections.Generic.List<proto_baptize_info> baptize_list = new System.Collections.Generic.List<proto_baptize_info>();
	public System.Collections.Generic.List<proto_baptize_info> passive_skill_list = new System.Collections.Generic.List<proto_baptize_info>();
	public sbyte rig_type_id{ get; set;}
	public sbyte formation_id{ get; set;}
	public int formation_lv{ get; set;}
	public int hero_catain{ get; set;}
	public int hero_control{ get; set;}
	public int hero_perceive{ get; set;}
	public int hero_catain_add{ get; set;}
	public int hero_control_add{ get; set;}
	public int hero_perceive_add{ get; set;}
	public float perceive_eff{ get; set;}
	public float captain_eff{ get; set;}
	public float control_eff{ get; set;}
	public int max_exp{ get; set;}
	public int now_exp{ get; set;}
	public int game_money{ get; set;}
	public sbyte posi{ get; set;}
	public int good_num{ get; set;}
	public int need_good_num{ get; set;}
	public short rig_type_num{ get; set;}
	public bool is_have{ get; set;}
}
