/// <summary>
/// Plain goods record with no logic, reused by many other records. goods_list holds more
/// proto_goods_info, so one record can contain others to any depth. passive_skill_list and
/// planet_price_list also start as empty lists, while up_mat_info and the strings stay null until
/// assigned. Field widths are narrow: goods_id is a short, and goods_sort_id, rank and rig_lv are
/// sbytes. An int goods_id of 40000 from proto_drop_goods_info or proto_up_mat_info would therefore
/// wrap to -25536 when cast into this record.
/// </summary>
public class proto_goods_info {
	public long user_bag_id{ get; set;}
	public short goods_id{ get; set;}
	public sbyte goods_sort_id{ get; set;}
	public int num{ get; set;}
	public System.Collections.Generic.List<proto_goods_info> goods_list = new System.Collections.Generic.List<proto_goods_info>();
	public int sell_price{ get; set;}
	public sbyte equip_type_id{ get; set;}
	public sbyte rank{ get; set;}
	public short skill_id{ get; set;}
	public int lv{ get; set;}
	public string tip{ get; set;}
	public sbyte sort_id{ get; set;}
	public bool is_use{ get; set;}
	public int exp{ get; set;}
	public int loss_time{ get; set;}
	public sbyte log_type{ get; set;}
	public int perceive{ get; set;}
	public int captain{ get; set;}
	public int control{ get; set;}
	public sbyte rig_type_id{ get; set;}
	public string big_pic{ get; set;}
	public sbyte rig_lv{ get; set;}
	public sbyte rig_rank{ get; set;}
	public short position{ get; set;}
	public System.Collections.Generic.List<proto_baptize_info> passive_skill_list = new System.Collections.Generic.List<proto_baptize_info>();
	public proto_up_mat_info up_mat_info{ get; set;}
	public int up_game_money{ get; set;}
	public int last_time{ get; set;}
	public int need_game_money{ get; set;}
	public int ref_time{ get; set;}
	public System.Collections.Generic.List<proto_planet_price> planet_price_list = new System.Collections.Generic.List<proto_planet_price>();
	public short need_lv{ get; set;}
	public int id{ get; set;}
	public int rank_min{ get; set;}
	public int rank_max{ get; set;}
}
