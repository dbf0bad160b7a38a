/// <summary>
/// 联盟、内政的消息号
/// </summary>
public class ProtoIndexes
{
    /// <summary>
    /// Values are not sorted and span several blocks; related ones share their leading digits, as
    /// 16401 to 16405 do.
    /// </summary>
    public const ushort TASK_RECEIVE = 10501;//send_task_receive

    public const ushort S_BUILD_LIB_RECEIVE_GOODS = 14001;//send_build_lib_receive_goods

    public const ushort S_BUILD_LIB_BEGION_TASK = 14002;//send_build_lib_begion_task

    public const ushort S_UPDATE_USER_GUILD_APP = 12207;//send_update_user_guild_app

    public const ushort GUILD_LIB_GET_FB_INFO = 15600;//guild_lib_get_fb_info

    public const ushort GUILD_BATTLE_QUIT = 15601;//send_guild_lib_log_out，关闭联盟副本窗口

    /// <summary>
    /// This head is a reply (recv_ per its note), so it belongs in a handler's switch rather than
    /// in a send.
    /// </summary>
    public const ushort GUILD_LIB_REF_BATTLE_STATE = 15602;//recv_guild_lib_ref_fb_list

    public const ushort C_GET_GUILD_PLANET_LIST = 16401;//get_guild_planet_list

    public const ushort C_SET_GUILD_PLANET_RATE = 16402;//update_planet_pro

    public const ushort C_GET_GUILD_MEMBER_LIST = 16403;//get_guild_member_list

    public const ushort C_SET_PLANET_GOVERNOR = 16404;//set_planet_governor

    public const ushort C_SET_ENTRANCE_GUILD_STATE = 16405;//update_planet_pass
}
