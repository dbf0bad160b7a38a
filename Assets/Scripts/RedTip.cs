/// <summary>
/// Holds two short identifiers, Id and MainId, and an integer Num, with no methods.
/// </summary>
public class RedTip
{
	public short Id;
	public short MainId;
	public int Num;
}
