/*
 * Formats mailbox and group objects, and sequences of them, into display strings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DesktopApp.Enums;
using xClientInterfaces;

namespace DesktopApp.Extensions
{
    internal static class InterfacesExtcs
    {
        /// <summary>
        /// An instance call with no arguments binds to the object's own ToString, so these
        /// extensions run only when called as static methods.
        /// </summary>
        public static string ToString(this iEmailBox box)
        {
            // Name N with address A gives "N <A>", and an empty name gives just "A".
            string format = box.Name.Length == 0 ? "{0}{1}" : "{0} <{1}>";
            return string.Format(format, box.Name, box.Address);
        }

        public static string ToString(this iEmailGroup group)
        {
            string format = group.Name.Length == 0 ? "{0}{1}" : "{0} <{1}>";
            string sin = "";
            foreach (var address in group.Addresses)
            {
                // Addresses after the first get a "; " prefix, so a group reads "N <a1; a2>".
                string combine = sin.Length == 0 ? "{0}" : "; {0}";
                sin += string.Format(combine, address);
            }

            return string.Format(format, group.Name, sin);
        }
        
        public static string ToString(this IEnumerable<iEmailBox> groups)
        {
            string sin = "";
            foreach (var email in groups)
            {
                if (sin.Length > 0)
                {
                    sin += ", ";
                }
                // string.Format uses each item's own ToString, not the extensions above.
                string format = string.Format("{0}", email);
                sin += format;
            }

            return sin;
        }
        
        public static string ToString(this IEnumerable<iEmailGroup> groups)
        {
            string sin = "";
            foreach (var group in groups)
            {
                if (sin.Length > 0)
                {
                    sin += ", ";
                }
                string format = string.Format("{0}", @group);
                sin += format;
            }

            return sin;
        }

        public static string ToDistinctEmailsOnlyString(this IEnumerable<iEmailGroup> groups)
        {
            // Distinct compares mailbox objects with their own equality before Address is taken.
            return string.Join(", ", groups.SelectMany(i => i.Addresses).Distinct().Select(j => j.Address));
        }
    }
}
