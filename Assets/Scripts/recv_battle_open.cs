/// <summary>
/// Groups eight settable values, from battle_id through is_index, in one object. Unset members keep
/// the language defaults: 0 for the numeric ones, null for the strings and false for is_index.
/// </summary>
public class recv_battle_open
{
    public long battle_id
    {
        get;
        set;
    }

    public string targer_name
    {
        get;
        set;
    }

    public short battle_type
    {
        get;
        set;
    }

    public string battle_type_name
    {
        get;
        set;
    }

    public long camps
    {
        get;
        set;
    }

    public string atk_name
    {
        get;
        set;
    }

    public long atk_user_id
    {
        get;
        set;
    }

    public bool is_index
    {
        get;
        set;
    }
}
