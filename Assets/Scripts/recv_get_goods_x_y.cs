/// <summary>
/// Carries int x, int y and an sbyte map_area_id limited to -128 through 127.
/// </summary>
public class recv_get_goods_x_y
{
    public int x
    {
        get;
        set;
    }

    public int y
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
