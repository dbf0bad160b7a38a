/// <summary>
/// Plain record with no logic. front_list holds proto_build_front_info entries whose short
/// build_sort_id matches this record's own type, and equip_id_list holds int ids; both start as
/// empty lists. id is a long, rig_id an int and build_id a short, so moving a value between them
/// needs a cast. For example, narrowing the int 40000 into a short wraps it to -25536 in unchecked
/// code.
/// </summary>
public class proto_build_info {
	public int rig_id{ get; set;}
	public int lv{ get; set;}
	public short build_id{ get; set;}
	public short build_sort_id{ get; set;}
	public long id{ get; set;}
	public int now_res_num{ get; set;}
	public float eff_num1{ get; set;}
	public float eff_num2{ get; set;}
	public float eff_next_num1{ get; set;}
	public float eff_next_num2{ get; set;}
	public float eff_num_max1{ get; set;}
	public float eff_num_max2{ get; set;}
	public int store_num{ get; set;}
	public int limit_lv{ get; set;}
	public int eff_id1{ get; set;}
	public int eff_id2{ get; set;}
	public int need_game_money{ get; set;}
	public int need_met{ get; set;}
	public int need_par{ get; set;}
	public int next_need_time{ get; set;}
	public int inherit_need_money{ get; set;}
	public bool is_up{ get; set;}
	public int need_time{ get; set;}
	public System.Collections.Generic.List<int> equip_id_list = new System.Collections.Generic.List<int>();
	public long mission_id{ get; set;}
	public int ref_time{ get; set;}
	public System.Collections.Generic.List<proto_build_front_info> front_list = new System.Collections.Generic.List<proto_build_front_info>();
}
