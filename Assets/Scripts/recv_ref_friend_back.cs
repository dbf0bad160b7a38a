/*
 * Holds friend_id_list and back_id_list, two lists of longs that start empty.
 */
using System.Collections.Generic;

public class recv_ref_friend_back
{
    public List<long> friend_id_list = new List<long>();

    public List<long> back_id_list = new List<long>();
}
