/// <summary>
/// Holds an int count along with a rig's name, pic, short lv and sbyte rank.
/// </summary>
public class proto_rig_num_info {
	public int num{ get; set;}
	public string rig_name{ get; set;}
	public string rig_pic{ get; set;}
	public short rig_lv{ get; set;}
	public sbyte rig_rank{ get; set;}
}
