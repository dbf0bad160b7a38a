/// <summary>
/// Carries one long user_id, zero until a caller sets it.
/// </summary>
public class send_guild_invite
{
    public long user_id
    {
        get;
        set;
    }
}
