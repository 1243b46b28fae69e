/*
 * Loads embedded manifest resources as text, streams or images. The full resource name is the
 * namespace of Resources cut just before "Properties", followed by "Resources.text." or
 * "Resources.images." and the given name. A missing resource gives null, as do exceptions inside
 * the try blocks.
 */
using DesktopApp.Properties;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace DesktopApp.Utils
{
    internal static class ResourceHelper
    {

        public static string GetResourceText(string resourceName)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            //get namespace to create full resource path
            var ns = typeof(Resources);
            // With the namespace "DesktopApp.Properties" the prefix is "DesktopApp.", so "a.txt"
            // becomes "DesktopApp.Resources.text.a.txt".
            string prefix = ns.Namespace.Substring(0, ns.Namespace.IndexOf("Properties"));
            string name = prefix + "Resources.text." + resourceName;

            try
            {
                using (Stream stream = assembly.GetManifestResourceStream(name))
                {
                    if (stream != null)
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            if (reader != null)
                            {
                                return reader.ReadToEnd();
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            // Reached when the resource stream is null or reading it throws.
            return null;
        }

        internal static Stream GetResourceStream(string _resourceName)
        {
            // An empty or null name returns null before any name is built.
            if (string.IsNullOrEmpty(_resourceName))
            {
                return null;
            }

            try
            {
                var ns = typeof(Resources);
                string prefix = ns.Namespace.Substring(0, ns.Namespace.IndexOf("Properties"));
                string name = prefix + "Resources.images." + _resourceName;
                return Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
            }
            catch { }
            return null;
        }

        internal static Image GetResourceImage(string resourceName)
        {
            // A missing image resource gives a null stream and so a null Image.
            using (Stream resourceStream = GetResourceStream(resourceName))
            {
                if (resourceStream == null)
                {
                    return null;
                }
                using (Bitmap source = new Bitmap(resourceStream))
                {
                    return new Bitmap(source);
                }
            }
        }
    }
}
