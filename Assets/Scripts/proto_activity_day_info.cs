/// <summary>
/// Wraps a proto_goods_info, which is null until set, with an sbyte day_num that can hold -128 to
/// 127.
/// </summary>
public class proto_activity_day_info {
	public proto_goods_info goods_info{ get; set;}
	public sbyte day_num{ get; set;}
	public bool is_receive{ get; set;}
}
