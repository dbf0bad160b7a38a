/*
 * Holds one list of proto_button_info entries, created empty with each new instance.
 */
using System.Collections.Generic;

public class recv_get_button_list
{
    public List<proto_button_info> button_list = new List<proto_button_info>();
}
