/*
 * Drives the game's SocketComply client over loopback with frames built by SocketVo.GetObjBety.
 * Each test fixture starts a listener on a free port, connects a client and accepts its server
 * socket. Frames decoded for this client are queued from SocketComply's static accept event, and
 * Next takes one with a five-second limit. The frame layout is a 4-byte total length (head
 * included), a flag byte, a ushort code, and a body whose first and last bytes are swapped.
 * Dispose closes the server side and waits for the client's close event before unsubscribing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

// SocketComply keeps its events in static fields: every test class that connects through it joins
// this collection, so that no two of them run at once.
[CollectionDefinition("SocketComply", DisableParallelization = true)]
public class SocketComplyCollection { }

/// <summary>
/// Frames as the game server sends them (SocketVo.GetObjBety's layout), read by the game's own
/// SocketComply over a loopback socket.
/// </summary>
[Collection("SocketComply")]
public class FrameTests : IDisposable
{
    /// <summary>
    /// Port 0 lets the system choose a free port, which is read back at connect time.
    /// </summary>
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly BlockingCollection<ServerData> received = new BlockingCollection<ServerData>();
    readonly ManualResetEventSlim closed = new ManualResetEventSlim();
    readonly SocketVo client;
    readonly Socket server;

    public FrameTests()
    {
        SocketComply._serverAcceptEvent += OnAccept;
        SocketComply._socketCloseEvent += OnClose;
        listener.Start();
        client = SocketComply.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        // NoDelay stops Nagle batching, so each Send goes out as written.
        server = listener.AcceptSocket();
        server.NoDelay = true;
    }

    /// <summary>
    /// The events are static, so only messages from this fixture's client are queued.
    /// </summary>
    void OnAccept(ServerData e) { if (e._socket == client) received.Add(e); }
    void OnClose(SocketVo s) { if (s == client) closed.Set(); }

    public void Dispose()
    {
        server.Close();
        // Waits for the client's close event before the handlers are removed, for at most 5000 ms.
        closed.Wait(5000);
        listener.Stop();
        SocketComply._serverAcceptEvent -= OnAccept;
        SocketComply._socketCloseEvent -= OnClose;
    }

    ServerData Next()
    {
        ServerData d;
        Assert.True(received.TryTake(out d, 5000), "no frame arrived");
        return d;
    }

    /// <summary>
    /// Bytes 1 to n with distinct ends, so the swap of the first and last bytes shows up.
    /// </summary>
    static byte[] Body(int n) { return Enumerable.Range(1, n).Select(i => (byte)i).ToArray(); }

    [Fact]
    public void FrameCarriesLengthHeadAndSwappedBody()
    {
        byte[] frame = SocketVo.GetObjBety(20001, Body(10).ToList());
        // 17 is the 10 body bytes plus the 7-byte head.
        Assert.Equal(17, BitConverter.ToInt32(frame, 0));
        Assert.Equal(0, frame[4]);
        Assert.Equal(20001, BitConverter.ToUInt16(frame, 5));
        Assert.Equal(new byte[] { 10, 2, 3, 4, 5, 6, 7, 8, 9, 1 }, frame.Skip(7));

        server.Send(frame);
        ServerData d = Next();
        Assert.Equal(20001, d.HeadData);
        Assert.Equal(Body(10), d._data);
    }

    [Fact]
    public void GzipFlaggedBodyIsUnzippedThenSwappedBack()
    {
        byte[] body = Encoding.UTF8.GetBytes("first " + new string('x', 3000) + " last");
        // Only the swapped body, after the 7-byte head, is compressed. Flag 1 marks it, so the
        // client must unzip first and then swap back.
        byte[] zipped = MyZip.Compress(SocketVo.GetObjBety(10302, body.ToList()).Skip(7).ToArray());
        var frame = new List<byte>(BitConverter.GetBytes(zipped.Length + 7)) { 1 };
        frame.AddRange(BitConverter.GetBytes((ushort)10302));
        frame.AddRange(zipped);

        server.Send(frame.ToArray());
        ServerData d = Next();
        Assert.Equal(10302, d.HeadData);
        Assert.Equal(body, d._data);
    }

    [Fact]
    public void TwoFramesInOneReadGiveTwoMessages()
    {
        server.Send(SocketVo.GetObjBety(20006, Body(5).ToList()).Concat(SocketVo.GetObjBety(20003, Body(40).ToList())).ToArray());
        ServerData first = Next(), second = Next();
        Assert.Equal(new object[] { 20006, Body(5) }, new object[] { (int)first.HeadData, first._data });
        Assert.Equal(new object[] { 20003, Body(40) }, new object[] { (int)second.HeadData, second._data });
    }

    [Fact]
    public void FrameSplitOverTwoReadsGivesOneMessage()
    {
        byte[] frame = SocketVo.GetObjBety(20001, Body(30).ToList());
        // 12 bytes is the full head plus 5 body bytes; the queue staying empty shows no partial
        // message was raised.
        server.Send(frame.Take(12).ToArray());
        Thread.Sleep(300);
        Assert.Empty(received);
        server.Send(frame.Skip(12).ToArray());
        ServerData d = Next();
        Assert.Equal(20001, d.HeadData);
        Assert.Equal(Body(30), d._data);

        // a head alone, then a body shorter than a head
        byte[] small = SocketVo.GetObjBety(20006, Body(5).ToList());
        // The head arrives alone, then a 5-byte remainder that is shorter than a head.
        server.Send(small.Take(7).ToArray());
        Thread.Sleep(300);
        server.Send(small.Skip(7).ToArray());
        Assert.Equal(Body(5), Next()._data);
    }

    [Fact]
    public void ServerClosingRaisesTheCloseEvent()
    {
        // The shutdown makes the client's read return zero bytes, which must raise the close
        // event.
        server.Shutdown(SocketShutdown.Both);
        Assert.True(closed.Wait(5000));
    }
}
