/// <summary>
/// Carries a single int result that defaults to zero until set.
/// </summary>
public class recv_user_set
{
    public int result
    {
        get;
        set;
    }
}
