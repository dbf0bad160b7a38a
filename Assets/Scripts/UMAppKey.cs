/// <summary>
/// Public static, non-const string fields, one key per named entry, so any code can read or
/// reassign them at run time.
/// </summary>
public class UMAppKey
{
    public static string XingHeZhanDui = "UMENG_APP_KEY_PLACEHOLDER_1";
    public static string YinHeFengBao = "UMENG_APP_KEY_PLACEHOLDER_2";
    public static string ChaoShiKongJianDui = "UMENG_APP_KEY_PLACEHOLDER_3";
    public static string XingJiZhengFuZhe = "UMENG_APP_KEY_PLACEHOLDER_4";
    public static string XingJiLueDuoZhe = "UMENG_APP_KEY_PLACEHOLDER_5";
    public static string XingJiZhiMin = "UMENG_APP_KEY_PLACEHOLDER_6";
    public static string XingJiLianMeng = "UMENG_APP_KEY_PLACEHOLDER_7";
}
