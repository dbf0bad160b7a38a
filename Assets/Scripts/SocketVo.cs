/*
 * Holds one socket connection together with its receive buffers and packet-parsing state, and
 * builds outgoing frames. Every SendData overload ends in SendData(head, list). That method frames
 * the bytes with GetObjBety under a per-instance lock and writes them with a blocking socket.Send.
 * Each frame is a 4-byte total length, a 1-byte compression flag, a 2-byte head and then the
 * payload. Dispose closes the socket and resets the parsing fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;

public class SocketVo : IDisposable
{

    /// <summary>
    /// Lock object that serializes SendData on this instance, so two threads cannot interleave
    /// their frames on the socket.
    /// </summary>
    public object __newobj = new object();

    public Socket socket;

    /// <summary>
    /// 接收数据包
    /// </summary>
    public byte[] receiveData = new byte[107200];

    /// <summary>
    /// 真实存储的数据
    /// </summary>
    public List<byte> readData = new List<byte>();

    /// <summary>
    /// 包总长度
    /// </summary>
    public int allLen = 0;

    /// <summary>
    /// 包的偏移位置
    /// </summary>
    public int offsetLen = 0;

    /// <summary>
    /// 是否已经读取包头
    /// </summary>
    public bool IsHead = false;

    /// <summary>
    /// 包头长度
    /// </summary>
    public const int __head_length = 7;

    /// <summary>
    /// 包头真实长度
    /// </summary>
    public int len = 0;

    /// <summary>
    /// 包头内容
    /// </summary>
    public UInt16 head = 0;

    public bool IsZip = false;

    public int _Time_Heartbeat;

    /// <summary>
    /// 基础包的长度
    /// </summary>
    public const byte BasisLength = 6;


    #region SendData

    public void SendData_Body(UInt16 temphead, byte[] betydata)
    {
        // ToList makes a new list, so the swap and header insertion in GetObjBety leave the
        // caller's array unchanged.
        SendData(temphead, betydata.ToList());
    }

    

    public void SendData(UInt16 head)
    {
        List<byte> a = new List<byte>();

        // An empty body produces a frame of only the 7 header bytes, whose length field is 7.
        SendData(head, a);
    }

    /// <summary>
    /// 发送二进制数据
    /// </summary>
    /// <param name="head"></param>
    /// <param name="list_buf"></param>
    public void SendData(UInt16 head, List<byte> list_buf)
    {
        lock (__newobj)
        {
            byte[] bytsCmd = GetObjBety(head, list_buf);
            SendAsync(bytsCmd);
        }
    }

    /// <summary>
    /// Changes list_buf in place, so a caller's list ends up holding the framed bytes. With two or
    /// more bytes, it swaps the first and last bytes: for example, [1,2,3,4] becomes [4,2,3,1].
    /// Then it prepends length, flag and head in that order. With a 3-byte payload, the length
    /// field is 3 + __head_length = 10, which counts the whole 10-byte frame.
    /// </summary>
    public static byte[] GetObjBety(UInt16 head, List<byte> list_buf)
    {
        int alllen = list_buf.Count;
        if (alllen > 1)
        {
            byte temph = list_buf[0];
            list_buf[0] = list_buf[alllen - 1];
            list_buf[alllen - 1] = temph;
        }

        int len = list_buf.Count;

        bool IsZip = false;


        if (IsZip)
        {
            byte[] tempzip = MyZip.Compress(list_buf.ToArray());

            list_buf = tempzip.ToList();
        }

        len = list_buf.Count;
        // BitConverter writes the length and the head in the machine's byte order.
        byte[] bty_len = BitConverter.GetBytes(len + __head_length);

        byte tt = 0;

        if (IsZip)
        {
            tt = 1;
        }
        byte[] iszip = new byte[] { tt };

        byte[] bty_head = BitConverter.GetBytes(head);

        // Each InsertRange goes to index 0, so the last insert ends up first: the final order is
        // length, flag, head, payload.
        list_buf.InsertRange(0, bty_head);

        list_buf.InsertRange(0, iszip);

        list_buf.InsertRange(0, bty_len);

        byte[] bytsCmd = list_buf.ToArray();
        return bytsCmd;
    }


    /// <summary>
    /// 发送数据
    /// </summary>
    /// <param name="bytsCmd"></param>
    public bool SendAsync(byte[] bytsCmd)
    {
        if (bytsCmd == null) return false;

        socket.Send(bytsCmd);
        return true;
    }




    #endregion



    /// <summary>
    /// 事件触发完毕，就会清空SocketAsyncEventArgs的缓冲区
    /// </summary>
    public static void Accept_Completed(object sender, SocketAsyncEventArgs e)
    {
        // Detaches the buffer from the event args once the operation has completed.
        e.SetBuffer(null, 0, 0);
    }

    #region IDisposable
    protected bool m_disposed = false;

    public void Dispose()
    {
        Dispose(true);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!this.m_disposed)
        {
            if (disposing)
            {
                if (socket != null)
                {
                    // Disconnect(false) ends the connection without making the socket reusable,
                    // and Close then releases it.
                    socket.Disconnect(false);
                    socket.Close();
                }
                receiveData.Initialize();
                readData = new List<byte>();
                socket = null;
                offsetLen = 0;
                IsHead = false;
                len = 0;
                head = 0;
                socket = null;
            }
        }
    }

    /// <summary>
    /// Runs from the garbage collector; with disposing false, Dispose(bool) touches no fields.
    /// </summary>
    ~SocketVo()
    {
        // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
        Dispose(false);
    }
    #endregion
}

public delegate void SocketAcceptEvent(ServerData sdVo);
public delegate void SocketCloseEvent(SocketVo svVo);
public delegate void SocketErrEvent(Exception e);
public delegate void SocketResult(SocketVo sVo);

/// <summary>
/// Carries a received head, its payload bytes and the owning SocketVo to SocketAcceptEvent
/// handlers.
/// </summary>
public class ServerData
{
    public virtual ushort HeadData { get; set; }
    public virtual byte[] _data { get; set; }
    public virtual SocketVo _socket { get; set; }
}
