/// <summary>
/// 图标名称
/// </summary>
public class SpriteName
{
    /// <summary>
    /// 通用单选切换控件
    /// </summary>
    public const string changeFrameBtOn = "TypeBt1_1";
    /// <summary>
    /// On/off sprites for the horizontal switch differ only in their _1/_0 suffix.
    /// </summary>
    public const string changeFrameBtOff = "TypeBt1_0";

    /// <summary>
    /// 通用垂直选择控件
    /// </summary>
    public const string changeFrameVertBtOn = "changeFrameVertBt1";
    /// <summary>
    /// The vertical pair uses the suffixes 1 for on and 2 for off instead.
    /// </summary>
    public const string changeFrameVertBtOff = "changeFrameVertBt2";

    /// <summary>
    /// 通用单选切换勾和叉
    /// </summary>

    public const string switchBtOn = "bookOpenBt";
    public const string switchBtOff = "bookCloseBt";

    /// <summary>
    /// The ChooseBt names below add a _1/_0 suffix to this On name.
    /// </summary>
    public const string RadioBtOn = "ChooseTypeBt1";
    public const string RadioBtOff = "ChooseTypeBt0";

    public const string ChooseBtOn = "ChooseTypeBt1_1";
    public const string ChooseBtOff = "ChooseTypeBt1_0";
}
