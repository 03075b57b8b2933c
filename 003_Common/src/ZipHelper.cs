/*
 * Compresses and decompresses with GZip. The string overloads turn text into bytes with
 * Encoding.Default, GZip them and carry the result as Base64, and Decompress reverses those steps.
 * Both sides must therefore run with the same default encoding for the text to come back
 * unchanged.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Common
{
    /// <summary>
    /// 压缩帮助类
    /// </summary>
	public static class ZipHelper
	{

		/// <summary>
		/// The Base64 encode and decode in the middle give back the same bytes, so the result is
		/// Base64 of GZip of the text's Encoding.Default bytes.
		/// </summary>
		public static string Compress(string str)
		{
            return Convert.ToBase64String(Compress(Convert.FromBase64String(Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(str)))));	
		}

        /// <summary>
        /// Works like Compress but takes raw bytes, with no text encoding step.
        /// </summary>
        public static string CompressBinary(Byte[] str)
        {
            return Convert.ToBase64String(Compress(Convert.FromBase64String(Convert.ToBase64String(str))));
        }


		/// <summary>
		/// Accepts only Base64 of GZip data. Other input makes FromBase64String or the GZip reader
		/// throw to the caller.
		/// </summary>
		public static string Decompress(string str)
		{
            return System.Text.Encoding.Default.GetString(Decompress(Convert.FromBase64String(str))); 
		}

        public static byte[] Compress(byte[] bytes)
        {
            using (MemoryStream memoryStream = new MemoryStream()) 
            {
                // Close must come before ToArray, because closing flushes the last compressed
                // block and the GZip footer into memoryStream.
                GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Compress);
                gZipStream.Write(bytes, 0, bytes.Length);
                gZipStream.Close();
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="bytes">待解压的文件</param>
        /// <returns>解压后的文件</returns>
        public static byte[] Decompress(byte[] bytes)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (MemoryStream stream = new MemoryStream(bytes))
                {
                    GZipStream gZipStream = new GZipStream(stream, CompressionMode.Decompress);
                    // Reads the whole decompressed stream into memory.
                    gZipStream.CopyTo(memoryStream);
                    gZipStream.Close();
                    return memoryStream.ToArray();
                }
            }
        }
	}
}
