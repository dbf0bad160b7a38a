/// <summary>
/// Carries a single long user_guild_id, defaulting to zero until set.
/// </summary>
public class send_agree_guild_invite
{
    public long user_guild_id
    {
        get;
        set;
    }
}
