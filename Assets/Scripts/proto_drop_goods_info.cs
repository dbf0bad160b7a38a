/// <summary>
/// goods_id is an int and goods_sort_id a short here, both wider than the matching fields in
/// proto_goods_info.
/// </summary>
public class proto_drop_goods_info {
	public int goods_id{ get; set;}
	public short goods_sort_id{ get; set;}
	public int num{ get; set;}
}
