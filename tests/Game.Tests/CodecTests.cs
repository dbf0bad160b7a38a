/*
 * Serializes a message with proto_config.AddBuf and decodes it again by its code through
 * get_recv_obj or get_send_obj. It passes only if the decoder stops exactly at the end of the
 * bytes and both objects produce the same JSON.
 */
using System.Collections.Generic;
using LitJson;
using Xunit;

/// <summary>
/// Messages encoded by proto_config.AddBuf and decoded by the game's own code tables.
/// </summary>
public class CodecTests
{
    /// <summary>
    /// Matches get_recv_obj and get_send_obj; the ref int is the read cursor, which the decoder
    /// advances past every byte it consumes.
    /// </summary>
    delegate object Decode(ushort code, byte[] buf, ref int at);

    // Encodes, decodes under the code, and checks that every byte is read and every field equal.
    static T RoundTrip<T>(T sent, ushort code, Decode decode)
    {
        var buf = new List<byte>();
        proto_config.AddBuf(sent, buf);
        int at = 0;
        var got = (T)decode(code, buf.ToArray(), ref at);
        // If the cursor ends short of or past the buffer length, a field was skipped or over-read,
        // even when the values happen to match.
        Assert.Equal(buf.Count, at);
        // LitJson writes out every field, nested lists included, so one string comparison covers
        // the whole object graph.
        Assert.Equal(JsonMapper.ToJson(sent), JsonMapper.ToJson(got));
        return got;
    }

    [Fact]
    public void UserInfoReplyDecodesWithNestedListsAndAbsentSetInfo()
    {
        // The values exercise 64-bit ids beyond 32 bits, a negative area id, empty strings, an
        // empty list and lists nested two deep.
        var sent = new recv_user_info
        {
            user_info = JsonMapper.ToObject<proto_user_info>(@"{
                ""timerub"": 1234567890123, ""user_id"": 42, ""my_area_id"": -3, ""my_x"": 0, ""my_y"": 77,
                ""money"": 500, ""user_lv"": 12, ""user_name"": ""Pilot"", ""user_pic"": ""h1"", ""league_name"": """",
                ""metal"": 9000, ""particle"": 800, ""vip_lv"": 2, ""is_frist_pay"": true,
                ""fun_list"": [ { ""fun_id"": 3, ""state"": 1 }, { ""fun_id"": 300, ""state"": 0 } ],
                ""special_task_list"": [ { ""task_id"": 7, ""is_accept"": true, ""rank"": 2,
                    ""goods_list"": [ { ""user_bag_id"": 5000000000, ""goods_id"": 101, ""num"": 3, ""tip"": ""t"", ""big_pic"": """" } ] } ],
                ""friend_id_list"": [ 1, 9000000000 ], ""back_id_list"": [] }")
        };
        var got = RoundTrip(sent, 20001, proto_config.get_recv_obj);
        // set_info never appears in the JSON, so the round trip must keep it null rather than
        // produce an empty object.
        Assert.Null(got.user_info.set_info);
    }

    [Fact]
    public void TeamRequestDecodesNestedMessageAndFieldAfterIt()
    {
        var sent = new send_team_atk_map_goods
        {
            atk_info = JsonMapper.ToObject<proto_team_atk>(@"{ ""hero_id_list"": [ 11, 12 ], ""one2"": 70000000000,
                ""one3"": 5, ""map_area_id"": 2, ""team_id"": 3, ""to_map_area_id_list"": [ 1, -1 ] }"),
            is_garrison = true
        };
        // is_garrison follows the nested atk_info, so it only decodes right if the nested message
        // left the cursor at its exact end.
        RoundTrip(sent, 10602, proto_config.get_send_obj);
    }
}
