/// <summary>
/// Holds a guild's name, icon and id along with three int rig counts; these records are listed in
/// proto_report_info.guild_list.
/// </summary>
public class proto_guild_report_rig_info {
	public string name{ get; set;}
	public int rig_num{ get; set;}
	public int kill_rig_num{ get; set;}
	public int loss_rig_num{ get; set;}
	public short guild_icon_id{ get; set;}
	public long guild_id{ get; set;}
}
