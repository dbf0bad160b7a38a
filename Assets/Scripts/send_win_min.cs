/// <summary>
/// Declares no members, so an instance of it carries no data.
/// </summary>
public class send_win_min
{
}
