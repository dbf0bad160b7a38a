/*
 * Pairs an sbyte map_area_id with two proto_map_info lists, map_list and task_map_list, both
 * created empty.
 */
using System.Collections.Generic;

public class recv_map_ui_get_city_list
{
    public sbyte map_area_id
    {
        get;
        set;
    }

    public List<proto_map_info> map_list = new List<proto_map_info>();

    public List<proto_map_info> task_map_list = new List<proto_map_info>();
}
