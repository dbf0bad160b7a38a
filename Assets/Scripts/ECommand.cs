/// <summary>
/// 主城的消息号
/// </summary>
public enum ECommand : ushort
{
    /// <summary>
    /// Backed by ushort, so a member casts directly to a message head, and values must fit 0 to
    /// 65535.
    /// </summary>
    CITY_INFO_GET = 10302,//get_build_list

    CITY_BUILD_TIME = 10303,//recv_build_up

    CITY_REF_BUILD = 10304,//recv_build_ref

    CITY_CANCEL_BUILD = 10306,//send_build_cancel_up

    CITY_FAST_BUILD = 10307,//send_fast_build_up

    USER_ATTACT_USER_INFO_S2CGET = 10308,//get_user_atk_info

    USER_SEVEN_DAYS_S2C = 10309,//show_seven_days

    USER_SHOW_DAY_VIP_EXP = 10310,//show_day_vip_exp

    USER_GET_DAY_VIP_EXP_S2CGET = 10311,//get_day_vip

    WRECKAGE_LIST_REF_GET = 10316,//recv_ref_wreckage_list

    /// <summary>
    /// The only member outside the 103xx block; every value must stay unique.
    /// </summary>
    Map_City_List_Get = 20007,//send_map_ui_get_city_list
}
