// Stand-in for the winbiowrapper library (Windows Biometric Framework), which is not served here: only the members DesktopApp calls.
// A fingerprint reader is a device and is not rebuilt: this stand-in reports that no reader is present.
namespace winbio
{
    public static class Types
    {
        public enum WINBIO_BIOMETRIC_TYPE : uint
        {
            WINBIO_TYPE_FINGERPRINT = 0x00000008,
        }

        public enum HRESULT : uint
        {
            S_OK = 0,
            E_FAIL = 0x80004005,
            WINBIO_E_NO_MATCH = 0x80098005,
        }

        /// <summary>
        /// The app names a reject detail from WINBIO_REJECT_POOR_QUALITY to WINBIO_REJECT_VOICE_TOO_LOUD by
        /// its text Err_{name}; the fingerprint's details, which have texts, stand between the two.
        /// </summary>
        public enum WINBIO_REJECT_DETAIL : uint
        {
            WINBIO_NO_REJECT_DETAIL = 0,
            WINBIO_REJECT_POOR_QUALITY,
            WINBIO_FP_TOO_HIGH,
            WINBIO_FP_TOO_LOW,
            WINBIO_FP_TOO_LEFT,
            WINBIO_FP_TOO_RIGHT,
            WINBIO_FP_TOO_FAST,
            WINBIO_FP_TOO_SLOW,
            WINBIO_FP_POOR_QUALITY,
            WINBIO_FP_TOO_SKEWED,
            WINBIO_FP_TOO_SHORT,
            WINBIO_FP_MERGE_FAILURE,
            WINBIO_REJECT_VOICE_TOO_LOUD,
        }
    }

    public class eVerifyResult
    {
        public eVerifyResult(bool successVerify, Types.WINBIO_REJECT_DETAIL reject)
        {
            SuccessVerify = successVerify;
            Reject = reject;
        }

        public bool SuccessVerify { get; }

        public Types.WINBIO_REJECT_DETAIL Reject { get; }
    }

    public static class BiometricUnits
    {
        /// <summary>
        /// The number of readers of the given type. No reader is rebuilt here, so it is always 0.
        /// </summary>
        public static int Count(Types.WINBIO_BIOMETRIC_TYPE type)
        {
            return 0;
        }

        /// <summary>
        /// Starts checking the user's finger on a reader of the given type; the result comes to
        /// onResult once the finger has been read. No reader is rebuilt here, so nothing starts and
        /// E_FAIL is returned.
        /// </summary>
        public static Types.HRESULT Verify(Types.WINBIO_BIOMETRIC_TYPE type, System.Action<eVerifyResult, Types.HRESULT> onResult)
        {
            return Types.HRESULT.E_FAIL;
        }
    }
}
