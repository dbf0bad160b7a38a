/// <summary>
/// Pairs an int rule_id with a tool string that is null until assigned.
/// </summary>
public class proto_battle_rule_info {
	public int rule_id{ get; set;}
	public string tool{ get; set;}
}
