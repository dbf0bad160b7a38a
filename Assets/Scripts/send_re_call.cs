/// <summary>
/// Carries a single long mission_id that defaults to zero until set.
/// </summary>
public class send_re_call
{
    public long mission_id
    {
        get;
        set;
    }
}
