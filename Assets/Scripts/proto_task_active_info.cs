/// <summary>
/// Holds an int need_active, a goods_list that starts empty, and an is_get flag.
/// </summary>
public class proto_task_active_info {
	public int need_active{ get; set;}
	public System.Collections.Generic.List<proto_goods_info> goods_list = new System.Collections.Generic.List<proto_goods_info>();
	public bool is_get{ get; set;}
}
