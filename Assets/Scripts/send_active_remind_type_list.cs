/// <summary>
/// Declares no members, so each instance carries no data at all.
/// </summary>
public class send_active_remind_type_list
{
}
