/*
 * Converts TIFF and JPEG XR image data to PNG; other formats are left unprocessed.
 */
namespace DesktopApp.Utils
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Media.Imaging;

    internal static class eImageUtils
    {
        /// <summary>
        /// Takes a file name or extension, lower-cases it and removes dots, so ".TIF", "tif" and
        /// "tiff" all match.
        /// </summary>
        public static bool IsTiff(string _fileName)
        {
            var ext = _fileName.ToLower().Replace(".", "");
            return ext == "tiff" || ext == "tif";
        }

        public static bool IsJpegXR(string _fileName)
        {
            var ext = _fileName.ToLower().Replace(".", "");
            return (ext == "jxr" || ext == "hdp" || ext == "wdp");
        }

        /// <summary>
        /// Returns true with PNG bytes and ".png" when the extension is TIFF or JPEG XR and
        /// conversion succeeds. For any other extension, or if conversion throws, it returns false
        /// with both outputs null.
        /// </summary>
        public static bool TryProcess(byte[] _data, string _ext, out byte[] _outData, out string _outExt)
        {
            _outData = null;
            _outExt = null;
            try
            {
                if (IsTiff(_ext))
                {
                    _outData = ConvertTiffToPng(_data);
                    _outExt = ".png";
                    return true;
                }

                if (IsJpegXR(_ext))
                {
                    _outData = ConvertJpegXRToPng(_data);
                    _outExt = ".png";
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        public static byte[] ConvertTiffToPng(byte[] _data)
        {
            using (var ms = new MemoryStream(_data))
            {
                using (var image = System.Drawing.Image.FromStream(ms))
                {
                    // Only the first frame of the first frame dimension is kept, so a multi-page
                    // TIFF yields just its first page.
                    var frameDimension = new FrameDimension(image.FrameDimensionsList[0]);
                    image.SelectActiveFrame(frameDimension, 0);

                    // The frame is copied into a new Bitmap before saving, so the PNG is written
                    // from that copy rather than from the decoded source image.
                    using (Bitmap b = new Bitmap(image))
                    {
                        using (MemoryStream _stream = new MemoryStream())
                        {
                            b.Save(_stream, ImageFormat.Png);
                            return _stream.ToArray();
                        }
                    }
                }
            }
        }

        public static byte[] ConvertJpegXRToPng(byte[] _data)
        {
            using (var ms = new MemoryStream(_data))
            {
                // Decodes with the WPF JPEG XR decoder and re-encodes the first frame as PNG; the
                // source stream stays open until encoding finishes.
                var wmpdecoder = new WmpBitmapDecoder(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                var bmpFrame = wmpdecoder.Frames[0];
                BitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bmpFrame));

                using (var outStream = new MemoryStream())
                {
                    encoder.Save(outStream);
                    return outStream.ToArray();
                }
            }
        }
    }
}
