/*
 * Decides where the app keeps its data, logs and temporary files, and checks files before they are
 * used, by extension and by leading bytes. The data and log folders sit under a user-data override
 * or the local application-data folder, and temp files each get a fresh random folder under the
 * system temp path. File names from outside are reduced to a bare name and confined to that folder
 * before anything is written. IsRestricted and IsImageAllow read the first bytes with
 * ReadFirstBytes and compare them with the signature tables through the StartsWith extension.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using xClientInterfaces;
using xWinInterop;

namespace DesktopApp.Utils
{
    public static class FilesHelper
    {
        /// <summary>
        /// Number of leading bytes IsRestricted reads; no signature in either table is longer than
        /// this, so one read covers every comparison.
        /// </summary>
        private const int EXT_MAGIC_NUMBER_BYTES_LENGTH_MAX = 4;
        private const string LOGS_FOLDER_NAME = "log";

        /// <summary>
        /// Keys are upper-case extensions with the leading dot, because lookups upper-case
        /// Path.GetExtension output. Each extension maps to one or more accepted leading-byte
        /// signatures, and a file passes if it begins with any of them.
        /// </summary>
        internal static readonly Dictionary<string, List<byte[]>> ImagesMagicNumbers = new Dictionary<string, List<byte[]>> {
            {".PNG", new List<byte[]> { new byte[] { 0x89, 0x50, 0x4E, 0x47 }, new byte[] { 0xff, 0xd8, 0xff, 0xe0 } } },
            {".JPG", new List<byte[]> { new byte[] { 0xff, 0xd8 } } },
            {".JPEG", new List<byte[]> { new byte[] { 0xff, 0xd8 } } },
            {".JFIF", new List<byte[]> { new byte[] { 0xff, 0xd8, 0xff, 0xe0 } } },
            {".JXR", new List<byte[]> { new byte[] { 0x49, 0x49, 0xBC } } },
            {".HDP", new List<byte[]> { new byte[] { 0x49, 0x49, 0xBC } } },
            {".WDP", new List<byte[]> { new byte[] { 0x49, 0x49, 0xBC } } },
            {".GIF", new List<byte[]> { new byte[] { 0x47, 0x49, 0x46, 0x38 } } },
            {".TIF", new List<byte[]> { new byte[] { 0x49, 0x49 } } },
            {".TIFF", new List<byte[]> { new byte[] { 0x49, 0x49 } } },
            {".BMP", new List<byte[]> { new byte[] { 0x42, 0x4D } } },
            {".DIB", new List<byte[]> { new byte[] { 0x42, 0x4D } } },
            {".ICO", new List<byte[]> { new byte[] { 0x00, 0x00, 0x01, 0x00} } },
        };

        /// <summary>
        /// Extensions that are blocked outright. A non-null value is a leading-byte signature that
        /// also blocks a file whatever its extension; a null value means that entry is checked by
        /// extension only.
        /// </summary>
        internal static Dictionary<string, byte[]> RestrictedExtensions = new Dictionary<string, byte[]> {
            {".EXE", new byte[] { 0x4D, 0x5A } },
            {".PIF", null },
            {".APPLICATION", null },
            {".GADGET", null },
            {".MSI", null },
            {".MSP", null },
            {".COM", null },
            {".SCR", null },
            {".HTA", null },
            {".CPL", null },
            {".MSC", null },
            {".JAR", null },
            {".BAT", null },
            {".CMD", null },
            {".VB", null },
            {".VBS", null },
            {".VBE", null },
            {".JS", null },
            {".JSE", null },
            {".WS", null },
            {".WSF", null },
            {".WSC", null },
            {".WSH", null },
            {".PS1", null },
            {".PS1XML", null },
            {".PS2", null },
            {".PS2XML", null },
            {".PSC1", null },
            {".PSC2", null },
            {".MSH", null },
            {".MSH1", null },
            {".MSH2", null },
            {".MSHXML", null },
            {".MSH1XML", null },
            {".MSH2XML", null },
            {".SCF", null },
            {".LNK", null },
            {".INF", null },
            {".REG", null },
        };

        /// <summary>
        /// Name of the running process, used as the folder name under both the application-data and
        /// temp roots.
        /// </summary>
        private static string ProductName
        {
            get { return Process.GetCurrentProcess().ProcessName; }
        }

        public static string GetAppLogsDir()
        {
            return GetAppDataDir(LOGS_FOLDER_NAME);
        }

        /// <summary>
        /// Returns the root data folder, or a nested path under it built from the subdirs in order,
        /// creating every level that does not yet exist. Example: GetAppDataDir("log") gives
        /// &lt;root&gt;\log. With no subdirs or a null array it returns the root itself.
        /// </summary>
        public static string GetAppDataDir(params string[] subdirs)
        {
            // A non-null user-data folder from the launch arguments takes priority over the
            // default location.
            var custom_path = LaunchArguments.UserDataDir;
            string targetDir = null;
            if (custom_path != null)
            {
                targetDir = custom_path;
            }
            else
            {
                targetDir = Path.Combine(
                                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                ProductName);
            }

            if (!Directory.Exists(targetDir))
                Directory.CreateDirectory(targetDir);

            // Each level is created before the next is appended, so deeper levels never lack a
            // parent.
            if (subdirs != null && subdirs.Any())
            {
                foreach (var subdir in subdirs)
                {
                    targetDir = Path.Combine(targetDir, subdir);
                    if (!Directory.Exists(targetDir))
                        Directory.CreateDirectory(targetDir);
                }
            }

            return targetDir;
        }

        /// <summary>
        /// Copies the storage stream into a new file in a fresh temp folder and returns that file's
        /// path. It returns null on null arguments or a failed write; errors from building the path
        /// or opening the source stream are not caught here.
        /// </summary>
        public static string BytesToTempFile(string _fileName, iStorage _memoryStorage)
        {
            if (_fileName == null
                || _memoryStorage == null)
                return null;

            // A new random folder for each call means two attachments with the same name do not
            // overwrite each other.
            var tempFilePath = GetFilePathInFolder(GenerateTempFolder(), _fileName);

            using (var sourceReadStream = _memoryStorage.CreateStream())
            {
                try
                {
                    using (var writeFileStream = new FileStream(tempFilePath, FileMode.Create, FileAccess.Write))
                    {
                        sourceReadStream.CopyTo(writeFileStream);
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return tempFilePath;
        }

        public static string GetTempPath()
        {
            var tempPath = Path.Combine(Path.GetTempPath(), ProductName);
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);

            return tempPath;
        }

        /// <summary>
        /// Path.GetRandomFileName gives a new folder name on each call under
        /// &lt;temp&gt;\&lt;process name&gt;.
        /// </summary>
        public static string GenerateTempFolder()
        {
            var tempFolder = Path.Combine(GetTempPath(), Path.GetRandomFileName());
            if (!Directory.Exists(tempFolder))
                Directory.CreateDirectory(tempFolder);

            return tempFolder;
        }

        /// <summary>
        /// Keeps only the last path segment of _fileName and throws unless the resolved file sits
        /// directly in _folder. Example: "..\\a.txt" becomes "a.txt". ".." or an empty name
        /// resolves outside the folder and throws ArgumentException.
        /// </summary>
        private static string GetFilePathInFolder(string _folder, string _fileName)
        {
            var folder = Path.GetFullPath(_folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var path = Path.GetFullPath(Path.Combine(folder, Path.GetFileName(_fileName)));
            // The folder has its trailing separators trimmed above, so the comparison with
            // GetDirectoryName is like for like and ignores case.
            if (!string.Equals(Path.GetDirectoryName(path), folder, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid file name.", nameof(_fileName));
            return path;
        }

        /// <summary>
        /// Checks existence through the ShlwApi.PathFileExists wrapper instead of File.Exists.
        /// </summary>
        public static bool FileExistsFast(string filePath)
        {
            StringBuilder path = new StringBuilder(filePath);
            return ShlwApi.PathFileExists(path);
        }

        /// <summary>
        /// Same confinement and random folder as BytesToTempFile, but for content already in
        /// memory. Write failures return null, and invalid names throw before the try.
        /// </summary>
        public static string AttachmentToTempFile(string fileName, byte[] content)
        {
            var filePath = GetFilePathInFolder(GenerateTempFolder(), fileName);

            try
            {
                File.WriteAllBytes(filePath, content);
            }
            catch (Exception)
            {
                return null;
            }

            return filePath;
        }

        /// <summary>
        /// Extension-only test. Example: "run.bat" gives ".BAT", which is a key, so it returns
        /// true. A path with no extension gives an empty key and returns false.
        /// </summary>
        public static bool IsFileExtIsRestricted(string _path)
        {
            var ext = Path.GetExtension(_path).ToUpper();
            return RestrictedExtensions.ContainsKey(ext);
        }

        /// <summary>
        /// Reads up to _count bytes. A shorter file yields fewer, and any failure (missing or
        /// locked file) yields what was read so far, possibly an empty array but never null.
        /// </summary>
        internal static byte[] ReadFirstBytes(string _path, int _count)
        {
            var bytes = new List<byte>();
            try
            {
                using (FileStream fs = File.OpenRead(_path))
                {
                    int data;
                    int idx = 0;
                    // Stops at _count or at end of stream, whichever comes first; ReadByte returns
                    // -1 at the end.
                    while (idx < _count && (data = fs.ReadByte()) >= 0)
                    {
                        bytes.Add((byte)data);
                        idx++;
                    }
                }
            }
            catch (Exception)
            {

            }
            return bytes.ToArray();
        }

        /// <summary>
        /// Prefix test on byte arrays. Example: {1,2,3} starts with {1,2} but not with {2}. An
        /// empty sequence always matches, and a null on either side never does.
        /// </summary>
        internal static bool StartsWith(this byte[] _original, byte[] _findSequence)
        {
            if (_original == null
                || _findSequence == null)
                return false;

            // The length check makes a too-short file a mismatch instead of a partial match.
            if (_original.Length < _findSequence.Length)
                return false;

            for (var idx = 0; idx < _original.Length && idx < _findSequence.Length; idx ++)
            {
                if (_original[idx] != _findSequence[idx])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// True only when the extension is in ImagesMagicNumbers and the data begins with one of
        /// its signatures. Example: ".jpg" with data starting 0xff 0xd8 passes. An unlisted
        /// extension or null data fails.
        /// </summary>
        internal static bool IsImageAllow(string _ext, byte[] _data)
        {
            if (ImagesMagicNumbers.TryGetValue(_ext.ToUpper(), out var list)
                && list.Any(mn => _data.StartsWith(mn)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Blocks by extension first, then by content, so a file renamed away from a blocked
        /// extension is still caught if its leading bytes match a listed signature.
        /// </summary>
        internal static bool IsRestricted(string _path)
        {
            if (IsFileExtIsRestricted(_path))
                return true;

            // An unreadable or empty file produces no bytes and is not treated as restricted.
            var bytes = ReadFirstBytes(_path, EXT_MAGIC_NUMBER_BYTES_LENGTH_MAX);
            if (bytes == null
                || !bytes.Any())
                return false;

            // Only entries with a signature take part in the content check.
            foreach (var mns in RestrictedExtensions.Values)
            {
                if (mns != null)
                {
                    if (bytes.StartsWith(mns))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Strips the dot from the last extension. Example: "a.tar.gz" gives "gz", and a name
        /// without an extension gives an empty string.
        /// </summary>
        internal static string GetSimpleExtension(string _fileName)
        {
            return Path.GetExtension(_fileName).Replace(".", "");
        }
    }
}
