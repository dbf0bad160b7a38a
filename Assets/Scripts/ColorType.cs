using UnityEngine;

/// <summary>
/// The string fields are NGUI colour tags to place before label text. The Color fields are for
/// tinting widgets.
/// </summary>
public class ColorType
{
    public const string Green = "[46C714]";
    public const string Yellow = "[FFFF00]";
    public const string Orange = "[FF8400]";
    public const string Red = "[FF2525]";
    public const string Gray = "[424242]";
    public const string Blue = "[5CA6DE]";
    public const string WhiteGray = "[4F4F4F]";

    /// <summary>
    /// 白色	255,255,255
    /// </summary>
    public static Color NoColor = new Color(1,1,1,1);
    /// <summary>
    /// 白色半透明	255,255,255,0.5
    /// </summary>
    public static Color Alpha = new Color(1,1,1,0.5f);
    /// <summary>
    /// 绿色
    /// </summary>
    public static Color GreenColor = new Color(0.18f, 0.78f, 0.05f);
    /// <summary>
    /// 黄色	FFFF00
    /// </summary>
    public static Color YellowColor = new Color(1,1,0);
    /// <summary>
    /// 橙色	255,84,0
    /// </summary>
    public static Color OrangeColor = new Color(1, 84f / 255, 0);
    /// <summary>
    /// 红色
    /// </summary>
    public static Color RedColor = new Color(0.88f, 0.09f, 0.09f);
    /// <summary>
    /// 灰色
    /// </summary>
    public static Color GrayColor = new Color(0.16f, 0.16f, 0.16f);
    /// <summary>
    /// 蓝色	5CA6DE
    /// </summary>
	public static Color BlueColor = new Color(92f / 255, 166f / 255, 222f / 255);
    /// <summary>
    /// 白灰	4F4F4F
    /// </summary>
    public static Color WhiteGrayColor = new Color(79f / 255, 79f / 255, 79f / 255);

}
