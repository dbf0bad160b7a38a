/// <summary>
/// Has no fields or properties, so each instance holds no data.
/// </summary>
public class send_world_chat
{
}
