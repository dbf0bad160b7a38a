/// <summary>
/// Holds two proto_rig_info references, min_rig and max_rig, both null until assigned.
/// </summary>
public class proto_make_rig_info {
	public proto_rig_info min_rig{ get; set;}
	public proto_rig_info max_rig{ get; set;}
}
