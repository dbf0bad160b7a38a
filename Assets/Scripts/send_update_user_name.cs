/// <summary>
/// Carries one string user_name that stays null until it is assigned.
/// </summary>
public class send_update_user_name
{
    public string user_name
    {
        get;
        set;
    }
}
