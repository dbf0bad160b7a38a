/// <summary>
/// Holds two short identifiers and an int num, each zero on construction.
/// </summary>
public class proto_button_info {
	public short main_id{ get; set;}
	public short id{ get; set;}
	public int num{ get; set;}
}
