/// <summary>
/// Carries a long user_pay_id with two strings, payload and transaction_id, both null until set.
/// </summary>
public class send_client_result
{
    public long user_pay_id
    {
        get;
        set;
    }

    public string payload
    {
        get;
        set;
    }

    public string transaction_id
    {
        get;
        set;
    }
}
