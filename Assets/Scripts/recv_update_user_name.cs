/// <summary>
/// Carries one int result, left at zero until it is assigned.
/// </summary>
public class recv_update_user_name
{
    public int result
    {
        get;
        set;
    }
}
