/// <summary>
/// Plain task record with no logic, in which goods_list starts empty. now_num and need_num are
/// separate ints, and is_finish is stored on its own rather than computed from them here.
/// </summary>
public class proto_task_info {
	public int tool_id{ get; set;}
	public int now_num{ get; set;}
	public int need_num{ get; set;}
	public bool is_finish{ get; set;}
	public bool is_accept{ get; set;}
	public int task_id{ get; set;}
	public System.Collections.Generic.List<proto_goods_info> goods_list = new System.Collections.Generic.List<proto_goods_info>();
	public short task_sort_id{ get; set;}
	public sbyte task_type_id{ get; set;}
	public sbyte rank{ get; set;}
	public bool is_receive{ get; set;}
	public int active_num{ get; set;}
	public int last_time{ get; set;}
}
