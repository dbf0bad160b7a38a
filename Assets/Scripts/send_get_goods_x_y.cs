/// <summary>
/// Carries a single int guild_id, which stays zero until assigned.
/// </summary>
public class send_get_goods_x_y
{
    public int guild_id
    {
        get;
        set;
    }
}
