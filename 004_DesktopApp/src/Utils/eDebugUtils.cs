/*
 * Debug hooks marked Conditional("DEBUG"): calls to them, including evaluation of their arguments,
 * are dropped from builds without that symbol. Their bodies are empty, so they have no effect in
 * either build.
 */
using System;
using System.Diagnostics;

namespace DesktopApp.Utils
{
    internal static class eDebugUtils
    {
        [Conditional("DEBUG")]
        internal static void DBG_Fail(string _message = "DBG_Fail")
        {
        }

        [Conditional("DEBUG")]
        internal static void DBG_Fail(Exception _ex)
        {
        }

        [Conditional("DEBUG")]
        internal static void DBG_Print(string _message)
        {
        }

        [Conditional("DEBUG")]
        internal static void DBG_Print(string _message, params object[] _args)
        {
        }

        [Conditional("DEBUG")]
        internal static void DBG_Assert(bool _value)
        {
        }

        [Conditional("DEBUG")]
        internal static void DBG_WriteLine(string _message)
        {
        }
    }
}
