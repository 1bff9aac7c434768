using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

/// <summary>
/// Unpacks the LZMA files the asset download brings (G_AssetManager): the "lzma alone" layout of 5
/// bytes of coder properties, 8 bytes of unpacked size (little endian, -1 when unknown) and the packed
/// stream. The LZMA coder is SharpCompress's.
/// </summary>
public class z7Manager
{
    public static void DecompressFileLZMA(byte[] inBytes, string outFile)
    {
        byte[] properties = new byte[5];
        Array.Copy(inBytes, 0, properties, 0, 5);
        long outSize = BitConverter.ToInt64(inBytes, 5);
        using (MemoryStream input = new MemoryStream(inBytes, 13, inBytes.Length - 13))
        using (LzmaStream decoder = new LzmaStream(properties, input, inBytes.Length - 13, outSize))
        using (FileStream output = new FileStream(outFile, FileMode.Create, FileAccess.Write))
        {
            decoder.CopyTo(output);
        }
    }
}
