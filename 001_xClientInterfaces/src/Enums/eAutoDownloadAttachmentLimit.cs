/*
 * Lists the attachment auto-download limits; the values run from 1 to 5, so zero matches no
 * member.
 */
using System;

namespace xClientInterfaces.Enums
{
    [Serializable]
    public enum eAutoDownloadAttachmentLimit
    {
        ALWAYS_DOWNLOAD = 1,
        _100MB,
        _20MB,
        _5MB,
        MANUAL_DOWNLOAD
    }
}
