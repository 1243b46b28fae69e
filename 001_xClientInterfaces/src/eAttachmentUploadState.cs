/*
 * Upload states numbered from zero; UNKNOWN is the type's default value.
 */
namespace xClientInterfaces
{
    public enum eAttachmentUploadState
    {
        UNKNOWN,
        STARTING,
        CACHING,
        UPLOADING,
        UPLOADED,
        FAIL,
        CANCELLING,
        CANCELLED
    }
} // namespace xClientInterfaces
