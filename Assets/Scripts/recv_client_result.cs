/// <summary>
/// Pairs an int result with user_pay_id, user_id, rmb and pay_game_id; every one of these numeric
/// members is zero until set.
/// </summary>
public class recv_client_result
{
    public int result
    {
        get;
        set;
    }

    public long user_pay_id
    {
        get;
        set;
    }

    public long user_id
    {
        get;
        set;
    }

    public int rmb
    {
        get;
        set;
    }

    public int pay_game_id
    {
        get;
        set;
    }
}
