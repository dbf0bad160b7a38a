/*
 * Holds one fun_list of proto_fun_info entries, created empty per instance.
 */
using System.Collections.Generic;

public class recv_ref_fun_list
{
    public List<proto_fun_info> fun_list = new List<proto_fun_info>();
}
