/// <summary>
/// Carries user_guild_id, guild_name, user_name and user_id together; the two ids are longs
/// defaulting to zero, the names strings defaulting to null.
/// </summary>
public class recv_guild_invite
{
    public long user_guild_id
    {
        get;
        set;
    }

    public string guild_name
    {
        get;
        set;
    }

    public string user_name
    {
        get;
        set;
    }

    public long user_id
    {
        get;
        set;
    }
}
