/*
 * Exposes a recommended app version, a method that tries to update it, and an event raised when it
 * changes.
 */
using System;

namespace DesktopApp
{
	public interface IAppVersionManager
	{
		Version VersionRecommended { get; }
		bool HasVersionRecommended { get; }
		bool TryUpdateVersionRecommended(Version _version);
		event Action<Version> OnVersionRecommendedChanged;
	}
}
