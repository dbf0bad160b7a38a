/// <summary>
/// Plain data record holding a user id and a camps value, both long.
/// </summary>
public class UserBattleVo
{
    public long userId;
    public long camps;
}
