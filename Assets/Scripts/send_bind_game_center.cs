/// <summary>
/// Bundles a string open_id, an int plat_id, an int server_id and a bool is_cover, which defaults
/// to false.
/// </summary>
public class send_bind_game_center
{
    public string open_id
    {
        get;
        set;
    }

    public int plat_id
    {
        get;
        set;
    }

    public int server_id
    {
        get;
        set;
    }

    public bool is_cover
    {
        get;
        set;
    }
}
