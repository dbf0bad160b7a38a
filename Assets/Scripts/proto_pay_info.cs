/// <summary>
/// Shares most of its field names and types with proto_shop_info and adds loss_day_num and
/// is_receive. goods_info starts null.
/// </summary>
public class proto_pay_info {
	public proto_goods_info goods_info{ get; set;}
	public bool isbuy{ get; set;}
	public short position{ get; set;}
	public int need_rmb{ get; set;}
	public int pay_game_id{ get; set;}
	public int get_money{ get; set;}
	public int ext_money{ get; set;}
	public bool is_first{ get; set;}
	public short day_num{ get; set;}
	public int loss_day_num{ get; set;}
	public bool is_receive{ get; set;}
}
