/// <summary>
/// Carries a user_id and user_name pair; unset values default to 0 and null.
/// </summary>
public class recv_add_friend_message
{
    public long user_id
    {
        get;
        set;
    }

    public string user_name
    {
        get;
        set;
    }
}
