/// <summary>
/// Carries a single int result, which stays 0 until set.
/// </summary>
public class recv_agree_guild_invite
{
    public int result
    {
        get;
        set;
    }
}
