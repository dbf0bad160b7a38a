/// <summary>
/// Holds a name with a current and a next float value; no code here relates the two.
/// </summary>
public class proto_rig_special_info {
	public string special_name{ get; set;}
	public float special_num{ get; set;}
	public float special_num_next{ get; set;}
}
