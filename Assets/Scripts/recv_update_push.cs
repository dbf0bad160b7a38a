/// <summary>
/// Pairs an int result with a string push_id that is null until set.
/// </summary>
public class recv_update_push
{
    public int result
    {
        get;
        set;
    }

    public string push_id
    {
        get;
        set;
    }
}
