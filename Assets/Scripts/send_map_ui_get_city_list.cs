/// <summary>
/// Carries one sbyte map_area_id, so its values range from -128 to 127.
/// </summary>
public class send_map_ui_get_city_list
{
    public sbyte map_area_id
    {
        get;
        set;
    }
}
