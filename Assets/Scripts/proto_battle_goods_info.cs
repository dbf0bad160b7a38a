/// <summary>
/// Holds just two int values, both zero on a new instance.
/// </summary>
public class proto_battle_goods_info {
	public int x{ get; set;}
	public int y{ get; set;}
}
