/// <summary>
/// Carries one string push_id, which is null until it is set.
/// </summary>
public class send_update_push
{
    public string push_id
    {
        get;
        set;
    }
}
