/// <summary>
/// Carries a long mission_id together with an int item_id, both zero by default.
/// </summary>
public class send_add_speed_move
{
    public long mission_id
    {
        get;
        set;
    }

    public int item_id
    {
        get;
        set;
    }
}
