/// <summary>
/// 侦察（情报）等级
/// </summary>
public enum spyLevel
{
    no = 0,//等级0情报
    min = 1,//等级1情报
}
