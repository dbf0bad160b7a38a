/// <summary>
/// Pairs a short fun_id with an sbyte state; proto_user_info.fun_list holds these records.
/// </summary>
public class proto_fun_info {
	public short fun_id{ get; set;}
	public sbyte state{ get; set;}
}
