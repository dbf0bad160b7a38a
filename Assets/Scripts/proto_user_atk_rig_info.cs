/// <summary>
/// rig_list holds proto_hero_info records and starts empty; it sits beside a name, a short lv and a
/// long user_id.
/// </summary>
public class proto_user_atk_rig_info {
	public string name{ get; set;}
	public System.Collections.Generic.List<proto_hero_info> rig_list = new System.Collections.Generic.List<proto_hero_info>();
	public short lv{ get; set;}
	public long user_id{ get; set;}
}
