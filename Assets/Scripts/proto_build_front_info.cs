/// <summary>
/// Holds a short build_sort_id, the same type as proto_build_info.build_sort_id, and an int
/// need_lv.
/// </summary>
public class proto_build_front_info {
	public short build_sort_id{ get; set;}
	public int need_lv{ get; set;}
}
