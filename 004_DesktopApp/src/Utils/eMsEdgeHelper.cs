/*
 * Holds two enums. WindowsVersions names Windows client and server versions in sequence from 0,
 * and Windows10Release gives each listed Windows 10 release its four-digit version number.
 */
namespace DesktopApp.Utils
{
	using System.Windows;
	using System.Windows.Interop;

	internal enum WindowsVersions
	{
		Win7,
		Server2008R2,
		Win8,
		Server2012,
		Win81,
		Server2012R2,
		Win10,
		Server2016,
	}

	internal enum Windows10Release
	{
		/// <summary>
		/// Casting a number not listed here gives an unnamed value; only 0 maps to Unknown.
		/// </summary>
		Unknown = 0,
		Threshold1 = 1507,
		Threshold2 = 1511,
		Anniversary = 1607,
		Creators = 1703,
		FallCreators = 1709,
		April2018 = 1803,
	}
}
