/// <summary>
/// 打开战斗的方式（Common.openBattleType）
/// </summary>
public enum Battle_Win_Type
{
    replay = 2,//战报回放（视频）
}
