/// <summary>
/// Holds a name, ids of differing widths, and user_list, which is an initially empty list of
/// proto_user_atk_info.
/// </summary>
public class proto_guild_atk_info {
	public string name{ get; set;}
	public System.Collections.Generic.List<proto_user_atk_info> user_list = new System.Collections.Generic.List<proto_user_atk_info>();
	public short guild_icon_id{ get; set;}
	public long guild_id{ get; set;}
	public int server_id{ get; set;}
}
