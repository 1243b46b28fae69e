/*
 * Reads HTML and images from the WPF clipboard. GetHTML passes the clipboard's HTML-format text to
 * GetHTMLContent, which cuts out the fragment using the byte offsets in its header. GetImageBase64
 * re-encodes the clipboard bitmap as JPEG and wraps its Base64 text through HTMlUtils.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.IO;
using System.Text;

namespace DesktopApp.Utils
{
    internal static class eHTMLDataFormatUtils
    {
        internal static string GetHTMLContent(string _data)
        {
            if (string.IsNullOrEmpty(_data))
            {
                return null;
            }

            // Text without the "Version:" header is treated as plain HTML and returned unchanged.
            if (!_data.StartsWith("Version:"))
            {
                return _data;
            }

            int startHTML = _data.IndexOf("StartHTML:");
            if (startHTML < 0)
            {
                return null;
            }

            // Exactly ten characters after the label are parsed, so "StartHTML:0000000105" gives
            // 105.
            startHTML = int.Parse(_data.Substring(startHTML + "StartHTML:".Length, "0123456789".Length));
            // The header offsets count UTF-8 bytes rather than characters, so slicing is done on
            // the encoded bytes.
            var bytes = Encoding.UTF8.GetBytes(_data);
            if ((startHTML < 0) || (startHTML > bytes.Length))
            {
                return null;
            }

            var endHTML = _data.IndexOf("EndHTML:");
            if (endHTML < 0)
            {
                return null;
            }

            endHTML = int.Parse(_data.Substring(endHTML + "EndHTML:".Length, "0123456789".Length));
            if (endHTML > bytes.Length)
            {
                // An end offset past the data is clamped to its length.
                endHTML = bytes.Length;
            }

            return Encoding.UTF8.GetString(bytes, startHTML, endHTML - startHTML);
        }
    }

    internal static class eClipboardUtils
    {
        public static string GetHTML()
        {
            var dataFormatData = Clipboard.GetData(DataFormats.Html);
            string data = dataFormatData as string;
            return eHTMLDataFormatUtils.GetHTMLContent(data);
        }

        public static string GetImageBase64()
        {
            byte[] bytes = null;
            var bs = Clipboard.GetImage();
            if (bs != null)
            {
                BitmapEncoder encoder = new JpegBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bs));
                using (var ms = new MemoryStream())
                {
                    encoder.Save(ms);
                    ms.Seek(0, SeekOrigin.Begin);
                    bytes = ms.ToArray();
                }

                return HTMlUtils.BuildBase64Src("image/jpeg", Convert.ToBase64String(bytes));
            }

            return null;
        }
    }
}
