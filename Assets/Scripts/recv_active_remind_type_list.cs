using System.Collections.Generic;

public class recv_active_remind_type_list
{
    /// <summary>
    /// Starts empty, not null, before any entries are added.
    /// </summary>
    public List<proto_active_remind_type_info> type_list = new List<proto_active_remind_type_info>();
}
