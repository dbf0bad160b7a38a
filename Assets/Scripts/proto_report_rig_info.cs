/// <summary>
/// One row in proto_report_info's hit, loss or harm lists. rig_lv and rig_rank are ints here, wider
/// than the short and sbyte used in proto_battle_army_info.
/// </summary>
public class proto_report_rig_info {
	public string rig_pic{ get; set;}
	public int hit_num{ get; set;}
	public int power{ get; set;}
	public int rig_lv{ get; set;}
	public int rig_rank{ get; set;}
	public string rig_name{ get; set;}
	public int fire{ get; set;}
	public int atk_harm{ get; set;}
	public int def_harm{ get; set;}
	public float atk_rate{ get; set;}
}
