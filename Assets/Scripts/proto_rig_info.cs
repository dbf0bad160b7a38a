/// <summary>
/// Plain record with no logic. It carries six lists, all empty at construction: special_list,
/// passive_skill_list, mat_list of proto_drop_goods_info, and equip_list, dec_goods_list and
/// equip_list_next of proto_goods_info. Many stats appear twice, as a current field and a _next
/// field of the same type, such as fire and fire_next, speed and speed_next, or max_hp and
/// max_hp_next, and nothing here keeps the pairs in step. hero_info points to a proto_hero_info,
/// whose user_rig_info is of this type, so the two may form a cycle. rig_sort_id and rig_lv are
/// shorts and rig_type_id and rig_rank are sbytes, which limits their ranges.
/// </summary>
public class proto_rig_info {
	public int have_num{ get; set;}
	public int rig_id{ get; set;}
	public short rig_sort_id{ get; set;}
	public short rig_lv{ get; set;}
	public sbyte rig_type_id{ get; set;}
	public int make_game_money{ get; set;}
	public int make_metal{ get; set;}
	public int make_particle{ get; set;}
	public short build_lv{ get; set;}
	public System.Collections.Generic.List<proto_rig_special_info> special_list = new System.Collections.Generic.List<proto_rig_special_info>();
	public System.Collections.Generic.List<proto_baptize_info> passive_skill_list = new System.Collections.Generic.List<proto_baptize_info>();
	public System.Collections.Generic.List<proto_drop_goods_info> mat_list = new System.Collections.Generic.List<proto_drop_goods_info>();
	public System.Collections.Generic.List<proto_goods_info> equip_list = new System.Collections.Generic.List<proto_goods_info>();
	public System.Collections.Generic.List<proto_goods_info> dec_goods_list = new System.Collections.Generic.List<proto_goods_info>();
	public int fire{ get; set;}
	public float hit{ get; set;}
	public int range{ get; set;}
	public int max_hp{ get; set;}
	public float speed{ get; set;}
	public float map_speed{ get; set;}
	public float dodge{ get; set;}
	public int army_num{ get; set;}
	public int army_hp{ get; set;}
	public int army_atk{ get; set;}
	public string army_name{ get; set;}
	public int power{ get; set;}
	public int equip_sum_lv{ get; set;}
	public System.Collections.Generic.List<proto_goods_info> equip_list_next = new System.Collections.Generic.List<proto_goods_info>();
	public sbyte rig_rank{ get; set;}
	public int max_army_hp{ get; set;}
	public int now_hp{ get; set;}
	public bool is_kill{ get; set;}
	public long user_rig_id{ get; set;}
	public int rig_need_time{ get; set;}
	public int trim_num{ get; set;}
	public int need_num{ get; set;}
	public int rig_time{ get; set;}
	public bool is_repair{ get; set;}
	public int need_metal{ get; set;}
	public int army_num_next{ get; set;}
	public int fire_next{ get; set;}
	public float speed_next{ get; set;}
	public int range_next{ get; set;}
	public float dodge_next{ get; set;}
	public int max_hp_next{ get; set;}
	public float hit_next{ get; set;}
	public int up_game_money{ get; set;}
	public proto_hero_info hero_info{ get; set;}
}
