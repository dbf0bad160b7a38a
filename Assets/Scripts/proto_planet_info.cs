/// <summary>
/// Plain record with no logic. eff_list starts as an empty list of proto_eff_info, and the user and
/// guild strings start null. Current and next values sit side by side as separate fields, such as
/// lv and next_lv or trading_pro and next_trading_pro, and nothing here keeps them consistent.
/// </summary>
public class proto_planet_info {
	public int id{ get; set;}
	public System.Collections.Generic.List<proto_eff_info> eff_list = new System.Collections.Generic.List<proto_eff_info>();
	public int lv{ get; set;}
	public int next_lv{ get; set;}
	public int x{ get; set;}
	public int y{ get; set;}
	public int time{ get; set;}
	public int need_par{ get; set;}
	public int need_game_money{ get; set;}
	public short trading_pro{ get; set;}
	public short next_trading_pro{ get; set;}
	public int next_time{ get; set;}
	public bool is_no_pass{ get; set;}
	public string user_guild_name{ get; set;}
	public long user_guild_id{ get; set;}
	public int user_guild_icon_id{ get; set;}
	public string user_name{ get; set;}
	public long user_id{ get; set;}
	public string user_pic{ get; set;}
}
