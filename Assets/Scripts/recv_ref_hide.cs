/// <summary>
/// Carries a long id with an int sort value, both defaulting to zero.
/// </summary>
public class recv_ref_hide
{
    public long id
    {
        get;
        set;
    }

    public int sort
    {
        get;
        set;
    }
}
