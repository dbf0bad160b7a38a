// Stands in for the game's two servers: the web login service (Common.URLHead, reached by the
// Player through http_proxy) and the TCP game server that speaks the game's protocol (proto_config).
// It is scripted, not a game: one JSON script names the answer to each HTTP path and the reply
// messages to each request code. It keeps no game state and computes no game rule.
//
//   mono GameServer.exe play.json
//
// Script: { "web_port": N, "game_port": N,
//           "http": { "/path": <JSON body, or a string sent as plain text>, ... },
//           "tcp": { "<request code>": [ { "code": N, "type": "recv_...", "body": {...} }, ... ], ... },
//                    (or, to answer by the value of a request field: "<request code>": { "by": "<field>",
//                     "<value>": [ replies ], ... }; "a.b" names field b of field a; a value with no
//                     entry gets no reply)
//           "close_after": [ <request code>, ... ] }
// Both ports are bound to 127.0.0.1 only. Frames are built with SocketVo.GetObjBety and read in the
// layout SocketComply reads; requests are decoded with proto_config.get_send_obj, replies encoded
// with proto_config.AddBuf, all from the game's own assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

static class Program
{
    static JsonData script;

    static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: GameServer.exe <script.json>");
            return 2;
        }
        script = JsonMapper.ToObject(File.ReadAllText(args[0]));
        string unknown = UnknownType();
        if (unknown != null)
        {
            Console.Error.WriteLine("the script names " + unknown + ", which the game has no class for");
            return 2;
        }
        var web = new TcpListener(IPAddress.Loopback, (int)script["web_port"]);
        var game = new TcpListener(IPAddress.Loopback, (int)script["game_port"]);
        web.Start();
        game.Start();
        Log("web on 127.0.0.1:" + script["web_port"] + ", game on 127.0.0.1:" + script["game_port"]);
        new Thread(() => Serve(web, ServeHttp)) { IsBackground = true }.Start();
        Serve(game, ServeGame);
        return 0;
    }

    static void Serve(TcpListener listener, Action<TcpClient> handle)
    {
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() =>
            {
                try { handle(client); }
                catch (Exception e) { Log("connection ended: " + e.Message); }
                finally { client.Close(); }
            }) { IsBackground = true }.Start();
        }
    }

    static void Log(string line)
    {
        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
    }

    static JsonData Entry(string section, string key)
    {
        if (!script.ContainsKey(section) || !script[section].ContainsKey(key)) return null;
        return script[section][key];
    }

    // One request per connection. Through a proxy the request line carries the whole URL
    // ("GET http://host/path?query HTTP/1.1"); only the path is matched.
    static void ServeHttp(TcpClient client)
    {
        NetworkStream stream = client.GetStream();
        var reader = new StreamReader(stream, Encoding.ASCII);
        string[] request = (reader.ReadLine() ?? "").Split(' ');
        int bodyLength = 0;
        for (string header = reader.ReadLine(); !string.IsNullOrEmpty(header); header = reader.ReadLine())
        {
            if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                bodyLength = int.Parse(header.Substring(15).Trim());
        }
        if (bodyLength > 0) reader.ReadBlock(new char[bodyLength], 0, bodyLength);
        if (request.Length < 2) return;
        string target = request[1];
        string path = target.StartsWith("http://") ? new Uri(target).AbsolutePath : target.Split('?')[0];

        JsonData answer = Entry("http", path);
        string status = answer == null ? "404 Not Found" : "200 OK";
        // a string body (a directory listing) is sent as the text itself
        byte[] body = Encoding.UTF8.GetBytes(answer == null ? "" : answer.IsString ? (string)answer : answer.ToJson());
        Log("HTTP " + request[0] + " " + target + " -> " + status);
        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: application/json; charset=utf-8\r\n" +
            "Content-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(head, 0, head.Length);
        stream.Write(body, 0, body.Length);
    }

    static byte[] ReadExactly(Stream stream, int count)
    {
        byte[] buf = new byte[count];
        for (int at = 0; at < count; )
        {
            int n = stream.Read(buf, at, count - at);
            if (n == 0) return null;
            at += n;
        }
        return buf;
    }

    static void ServeGame(TcpClient client)
    {
        Log("game: client connected");
        NetworkStream stream = client.GetStream();
        while (true)
        {
            // Frame: int32 length (header included), 1-byte gzip flag, uint16 code, body with its
            // first and last bytes swapped (SocketVo.GetObjBety).
            byte[] header = ReadExactly(stream, SocketVo.__head_length);
            if (header == null) break;
            int length = BitConverter.ToInt32(header, 0);
            ushort code = BitConverter.ToUInt16(header, 5);
            byte[] body = ReadExactly(stream, length - SocketVo.__head_length);
            if (body == null) break;
            if (header[4] != 0) body = MyZip.Decompress(body);
            if (body.Length > 1)
            {
                byte first = body[0];
                body[0] = body[body.Length - 1];
                body[body.Length - 1] = first;
            }
            object request = LogRequest(code, body);

            JsonData replies = Replies(code, request);
            for (int i = 0; replies != null && i < replies.Count; i++)
            {
                JsonData reply = replies[i];
                string typeName = (string)reply["type"];
                Type type = typeof(proto_config).Assembly.GetType(typeName, true);
                object message = JsonMapper.ToObject(reply.ContainsKey("body") ? reply["body"].ToJson() : "{}", type);
                var buf = new List<byte>();
                proto_config.AddBuf(message, buf);
                byte[] frame = SocketVo.GetObjBety((ushort)(int)reply["code"], buf);
                stream.Write(frame, 0, frame.Length);
                Log("-> " + reply["code"] + " " + typeName + " " + JsonMapper.ToJson(message));
            }
            if (CloseAfter(code))
            {
                // dropped as a lost connection is: reset, not shut down
                Log("   closing the connection after " + code);
                client.Client.LingerState = new LingerOption(true, 0);
                break;
            }
        }
        Log("game: connection closed");
    }

    static object LogRequest(ushort code, byte[] body)
    {
        try
        {
            int at = 0;
            object request = proto_config.get_send_obj(code, body, ref at);
            if (request != null)
                Log("<- " + code + " " + request.GetType().Name + " " + JsonMapper.ToJson(request));
            else
                Log("<- " + code + (body.Length == 0 ? " (no body)" : " (" + body.Length + " bytes, not decoded)"));
            return request;
        }
        catch (Exception e)
        {
            Log("<- " + code + " (" + body.Length + " bytes, decoding failed: " + e.Message + ")");
            return null;
        }
    }

    // the replies to a request: the code's list, or the list for the value of the request field named by "by"
    static JsonData Replies(ushort code, object request)
    {
        JsonData entry = Entry("tcp", code.ToString());
        if (entry != null && entry.IsObject)
        {
            string by = (string)entry["by"];
            object value = request;
            foreach (string name in by.Split('.'))
                value = value == null ? null : value.GetType().GetProperty(name).GetValue(value, null);
            string key = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            entry = entry.ContainsKey(key) ? entry[key] : null;
            if (entry == null) Log("   no reply scripted for " + code + " with " + by + " " + key);
        }
        else if (entry == null) Log("   no reply scripted for " + code);
        return entry;
    }

    // a reply type the codec has no class for would drop the player: the script is refused at load
    static string UnknownType()
    {
        JsonData tcp = script["tcp"];
        foreach (string code in tcp.Keys)
        {
            var lists = new List<JsonData>();
            if (tcp[code].IsArray) lists.Add(tcp[code]);
            else foreach (string key in tcp[code].Keys) if (key != "by") lists.Add(tcp[code][key]);
            foreach (JsonData list in lists)
                for (int i = 0; i < list.Count; i++)
                    if (typeof(proto_config).Assembly.GetType((string)list[i]["type"]) == null)
                        return code + ": " + list[i]["type"];
        }
        return null;
    }

    static bool CloseAfter(ushort code)
    {
        if (!script.ContainsKey("close_after")) return false;
        JsonData codes = script["close_after"];
        for (int i = 0; i < codes.Count; i++)
            if ((int)codes[i] == code) return true;
        return false;
    }
}
