/// <summary>
/// Root record of a battle. army_list, rule_list and camps_list start as empty lists of their
/// record types and are filled by whatever code populates this record. battle_id is a long and
/// battle_type an sbyte, the same types proto_report_info uses, so a report's values can be
/// compared with this record directly.
/// </summary>
public class proto_battle_info {
	public long battle_id{ get; set;}
	public sbyte battle_type{ get; set;}
	public int width{ get; set;}
	public int height{ get; set;}
	public string map_pic{ get; set;}
	public System.Collections.Generic.List<proto_battle_army_info> army_list = new System.Collections.Generic.List<proto_battle_army_info>();
	public int end_time{ get; set;}
	public int begin_time{ get; set;}
	public int now_round{ get; set;}
	public int max_round{ get; set;}
	public System.Collections.Generic.List<proto_battle_rule_info> rule_list = new System.Collections.Generic.List<proto_battle_rule_info>();
	public System.Collections.Generic.List<proto_battle_camps_info> camps_list = new System.Collections.Generic.List<proto_battle_camps_info>();
	public bool is_index{ get; set;}
}
