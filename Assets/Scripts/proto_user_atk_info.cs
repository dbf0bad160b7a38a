/// <summary>
/// Holds a name, a short lv and three int values.
/// </summary>
public class proto_user_atk_info {
	public string name{ get; set;}
	public int time{ get; set;}
	public short lv{ get; set;}
	public int num{ get; set;}
	public int index_fort_id{ get; set;}
}
