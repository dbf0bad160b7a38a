/// <summary>
/// Carries one int socket_head value, zero until a caller assigns it.
/// </summary>
public class recv_ref_socket_head
{
    public int socket_head
    {
        get;
        set;
    }
}
