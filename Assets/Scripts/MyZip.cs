/*
 * Converts byte arrays to and from GZip format in memory, with one static method for each
 * direction, so that Decompress(Compress(x)) returns x.
 */
using System.Linq;
using System.IO;
using System.IO.Compression;

public class MyZip
{
    /// <summary>
    /// 压缩
    /// </summary>
    /// <param name="rawData"></param>
    /// <returns></returns>
    public static byte[] Compress(byte[] rawData)
    {
        MemoryStream ms = new MemoryStream();
        // Passing true keeps ms open after the GZip stream closes. Close must run before ToArray,
        // because closing flushes the last compressed block and the GZip footer into ms.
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
    public static byte[] Decompress(byte[] zippedData)
    {
        MemoryStream ms = new MemoryStream(zippedData);
        GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Decompress);
        MemoryStream outBuffer = new MemoryStream();
        byte[] block = new byte[1024];
        // Reads up to 1024 bytes per pass and stops when Read returns 0, so empty compressed
        // content yields an empty array.
        while (true)
        {
            int bytesRead = compressedzipStream.Read(block, 0, block.Length);
            if (bytesRead <= 0)
                break;
            else
                outBuffer.Write(block, 0, bytesRead);
        }
        compressedzipStream.Close();
        return outBuffer.ToArray();
    }


}
