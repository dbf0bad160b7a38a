/// <summary>
/// Has no fields or properties, so an instance holds no data.
/// </summary>
public class send_back_problem
{
}
