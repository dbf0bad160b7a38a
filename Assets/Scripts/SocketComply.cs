/*
 * Opens TCP connections and reads framed packets from them asynchronously. Connect resolves the
 * address, connects, and starts a receive loop in which ReceiveMsg appends each chunk to the
 * SocketVo buffer, cuts out complete packets and then re-arms itself. Each packet is a 7-byte
 * header (4-byte total length including the header, 1-byte compressed flag, 2-byte head code)
 * followed by the body. Complete packets go to the static _serverAcceptEvent, and closed or
 * failing connections go to _socketCloseEvent; both are called without null checks.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.IO;

public class SocketComply
{

    /// <summary>
    /// Called synchronously on the receive callback thread, once per complete packet.
    /// </summary>
    public static SocketAcceptEvent _serverAcceptEvent;
    /// <summary>
    /// Invoked asynchronously through BeginInvoke when the peer closes or receiving throws.
    /// </summary>
    public static SocketCloseEvent _socketCloseEvent;
    public static SocketResult _socket_Reslut;

    /// <summary>
    /// 建立连接
    /// </summary>
    /// <param name="strIp"></param> 服务器IP地址
    /// <param name="port"></param> 服务器端口号
    /// <returns></returns>
    public static SocketVo Connect(string strIp, int port)
    {

        try
        {
            IPEndPoint iPEndPoint = null;
            IPAddress iPAddress = null;
            AddressFamily addressFamily = AddressFamily.InterNetwork; //指明用IPV4

            if (IPAddress.TryParse(strIp, out iPAddress))//判断strIp是不是IP格式的
            {
                iPEndPoint = new IPEndPoint(iPAddress, port);
            }
            else
            {
                IPHostEntry iPHostEntry = Dns.GetHostEntry(strIp);//通过域名得到IP地址
                // Only the first resolved address is used, and the socket family follows it.
                if (iPHostEntry.AddressList[0].AddressFamily == AddressFamily.InterNetworkV6)
                {
                    addressFamily = AddressFamily.InterNetworkV6; //用IPV6
                }
                iPEndPoint = new IPEndPoint(iPHostEntry.AddressList[0], port);

            }

            Socket tcpClient = new Socket(addressFamily, SocketType.Stream, ProtocolType.Tcp);
            tcpClient.Connect(iPEndPoint as EndPoint);
            tcpClient.SendBufferSize = 2048;
            SocketVo socketVo = new SocketVo();
            socketVo.socket = tcpClient;

            // Each ReceiveMsg call re-arms the next BeginReceive with the same SocketVo as state,
            // so packet state persists across chunks.
            socketVo.socket.BeginReceive(socketVo.receiveData, 0, socketVo.receiveData.Length, SocketFlags.None, new AsyncCallback(ReceiveMsg), socketVo);//开始异步监听
            
            return socketVo;
        }

        catch (Exception e)
        {
            // Any failure in resolving or connecting yields null, so callers must check the
            // result.
            return null;
        }

    }


    /// <summary>
    /// 收消息
    /// </summary>
    /// <param name="ar"></param>
    private
    static void ReceiveMsg(IAsyncResult ar)
    {
        SocketVo socket通信 = (SocketVo)ar.AsyncState;
        try
        {
            int readToLen = 0;//读取的字节长度
            // allLen first holds this chunk's byte count, then the total unparsed bytes in
            // readData.
            socket通信.allLen = socket通信.socket.EndReceive(ar);

            readToLen = socket通信.allLen;
            if (socket通信.allLen > 0)
            {
                int a = socket通信.readData.Count;
                socket通信.readData.InsertRange(a, socket通信.receiveData.Take(socket通信.allLen));
                socket通信.allLen = socket通信.readData.Count;
            }

            int readOffset = 0;
            // readOffset indexes both this snapshot and readData, which stay aligned until
            // RemoveRange.
            byte[] readBytes = socket通信.readData.ToArray();
            while (true)
            {

                // Fewer than 7 buffered bytes cannot hold a header, so the loop waits for more
                // data.
                if (!socket通信.IsHead && socket通信.allLen < 7)
                {
                    break;
                }
                if (!socket通信.IsHead)
                {
                    // Fields are read in host byte order through BitConverter; len counts the
                    // whole packet including these 7 bytes.
                    socket通信.len = BitConverter.ToInt32(readBytes, readOffset);//包大小
                    readOffset += 4;
                    socket通信.IsZip = BitConverter.ToBoolean(readBytes, readOffset);//是否压缩
                    readOffset += 1;
                    socket通信.head = BitConverter.ToUInt16(readBytes, readOffset);//包头
                    readOffset += 2;
                    socket通信.IsHead = true;
                    socket通信.allLen -= 7;
                }
                if (socket通信.IsHead)
                {
                    // Example: with 12 bytes buffered and len 10, allLen is 5 after the header,
                    // which is enough for the 3-byte body; allLen then drops to 2 and the 10
                    // consumed bytes are removed.
                    if (socket通信.allLen >= socket通信.len-7)
                    {
                        int i = socket通信.len - 7;
                        List<byte> bodyData = socket通信.readData.GetRange(readOffset, i);

                        byte[] body = bodyData.ToArray();
                        if (socket通信.IsZip)
                        {
                            body = MyZip.Decompress(body);
                        }
                        int bodyLen = body.Length;
                        // The first and last body bytes are exchanged after decompression; bodies
                        // of 0 or 1 byte are left as they are.
                        if (bodyLen > 1)
                        {
                            byte firstByte = body[0];
                            body[0] = body[bodyLen-1];
                            body[bodyLen-1] = firstByte;
                        }
                      

                        socket通信.allLen -= i;
                        socket通信.IsHead = false;
                        ServerData serData = new ServerData();
                        serData._socket = socket通信;
                        serData.HeadData = socket通信.head;
                        serData._data = body;
                        

                        readOffset += i;

                        _serverAcceptEvent(serData);


                        // Consumed bytes are dropped only when no further header fits; otherwise
                        // the loop keeps reading from readOffset.
                        if (socket通信.allLen < 7)
                        {
                            socket通信.readData.RemoveRange(0, readOffset);
                        }
                    }
                    else
                    {
                        // The body is incomplete: header bytes are dropped too, but IsHead, len
                        // and head stay set, so the next chunk is read as body from offset 0.
                        socket通信.readData.RemoveRange(0, readOffset);
                        break;
                    }
                }
            }
            // A zero-byte read means the peer closed; packets already buffered were delivered
            // first.
            if (readToLen == 0)//说明已断开了网络
            {
                _socketCloseEvent.BeginInvoke(socket通信, new AsyncCallback(ZipHelp.Callback_CloseEvent), null);
            }
            else
            {
                socket通信.socket.BeginReceive(socket通信.receiveData, 0, socket通信.receiveData.Length, SocketFlags.None, new AsyncCallback(ReceiveMsg), socket通信);
            }

        }
        catch (Exception e)
        {
            // Any exception, including one thrown by the accept handler, ends the loop and reports
            // the connection as closed.
            _socketCloseEvent.BeginInvoke(socket通信, new AsyncCallback(ZipHelp.Callback_CloseEvent), null);

        }
    }

}
