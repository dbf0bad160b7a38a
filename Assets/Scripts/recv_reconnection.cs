/// <summary>
/// Carries one int result that reads 0 before anything sets it.
/// </summary>
public class recv_reconnection
{
    public int result
    {
        get;
        set;
    }
}
