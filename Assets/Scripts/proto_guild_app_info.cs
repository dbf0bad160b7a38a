/// <summary>
/// Holds a guild name, an int lv, an int power and a long id.
/// </summary>
public class proto_guild_app_info {
	public string name{ get; set;}
	public int lv{ get; set;}
	public long id{ get; set;}
	public int power{ get; set;}
}
