/// <summary>
/// Carries a single int rebate, zero until a value is assigned.
/// </summary>
public class recv_get_shop_rebate
{
    public int rebate
    {
        get;
        set;
    }
}
