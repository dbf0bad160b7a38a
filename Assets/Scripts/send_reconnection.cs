/// <summary>
/// Carries a long user_id, a long time_rub and an sbyte map_area_id, all zero by default.
/// </summary>
public class send_reconnection
{
    public long user_id
    {
        get;
        set;
    }

    public long time_rub
    {
        get;
        set;
    }

    public sbyte map_area_id
    {
        get;
        set;
    }
}
