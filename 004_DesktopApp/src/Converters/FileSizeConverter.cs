/*
 * Turns a byte count into text, picking the unit from 1024-based thresholds.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DesktopApp.Converters
{
	public class FileSizeConverter : IValueConverter
	{
		public const long OneKb = 1024;
		public const long OneMb = OneKb * OneKb;
		public const long OneGb = OneMb * OneKb;
		public const long OneTb = OneGb * (long)OneKb;

		public object Convert(
			object value,
			Type targetType,
			object parameter,
			CultureInfo culture)
		{
			ulong size;
			// Null becomes 0 and gives "0 bytes"; negative or non-numeric values fail the parse
			// and yield null.
			if (ulong.TryParse((value ?? 0).ToString(), out size))
				return GetSizeText(size);

			return null;
		}

		public object ConvertBack(
			object value,
			Type targetType,
			object parameter,
			CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		internal static string GetSizeText(decimal size)
		{
			// Each branch divides by the largest unit the size reaches, e.g. 1536 gives "1.50 KB";
			// GB and TB show three decimals, and the current culture sets the separator.
			if (size < OneKb)
				return $"{size:0} bytes";

			if (size < OneMb)
				return string.Format("{0:.00} KB", (double) size/OneKb);

			if (size < OneGb)
				return string.Format("{0:.00} MB", (double) size/OneMb);
			
			if (size < OneTb)
				return string.Format("{0:.000} GB", (double) size/OneGb);

			return string.Format("{0:.000} TB", (double) size/OneTb);
		}
	}
}
