/// <summary>
/// Holds plain values for one record, plus goods_list, which is an empty list of proto_goods_info
/// when the object is constructed. String properties start null and numeric ones start at zero.
/// </summary>
public class proto_active_remind_type_info {
	public int type{ get; set;}
	public int begin_time{ get; set;}
	public int end_time{ get; set;}
	public string name{ get; set;}
	public string pic{ get; set;}
	public short fun_id{ get; set;}
	public int x{ get; set;}
	public int y{ get; set;}
	public System.Collections.Generic.List<proto_goods_info> goods_list = new System.Collections.Generic.List<proto_goods_info>();
	public int limit_lv{ get; set;}
}
