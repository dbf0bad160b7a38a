using UnityEngine;

/// <summary>
/// Effect animation keys; each value matches its constant name exactly.
/// </summary>
public class MovieName  {

    /// <summary>
    /// 改装升级
    /// </summary>
    public const string RigLvUpEffect = "RigLvUpEffect";

    /// <summary>
    /// 任务完成
    /// </summary>
    public const string TaskFinishEffect = "TaskFinishEffect";

    /// <summary>
    /// 建筑升级
    /// </summary>
    public const string BuildLvUpEffect = "BuildLvUpEffect";

}
