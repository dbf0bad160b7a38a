/*
 * Holds a goods_list of proto_goods_info entries that starts out empty rather than null.
 */
using System.Collections.Generic;

public class recv_goods_list_message
{
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
}
