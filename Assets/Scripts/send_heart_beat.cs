/// <summary>
/// Has no members, so every instance is empty of data.
/// </summary>
public class send_heart_beat
{
}
