/// <summary>
/// Groups a long camps value with user_list, which is an empty list of long ids at construction.
/// </summary>
public class proto_battle_camps_info {
	public long camps{ get; set;}
	public System.Collections.Generic.List<long> user_list = new System.Collections.Generic.List<long>();
}
