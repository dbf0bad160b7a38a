/// <summary>
/// One member entry in proto_user_guild_info.member_list. post is a short here, although that
/// record's now_post is an sbyte.
/// </summary>
public class proto_guild_member_info {
	public long user_id{ get; set;}
	public string name{ get; set;}
	public short post{ get; set;}
	public int lv{ get; set;}
	public int guild_honor{ get; set;}
	public int login_time{ get; set;}
	public bool is_online{ get; set;}
	public int battle_num{ get; set;}
}
