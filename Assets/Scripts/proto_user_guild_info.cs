/// <summary>
/// Plain guild record with no logic. member_list, guild_eff_list and log_list start as empty lists,
/// and name and info start null. Counts and limits are stored side by side: now_num with max_num
/// and next_max_num, now_league_money with max_league_money and next_max_league_money, and
/// donate_num with donate_num_max. Nothing here checks one against another. Widths vary: the member
/// counts are shorts, up to 32767, while now_post is an sbyte.
/// </summary>
public class proto_user_guild_info {
	public long id{ get; set;}
	public string name{ get; set;}
	public int lv{ get; set;}
	public string info{ get; set;}
	public short icon_id{ get; set;}
	public int limit_lv{ get; set;}
	public sbyte condition{ get; set;}
	public short planet_num{ get; set;}
	public short star_num{ get; set;}
	public int now_league_money{ get; set;}
	public int max_league_money{ get; set;}
	public System.Collections.Generic.List<proto_goods_info> guild_eff_list = new System.Collections.Generic.List<proto_goods_info>();
	public int need_active{ get; set;}
	public int now_active{ get; set;}
	public System.Collections.Generic.List<proto_guild_member_info> member_list = new System.Collections.Generic.List<proto_guild_member_info>();
	public short now_num{ get; set;}
	public short max_num{ get; set;}
	public sbyte now_post{ get; set;}
	public int rank{ get; set;}
	public System.Collections.Generic.List<proto_guild_log_info> log_list = new System.Collections.Generic.List<proto_guild_log_info>();
	public int next_max_league_money{ get; set;}
	public short next_max_num{ get; set;}
	public short give_game_to_league_honor{ get; set;}
	public int donate_num{ get; set;}
	public int donate_num_max{ get; set;}
	public bool is_doing{ get; set;}
}
