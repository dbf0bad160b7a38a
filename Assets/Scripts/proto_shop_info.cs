/// <summary>
/// Plain shop record in which goods_info starts null. The price is stored as an int price plus a
/// float rebate and a short discount, and nothing here combines them. Several payment fields match
/// proto_pay_info's names and types.
/// </summary>
public class proto_shop_info {
	public proto_goods_info goods_info{ get; set;}
	public int num{ get; set;}
	public int id{ get; set;}
	public bool isbuy{ get; set;}
	public short position{ get; set;}
	public sbyte price_goods_sort{ get; set;}
	public int price{ get; set;}
	public float rebate{ get; set;}
	public short discount{ get; set;}
	public sbyte rank{ get; set;}
	public int timer_num{ get; set;}
	public int need_rmb{ get; set;}
	public int pay_game_id{ get; set;}
	public int get_money{ get; set;}
	public int ext_money{ get; set;}
	public bool is_first{ get; set;}
	public short day_num{ get; set;}
}
