/*
 * Holds one special_task_list of proto_task_info entries, created empty on construction.
 */
using System.Collections.Generic;

public class recv_ref_special_task_list
{
    public List<proto_task_info> special_task_list = new List<proto_task_info>();
}
