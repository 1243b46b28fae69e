/*
 * Checks at startup that everything the app needs can be found. AssertAllDependenciesPresent first
 * walks the reference graph of the executing assembly with reflection-only loads, then looks for
 * required files beside the executable. At the first stage that finds anything missing, it shows
 * the list and exits with code -1. The CefSharp native file check runs only after the CefSharp
 * managed files are found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using DesktopApp.CEF;

namespace DesktopApp.Utils
{
    internal static class eDependencyChecker
    {
        public static readonly string[] CEF_DEPENDECIES = new string[]
        {
            "CefSharp.dll",
            "CefSharp.Wpf.dll"
        };

        public static readonly string[] CLIENT_DEPENDECIES = new string[]
        {
            "client_interfaces.dll",
            "client_with_email_wrap.dll"
        };

        public static readonly string[] ADDITIONAL_DEPENDECIES = new string[]
        {
            "WpfUIHelpers.dll",
            "winbiowrapper.dll",
            "MVVM.dll",
            "Newtonsoft.Json.dll",

            "log4net.dll",
            "SuperSocket.Common.dll",
            "SuperSocket.Facility.dll",
            "SuperSocket.SocketBase.dll",
            "SuperSocket.SocketEngine.dll",
            "SuperWebSocket.dll"
        };

        /// <summary>
        /// Empty, so the configuration check adds nothing until names are listed here.
        /// </summary>
        public static string[] CONFIGS = { };

        private static List<string> CheckDependencyList(string _dir, IEnumerable<string> _files)
        {
            var errorFiles = new List<string>();
            foreach (var file in _files)
            {
                // With no directory, the bare name is tested relative to the current working
                // directory.
                string filename = string.IsNullOrEmpty(_dir) ? file : Path.Combine(_dir, file);
                if (!File.Exists(filename))
                {
                    errorFiles.Add(filename);
                }
            }

            return errorFiles;
        }

        private static List<string> CheckDependencieByFileExisting()
        {
            var errorFiles = new List<string>();
            string curDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            errorFiles.AddRange(CheckDependencyList(curDir, CLIENT_DEPENDECIES));
            errorFiles.AddRange(CheckDependencyList(curDir, ADDITIONAL_DEPENDECIES));
            errorFiles.AddRange(CheckDependencyList(curDir, CONFIGS));

            var cefDeps = CheckDependencyList(curDir, CEF_DEPENDECIES);
            errorFiles.AddRange(cefDeps);

            // CheckCefDepencies touches CefSharp types, so it is reached only when cefDeps reports
            // no missing CefSharp assemblies.
            if (cefDeps.IsEmpty())
            {
                errorFiles.AddRange(CheckCefDepencies(curDir));
            }

            return errorFiles;
        }

        /// <summary>
        /// NoInlining keeps the CefSharp reference inside this method, so that assembly is resolved
        /// only when this method is JIT-compiled, after its files were found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<string> CheckCefDepencies(string dir)
        {
            // Reported paths are cut to bare file names before they are merged with the other
            // missing-file lists.
            return CefSharp.DependencyChecker.CheckDependencies(true, false, dir, dir, eCefLifetime.ProcessPath, @"locales\en-US.pak")
                                                              .Select(i => Path.GetFileName(i)).ToList();
        }

        public static void AssertAllDependenciesPresent()
        {
            var loadErrors = PerformReferenceAnalysis();
            if (loadErrors.Any())
            {
                DesktopApp.Utils.eMessageBoxes.ShowMissingDependeciesFail(loadErrors);
                // Exit ends the process, so the file check never runs once references have failed.
                Environment.Exit(-1);
                return;
            }

            var missFiles = CheckDependencieByFileExisting();

            if (missFiles.Any())
            {
                DesktopApp.Utils.eMessageBoxes.ShowMissingDependeciesFail(missFiles);
                Environment.Exit(-1);
                return;
            }
        }

        public static List<string> PerformReferenceAnalysis()
        {
            var loadedAssemblies = new HashSet<string>();
            var notLoadedAssemblies = new HashSet<string>();

            // The walk starts at the executing assembly, and both sets are shared through the
            // whole recursion.
            PerformReferenceAnalysis(Assembly.GetExecutingAssembly(), loadedAssemblies, notLoadedAssemblies);

            return notLoadedAssemblies.ToList();
        }

        private static void PerformReferenceAnalysis(Assembly assembly, HashSet<string> loadedAssemblies, HashSet<string> notLoadedAssemblies)
        {
            var referencedAssemblies = assembly.GetReferencedAssemblies();

            foreach (var referencedAssemblyName in referencedAssemblies)
            {
                // Windows Runtime references cannot be loaded this way, so they are skipped.
                if (referencedAssemblyName.ContentType == AssemblyContentType.WindowsRuntime)
                    continue;

                // Assemblies are keyed by simple name, so each one is walked once and reference
                // cycles terminate.
                if (!loadedAssemblies.Contains(referencedAssemblyName.Name))
                {
                    Assembly ld = null;
                    try
                    {
                        // The full name including version is tried first; if that fails the bare
                        // name is tried, and only a second failure records "Name.dll" as missing.
                        ld = Assembly.ReflectionOnlyLoad(referencedAssemblyName.FullName);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            ld = Assembly.ReflectionOnlyLoad(referencedAssemblyName.Name);
                        }
                        catch (Exception)
                        {
                            notLoadedAssemblies.Add(referencedAssemblyName.Name + ".dll");
                        }
                    }

                    // A failed name is never marked loaded, so it is retried from other referrers,
                    // but the missing set absorbs the duplicates.
                    if (ld != null)
                    {
                        loadedAssemblies.Add(referencedAssemblyName.Name);
                        PerformReferenceAnalysis(ld, loadedAssemblies, notLoadedAssemblies);
                    }
                }
            }
        }
    }
}
