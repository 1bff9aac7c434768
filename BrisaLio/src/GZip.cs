/*
 * Compresses and decompresses whole byte arrays in memory in gzip format with SharpZipLib.
 * Decompression copies in 4096-byte chunks; on an exception it logs the error to Unity and
 * LogSender and returns whatever bytes were written before the failure.
 */
using UnityEngine;
using System;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;  


public class GZip
{
    public GZip()
    {
    }

    public static byte[] GetCompressBytes(byte[] originalBytes)
    {
        MemoryStream ms = new MemoryStream();
        GZipOutputStream oZipStream = new GZipOutputStream(ms); // 创建zip

        oZipStream.Write(originalBytes, 0, originalBytes.Length);
        oZipStream.Flush();
        // Finish writes the gzip trailer without closing the memory stream, and ToArray then
        // returns its full contents regardless of position.
        oZipStream.Finish();
        ms.Seek(0, SeekOrigin.Begin);

        return ms.ToArray();
    }

    public static byte[] GetDecompressBytes(byte[] compressedArray)
    {
        MemoryStream ms = new MemoryStream(compressedArray);
        GZipInputStream zipStream = new GZipInputStream(ms);
        MemoryStream ms2 = new MemoryStream();
        try
        {
            CopyStream(zipStream, ms2);
        }
        catch (Exception e)
        {
            Z_Tools.DebugLogError(string.Empty + e.Message + ">>>" + e.StackTrace, null);
            LogSender.getInstants().sendLogError("Excption", "GZip: " + e.Message + " >>> " + e.StackTrace);
        }
        return ms2.ToArray();
    }

    //文件解压缩方法  
    private static void CopyStream(GZipInputStream instream, MemoryStream outstream)
    {
        int size;
        byte[] buffer = new byte[4096];
        while ((size = instream.Read(buffer, 0, 4096)) > 0)
        {
            outstream.Write(buffer, 0, size);
        }
    }

    /// <summary>
    /// Equal only when the lengths match and every byte matches in order.
    /// </summary>
    private static bool CompareData(byte[] array1, byte[] array2)
    {
        if (array1.Length != array2.Length)
            return false;
        for (int i = 0; i < array1.Length; i++)
        {
            if (array1[i] != array2[i])
                return false;
        }
        return true;
    }
}
