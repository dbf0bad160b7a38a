/// <summary>
/// Holds an int goods_id, wider than the short goods_id in proto_goods_info, and an int need_num.
/// </summary>
public class proto_up_mat_info {
	public int goods_id{ get; set;}
	public int need_num{ get; set;}
}
