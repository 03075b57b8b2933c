/*
 * Loads an image from a local file path and hands it back as JPEG-encoded bytes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace NorviDor.Models
{
    public class UrlImage : IDisposable
    {
        string url;
        public UrlImage(string _url)
        {
            url = _url;
        }

        /// <summary>
        /// Each read decodes the file again and re-encodes it as JPEG. It returns null when the
        /// path does not exist or when loading or encoding throws.
        /// </summary>
        public byte[] Image
        {
            get
            {
                try
                {
                    if (File.Exists(url))
                    {
                        MemoryStream m = new MemoryStream();
                        Bitmap bm = new Bitmap(url);
                        bm.Save(m, ImageFormat.Jpeg);
                        return m.ToArray();
                    }
                    return null;
                }
                catch
                {
                    return null;
                }
            }
        }

        public void Dispose()
        {

        }
    }
}
