/// <summary>
/// Holds a float eff_num and two strings that are null until set.
/// </summary>
public class proto_eff_info {
	public float eff_num{ get; set;}
	public string eff_name{ get; set;}
	public string eff_pic{ get; set;}
}
