/// <summary>
/// Plain chat record with no logic. parameter_list starts as an empty list of strings, but
/// my_battle_info and he_battle_info stay null until assigned, so code that reads them must check
/// for null first. camps here is an sbyte, whereas the battle and report records use a long, so a
/// value above 127 from those records cannot be copied in unchanged.
/// </summary>
public class proto_chat_info {
	public sbyte chat_type{ get; set;}
	public int time{ get; set;}
	public int language_title{ get; set;}
	public int language_content{ get; set;}
	public System.Collections.Generic.List<string> parameter_list = new System.Collections.Generic.List<string>();
	public string content{ get; set;}
	public string pic{ get; set;}
	public sbyte chat_sort{ get; set;}
	public long mission_id{ get; set;}
	public string target_name{ get; set;}
	public sbyte camps{ get; set;}
	public sbyte map_area_id{ get; set;}
	public long user_id{ get; set;}
	public string user_name{ get; set;}
	public string guild_name{ get; set;}
	public short lv{ get; set;}
	public short vip_lv{ get; set;}
	public int notice_id{ get; set;}
	public long battle_id{ get; set;}
	public proto_chat_battle_info my_battle_info{ get; set;}
	public proto_chat_battle_info he_battle_info{ get; set;}
}
