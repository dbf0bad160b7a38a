/*
 * Provides an in-memory GZip compress and decompress pair, plus three completion callbacks for
 * event delegates started with BeginInvoke. Each callback casts the IAsyncResult to the remoting
 * AsyncResult, gets back the delegate that was invoked, and calls EndInvoke to finish the
 * asynchronous call. Any exception the handler threw comes out of EndInvoke and is caught and
 * dropped there, as is any failure of the cast.
 */
using System;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Runtime.Remoting.Messaging;

public class ZipHelp
{
    /// <summary>
    /// 普通压缩
    /// </summary>
    /// <param name="rawData"></param>
    /// <returns></returns>
    public static byte[] Compress(byte[] rawData)
    {
        MemoryStream ms = new MemoryStream();
        // True leaves ms open, so ToArray can still read it after Close has flushed the GZip
        // footer.
        GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true);
        compressedzipStream.Write(rawData, 0, rawData.Length);
        compressedzipStream.Close();
        return ms.ToArray();
    }

    /// <summary>
    /// 解压
    /// </summary>
    /// <param name="zippedData"></param>
    /// <returns></returns>
    public static byte[] Ucompress(byte[] zippedData)
    {
        MemoryStream ms = new MemoryStream(zippedData);
        GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Decompress);
        MemoryStream outBuffer = new MemoryStream();
        byte[] block = new byte[1024];
        while (true)
        {
            // Takes at most 1024 bytes per pass and ends when Read returns 0.
            int bytesRead = compressedzipStream.Read(block, 0, block.Length);
            if (bytesRead <= 0)
                break;
            else
                outBuffer.Write(block, 0, bytesRead);
        }
        compressedzipStream.Close();
        return outBuffer.ToArray();
    }

    /// <summary>
    /// 异步回调
    /// </summary>
    public static void Callback_AcceptEvent(IAsyncResult iar)
    {
        try
        {
            // This cast succeeds only for results produced by a delegate's BeginInvoke; any other
            // IAsyncResult throws here and lands in the empty catch.
            AsyncResult _AsyncResult = (AsyncResult)iar;
            SocketAcceptEvent _AsyncDelegate = (SocketAcceptEvent)_AsyncResult.AsyncDelegate;
            _AsyncDelegate.EndInvoke(iar);
        }
        catch (Exception e)
        {
        }
    }
    /// <summary>
    /// 异步回调
    /// </summary>
    public static void Callback_CloseEvent(IAsyncResult iar)
    {
        try
        {
            AsyncResult _AsyncResult = (AsyncResult)iar;
            SocketCloseEvent _AsyncDelegate = (SocketCloseEvent)_AsyncResult.AsyncDelegate;
            // EndInvoke must be called once per BeginInvoke to collect the handler's outcome.
            _AsyncDelegate.EndInvoke(iar);
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// 异步回调
    /// </summary>
    internal static void Callback_ErrEvent(IAsyncResult iar)
    {
        try
        {
            AsyncResult _AsyncResult = (AsyncResult)iar;
            SocketErrEvent _AsyncDelegate = (SocketErrEvent)_AsyncResult.AsyncDelegate;
            _AsyncDelegate.EndInvoke(iar);
        }
        catch (Exception e)
        {
        }
    }
}
