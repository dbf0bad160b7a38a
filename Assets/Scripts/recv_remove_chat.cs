/// <summary>
/// Carries a single long mission_id, which defaults to zero when unset.
/// </summary>
public class recv_remove_chat
{
    public long mission_id
    {
        get;
        set;
    }
}
