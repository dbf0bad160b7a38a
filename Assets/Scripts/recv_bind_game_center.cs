/// <summary>
/// Carries one int result, which reads 0 until something assigns it.
/// </summary>
public class recv_bind_game_center
{
    public int result
    {
        get;
        set;
    }
}
