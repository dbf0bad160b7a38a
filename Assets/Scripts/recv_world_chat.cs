/*
 * Holds one content_list of proto_chat_info entries, created empty per instance.
 */
using System.Collections.Generic;

public class recv_world_chat
{
    public List<proto_chat_info> content_list = new List<proto_chat_info>();
}
