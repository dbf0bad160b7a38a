/// <summary>
/// Groups a long user_id with item_list, which is an initially empty list of proto_drop_goods_info.
/// </summary>
public class proto_drop_info {
	public long user_id{ get; set;}
	public System.Collections.Generic.List<proto_drop_goods_info> item_list = new System.Collections.Generic.List<proto_drop_goods_info>();
}
