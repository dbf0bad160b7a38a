/*
 * Holds a goods_list of proto_goods_info entries, starting as an empty list.
 */
using System.Collections.Generic;

public class recv_ref_user_bag
{
    public List<proto_goods_info> goods_list = new List<proto_goods_info>();
}
