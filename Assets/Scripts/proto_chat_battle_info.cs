/// <summary>
/// Holds two strings and an int icon; proto_chat_info carries two of these.
/// </summary>
public class proto_chat_battle_info {
	public string guild_name{ get; set;}
	public int guild_icon{ get; set;}
	public string user_name{ get; set;}
}
