/// <summary>
/// Carries an int new_step with an sbyte new_step_sort_id, both zero by default.
/// </summary>
public class recv_send_step
{
    public int new_step
    {
        get;
        set;
    }

    public sbyte new_step_sort_id
    {
        get;
        set;
    }
}
