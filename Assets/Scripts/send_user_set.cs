/// <summary>
/// Wraps a single set_info property, which holds the default of proto_set_info until set.
/// </summary>
public class send_user_set
{
    public proto_set_info set_info
    {
        get;
        set;
    }
}
