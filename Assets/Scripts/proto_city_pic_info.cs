/// <summary>
/// Holds a pic string, an int id and an sbyte state with a range of -128 to 127.
/// </summary>
public class proto_city_pic_info {
	public string pic{ get; set;}
	public int id{ get; set;}
	public sbyte state{ get; set;}
}
