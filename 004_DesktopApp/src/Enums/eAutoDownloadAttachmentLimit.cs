/*
 * Auto-download choices for attachments: always, by size limit, or manual.
 */
using System;

namespace DesktopApp.Enums
{
	[Serializable]
	public enum eAutoDownloadAttachmentLimit
	{
		ALWAYS_DOWNLOAD,
		_100MB,
		_20MB,
		_5MB,
		MANUAL_DOWNLOAD,
	}
}
