/// <summary>
/// Carries a single short fun_id, which limits values to -32768 through 32767.
/// </summary>
public class recv_ref_open_unlock
{
    public short fun_id
    {
        get;
        set;
    }
}
