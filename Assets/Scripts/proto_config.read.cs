/*
 * Writes and reads a flat binary layout through paired helpers. Each AddBuf overload appends a
 * value's bytes to a byte list. Each get reader decodes the same layout from a byte array at an
 * offset that it advances by reference, so reads must follow the exact order of the writes.
 * Numbers use BitConverter's machine byte order. Int, long and string values start with a one-byte
 * presence flag, and lists start with a 16-bit count.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;

public partial class proto_config
{
	
    static float getfloat(byte[] buf, ref int temp)
    {
        var result = BitConverter.ToSingle(buf, temp);
        temp += 4;
        return result;
    }

    static bool getbool(byte[] buf, ref int temp)
    {
        // BitConverter.ToBoolean reads any nonzero byte as true.
        var result = BitConverter.ToBoolean(buf, temp);
        temp++;
        return result;
    }

    static sbyte getint8(byte[] buf, ref int temp)
    {
        var result = buf[temp];
        temp++;
        // The byte is cast back to sbyte, so a stored 0xFF reads as -1, matching how AddBuf(sbyte)
        // wrote it.
        return (sbyte)result;
    }

    static short getint16(byte[] buf, ref int temp)
    {
        var result = BitConverter.ToInt16(buf, temp);
        temp += 2;
        return result;
    }

    static int getint32(byte[] buf, ref int temp)
    {
        bool bRet = BitConverter.ToBoolean(buf, temp);
        temp += 1;
        // A false flag means the writer saw zero and stored no payload, so only the flag byte is
        // consumed.
        if (!bRet) return 0;
        int result = BitConverter.ToInt32(buf, temp);
        temp += 4;
        return result;
    }

    static long getint64(byte[] buf, ref int temp)
    {
        bool bRet = BitConverter.ToBoolean(buf, temp);
        temp += 1;
        if (!bRet) return 0;
        long result = BitConverter.ToInt64(buf, temp);
        temp += 8;
        return result;
    }
        
    static string getstring(byte[] buf, ref int temp)
    {
        bool bRet = BitConverter.ToBoolean(buf, temp);
        temp += 1;
        // A null written as absent reads back as string.Empty, while an empty string is written
        // with the flag set and a length of 0.
        if (!bRet) return string.Empty;
        // The length counts UTF-8 bytes, not characters.
        int strlen = (int)BitConverter.ToUInt16(buf, temp);
        temp += 2;
        byte[] strbuf = new byte[strlen];
        Array.Copy(buf, temp, strbuf, 0, strlen);
        string result = Encoding.UTF8.GetString(strbuf);
        temp += strlen;
        return result;
    }
    
    static List<T> getlist<T>(string name, byte[] buf, ref int temp)
    {
        int listCount = BitConverter.ToUInt16(buf, temp);
        temp += 2;
        List<T> result = new List<T>();

        for (int i = 0; i < listCount; i++)
        {
            // getobj reads each element with the same shared offset, so elements must be laid out
            // back to back.
            object obj = proto_config.getobj(name, buf, ref temp);
            T vo = (T)obj;
            result.Add(vo);
        }
        return result;
    }

    static void AddBuf(float num, List<byte> buf_list)
    {
        var buf = BitConverter.GetBytes(num);
        buf_list.AddRange(buf);
    }

    static void AddBuf(int num, List<byte> buf_list)
    {
        // Zero is stored as the single false flag byte instead of five bytes.
        if (num == 0) { AddBuf(false, buf_list); return; }
        AddBuf(true, buf_list);
        var buf = BitConverter.GetBytes(num);
        buf_list.AddRange(buf);
    }

    static void AddBuf(bool num, List<byte> buf_list)
    {
        var buf = BitConverter.GetBytes(num);
        buf_list.AddRange(buf);
    }

    static void AddBuf(sbyte num, List<byte> buf_list)
    {
        var buf = new byte[1] { (byte)num };
        buf_list.AddRange(buf);
    }

    static void AddBuf(short num, List<byte> buf_list)
    {
        var buf = BitConverter.GetBytes(num);
        buf_list.AddRange(buf);
    }

    static void AddBuf(string num, List<byte> buf_list)
    {
        if (num == null) { AddBuf(false, buf_list); return; }
        AddBuf(true, buf_list);
        var str_buf = Encoding.UTF8.GetBytes(num);
        // The cast keeps only the low 16 bits, so a 70000-byte string would record a length of
        // 4464.
        ushort str_len = (ushort)str_buf.Length;
        var len_buf = BitConverter.GetBytes(str_len);

        buf_list.AddRange(len_buf);
        buf_list.AddRange(str_buf);
    }

    static void AddBuf(long tempnum, List<byte> buf_list)
    {
        if (tempnum == 0) { AddBuf(false, buf_list); return; }
        AddBuf(true, buf_list);
        var buf = System.BitConverter.GetBytes(tempnum);
        buf_list.AddRange(buf);
    }

    static void AddBuf<T>(List<T> obVos, List<byte> buf_list)
    {
        // The count is cast the same way, so the reader's loop in getlist sees at most 65535
        // elements.
        ushort len_ob = (ushort)obVos.Count;
        var len_ob_buf = BitConverter.GetBytes(len_ob);
        buf_list.AddRange(len_ob_buf);

        foreach (var vo in obVos)
        {
            proto_config.AddBuf(vo, buf_list);
        }
    }
}
