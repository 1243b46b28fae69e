/*
 * Resolves a MIME type from a file name through System.Web's MimeMapping, and supplies image types
 * for a few extensions when that lookup gives only the generic "application/octet-stream".
 */
namespace DesktopApp.Utils
{
    using System.Web;

    static class MimeMappingEx
    {
        public static string GetMimeMapping(string _fileName)
        {
            var mimeType = MimeMapping.GetMimeMapping(_fileName);
            if (mimeType != "application/octet-stream")
                return mimeType;

            // Example: "Photo.JXR" is lower-cased, gives "jxr" and maps to "image/jxr". Extensions
            // not listed stay "application/octet-stream".
            var ext = FilesHelper.GetSimpleExtension(_fileName.ToLower());
            switch (ext)
            {
                case "apng":
                    mimeType = "image/png";
                    break;

                case "svg":
                    mimeType = "image/svg+xml";
                    break;

                case "wdp":
                case "hdp":
                case "jxr":
                    mimeType = "image/jxr";
                    break;
            }

            return mimeType;
        }
    }
}
