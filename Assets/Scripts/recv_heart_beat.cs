/// <summary>
/// Carries a single int system_time, zero until it is set.
/// </summary>
public class recv_heart_beat
{
    public int system_time
    {
        get;
        set;
    }
}
