/// <summary>
/// planet_id is an int, the same type as proto_planet_info.id, and reward_list starts as an empty
/// goods list.
/// </summary>
public class proto_planet_price {
	public int planet_id{ get; set;}
	public int game_money{ get; set;}
	public System.Collections.Generic.List<proto_goods_info> reward_list = new System.Collections.Generic.List<proto_goods_info>();
}
