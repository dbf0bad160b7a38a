/// <summary>
/// Holds one product's fields, an integer payGameId and three strings, with no behaviour.
/// </summary>
public class ProductVo
{
	public int payGameId;
	public string productId;
	public string platId;
	public string productName;
}
