/// <summary>
/// Pairs an int id with an sbyte formation_id, whose range is -128 to 127.
/// </summary>
public class proto_battle_formation_info {
	public int id{ get; set;}
	public sbyte formation_id{ get; set;}
}
