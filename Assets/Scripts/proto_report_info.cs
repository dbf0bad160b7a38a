/// <summary>
/// Flat report record with no logic. hit_list, loss_list and harm_list share the element type
/// proto_report_rig_info, so the same row code can read any of them, and goods_list, drop_list and
/// guild_list also start empty. Many values come in pairs with and without a leading t, such as
/// name and tname, lv and tlv, num and tnum, kill_rig_num and tkill_rig_num, and guild_name and
/// tguild_name; both fields in each pair have the same type. battle_id (long) and battle_type
/// (sbyte) use the same types as proto_battle_info. All strings start null.
/// </summary>
public class proto_report_info {
	public int metal{ get; set;}
	public int particle{ get; set;}
	public int game_money{ get; set;}
	public int honor{ get; set;}
	public System.Collections.Generic.List<proto_report_rig_info> hit_list = new System.Collections.Generic.List<proto_report_rig_info>();
	public System.Collections.Generic.List<proto_report_rig_info> loss_list = new System.Collections.Generic.List<proto_report_rig_info>();
	public bool is_win{ get; set;}
	public sbyte battle_type{ get; set;}
	public long battle_id{ get; set;}
	public System.Collections.Generic.List<proto_goods_info> goods_list = new System.Collections.Generic.List<proto_goods_info>();
	public long win_guild_id{ get; set;}
	public int time{ get; set;}
	public short sort{ get; set;}
	public System.Collections.Generic.List<proto_report_rig_info> harm_list = new System.Collections.Generic.List<proto_report_rig_info>();
	public int kill_rig_num{ get; set;}
	public int tkill_rig_num{ get; set;}
	public int num{ get; set;}
	public int tnum{ get; set;}
	public System.Collections.Generic.List<proto_drop_info> drop_list = new System.Collections.Generic.List<proto_drop_info>();
	public long win_camps{ get; set;}
	public short guild_icon_id{ get; set;}
	public string name{ get; set;}
	public string tname{ get; set;}
	public short tguild_icon_id{ get; set;}
	public System.Collections.Generic.List<proto_guild_report_rig_info> guild_list = new System.Collections.Generic.List<proto_guild_report_rig_info>();
	public string guild_name{ get; set;}
	public string tguild_name{ get; set;}
	public long camps{ get; set;}
	public string tuser_name{ get; set;}
	public long tuser_id{ get; set;}
	public short map_sort{ get; set;}
	public long mapid{ get; set;}
	public int mapx{ get; set;}
	public int mapy{ get; set;}
	public bool isvideo{ get; set;}
	public int lv{ get; set;}
	public int tlv{ get; set;}
}
