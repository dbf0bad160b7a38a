/// <summary>
/// Holds a key and a value string, both null on a new instance.
/// </summary>
public class proto_ref_user_info {
	public string key{ get; set;}
	public string value{ get; set;}
}
