/// <summary>
/// Integer codes for the four kinds of unit action, numbered 1 to 4.
/// </summary>
public class ActionType
{
	public const int Wait = 1;
	public const int Move = 2;
	public const int Attack = 3;
	public const int Skill = 4;
}
