/*
 * Converts enumeration values from xClientWithEmail, xRD and xBase into their xClientInterfaces
 * counterparts through static overloads of fwf on Module1, which the compiler picks by the
 * argument's enum type. Two overloads, for eAttachmentType and eDropAuthorizationTimeout, also
 * convert in the opposite direction. Three styles appear: switches that accept only the listed
 * numbers and throw ArgumentException for anything else, short if-chains that do the same for two
 * or three values, and bare casts that pass any number through unchanged. No method reads or
 * writes shared state, so the calls need no particular order.
 */
using xBase;
using xClientInterfaces;
using xClientWithEmail;
using xRD;

internal partial class Module1
{
    /// <summary>
    /// Maps each of the six listed numbers, 0 through 5, to the same number in
    /// eRDAAddExecutorResult, so the two enums must keep matching numbering. Any other underlying
    /// value, for example a 6 produced by a cast, reaches the default branch and throws instead of
    /// yielding an undefined target value.
    /// </summary>
    internal static xClientInterfaces.eRDAAddExecutorResult fwf(xClientWithEmail.iRDAExecutorAdd.eResult from)
    {
        switch (from) {
            case (xClientWithEmail.iRDAExecutorAdd.eResult)0:
                return (xClientInterfaces.eRDAAddExecutorResult)0;
            case (xClientWithEmail.iRDAExecutorAdd.eResult)1:
                return (xClientInterfaces.eRDAAddExecutorResult)1;
            case (xClientWithEmail.iRDAExecutorAdd.eResult)2:
                return (xClientInterfaces.eRDAAddExecutorResult)2;
            case (xClientWithEmail.iRDAExecutorAdd.eResult)3:
                return (xClientInterfaces.eRDAAddExecutorResult)3;
            case (xClientWithEmail.iRDAExecutorAdd.eResult)4:
                return (xClientInterfaces.eRDAAddExecutorResult)4;
            case (xClientWithEmail.iRDAExecutorAdd.eResult)5:
                return (xClientInterfaces.eRDAAddExecutorResult)5;
            default:
                // The message names the target type first here but prints it last, after the
                // source type; both come from Type.FullName, so a nested source type such as
                // iRDAExecutorAdd.eResult appears with a '+' between the outer and inner names.
                string str = typeof(xClientInterfaces.eRDAAddExecutorResult).FullName;
                // Casting to int before boxing makes the message show the number, such as 6,
                // rather than the enum's formatted text, which for an unlisted value would also be
                // just the number but could be a flag combination for some enums.
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xClientWithEmail.iRDAExecutorAdd.eResult).FullName;
                // Every switch in this class ends with the same throw, so a caller sees
                // ArgumentException for any unmapped input, never a silently wrong value.
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Accepts exactly the twenty numbers 0 through 19 and returns the same number as
    /// eRDAuthorizationState. A value of 20 or a negative number throws; adding a state on the
    /// source side means adding a case here as well, or the new state will throw at run time.
    /// </summary>
    internal static xClientInterfaces.eRDAuthorizationState fwf(xClientWithEmail.iRDAExecutor_Authorization.eState from)
    {
        switch (from) {
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)0:
                return (xClientInterfaces.eRDAuthorizationState)0;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)1:
                return (xClientInterfaces.eRDAuthorizationState)1;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)2:
                return (xClientInterfaces.eRDAuthorizationState)2;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)3:
                return (xClientInterfaces.eRDAuthorizationState)3;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)4:
                return (xClientInterfaces.eRDAuthorizationState)4;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)5:
                return (xClientInterfaces.eRDAuthorizationState)5;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)6:
                return (xClientInterfaces.eRDAuthorizationState)6;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)7:
                return (xClientInterfaces.eRDAuthorizationState)7;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)8:
                return (xClientInterfaces.eRDAuthorizationState)8;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)9:
                return (xClientInterfaces.eRDAuthorizationState)9;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)10:
                return (xClientInterfaces.eRDAuthorizationState)10;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)11:
                return (xClientInterfaces.eRDAuthorizationState)11;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)12:
                return (xClientInterfaces.eRDAuthorizationState)12;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)13:
                return (xClientInterfaces.eRDAuthorizationState)13;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)14:
                return (xClientInterfaces.eRDAuthorizationState)14;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)15:
                return (xClientInterfaces.eRDAuthorizationState)15;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)16:
                return (xClientInterfaces.eRDAuthorizationState)16;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)17:
                return (xClientInterfaces.eRDAuthorizationState)17;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)18:
                return (xClientInterfaces.eRDAuthorizationState)18;
            case (xClientWithEmail.iRDAExecutor_Authorization.eState)19:
                return (xClientInterfaces.eRDAuthorizationState)19;
            default:
                // Same message layout as the other switches: source type, then the numeric value,
                // then the target type.
                string str = typeof(xClientInterfaces.eRDAuthorizationState).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xClientWithEmail.iRDAExecutor_Authorization.eState).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Accepts 0 through 9 and returns the same number as eRDChangingPasswordState; everything else
    /// throws ArgumentException.
    /// </summary>
    internal static xClientInterfaces.eRDChangingPasswordState fwf(xClientWithEmail.iRDAExecutor_PasswordChange.eState from)
    {
        switch (from) {
            case (xClientWithEmail.iRDAExecutor_PasswordChange.eState)0:
                return (xClientInterfaces.eRDChangingPasswordState)0;
            case (xClientWithEmail.iRDAExecutor_PasswordChange.eState)1:
                return (xClientInterfaces.eRDChangingPasswordState)1;
            case (xClientWithEmail.iRDAExecutor_PasswordChange.eState)2:
                return (xClientInterfaces.eRDChangingPasswordState)2;
            case (xClientWithEmail.iRDAExecutor_PasswordChange.eState)3:
                return (xClientInterfaces.eRDChangingPasswordState)3;
            case (xClientWithEmail.iRDAExecutor_PasswordChange.eState)4:
                return (xClientInterfaces.eRDChangingPasswordState)4;
            case (xClientWithEmail.iRDAExecutor_PasswordChange.eState)5:
                return (xClientInterfaces.eRDChangingPasswordState)5;
            case (xClientWithEmail.iRDAExecutor_PasswordChange.eState)6:
                return (xClientInterfaces.eRDChangingPasswordState)6;
            case (xClientWithEmail.iRDAExecutor_PasswordChange.eState)7:
                return (xClientInterfaces.eRDChangingPasswordState)7;
            case (xClientWithEmail.iRDAExecutor_PasswordChange.eState)8:
                return (xClientInterfaces.eRDChangingPasswordState)8;
            case (xClientWithEmail.iRDAExecutor_PasswordChange.eState)9:
                return (xClientInterfaces.eRDChangingPasswordState)9;
            default:
                // An unmapped value such as 10 produces a message naming the nested source type
                // via FullName with its '+' separator.
                string str = typeof(xClientInterfaces.eRDChangingPasswordState).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xClientWithEmail.iRDAExecutor_PasswordChange.eState).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Accepts the ten numbers 0 through 9 from the account state and returns the same number as
    /// eRDState; other values throw.
    /// </summary>
    internal static xClientInterfaces.eRDState fwf(xClientWithEmail.iRDAccount.eState from)
    {
        switch (from) {
            case (xClientWithEmail.iRDAccount.eState)0:
                return (xClientInterfaces.eRDState)0;
            case (xClientWithEmail.iRDAccount.eState)1:
                return (xClientInterfaces.eRDState)1;
            case (xClientWithEmail.iRDAccount.eState)2:
                return (xClientInterfaces.eRDState)2;
            case (xClientWithEmail.iRDAccount.eState)3:
                return (xClientInterfaces.eRDState)3;
            case (xClientWithEmail.iRDAccount.eState)4:
                return (xClientInterfaces.eRDState)4;
            case (xClientWithEmail.iRDAccount.eState)5:
                return (xClientInterfaces.eRDState)5;
            case (xClientWithEmail.iRDAccount.eState)6:
                return (xClientInterfaces.eRDState)6;
            case (xClientWithEmail.iRDAccount.eState)7:
                return (xClientInterfaces.eRDState)7;
            case (xClientWithEmail.iRDAccount.eState)8:
                return (xClientInterfaces.eRDState)8;
            case (xClientWithEmail.iRDAccount.eState)9:
                return (xClientInterfaces.eRDState)9;
            default:
                string str = typeof(xClientInterfaces.eRDState).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xClientWithEmail.iRDAccount.eState).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Written as an if-chain rather than a switch, but with the same rule: 0 maps to 0, 1 maps to
    /// 1, and every other number throws.
    /// </summary>
    internal static xClientInterfaces.eCryptocontentStorageType fwf(xClientWithEmail.iCryptocontent.eStorageType from)
    {
        // Zero skips this whole block and falls through to the final return, so the nonzero branch
        // only has to recognise 1.
        if (from != (xClientWithEmail.iCryptocontent.eStorageType)0) {
            if (from == (xClientWithEmail.iCryptocontent.eStorageType)1) {
                return (xClientInterfaces.eCryptocontentStorageType)1;
            }
            // Reached for any value other than 0 and 1, for example 2 or -1.
            string str = typeof(xClientInterfaces.eCryptocontentStorageType).FullName;
            System.ValueType paramValue = (System.ValueType)(int)from;
            string str2 = typeof(xClientWithEmail.iCryptocontent.eStorageType).FullName;
            throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
        // Only reached when the input is exactly 0.
        return (xClientInterfaces.eCryptocontentStorageType)0;
    }

    /// <summary>
    /// Maps the nine download states 0 through 8 one-to-one into eAttachmentState; 9 or anything
    /// negative throws.
    /// </summary>
    internal static xClientInterfaces.eAttachmentState fwf(xClientWithEmail.iAttachmentDownload.eState from)
    {
        switch (from) {
            case (xClientWithEmail.iAttachmentDownload.eState)0:
                return (xClientInterfaces.eAttachmentState)0;
            case (xClientWithEmail.iAttachmentDownload.eState)1:
                return (xClientInterfaces.eAttachmentState)1;
            case (xClientWithEmail.iAttachmentDownload.eState)2:
                return (xClientInterfaces.eAttachmentState)2;
            case (xClientWithEmail.iAttachmentDownload.eState)3:
                return (xClientInterfaces.eAttachmentState)3;
            case (xClientWithEmail.iAttachmentDownload.eState)4:
                return (xClientInterfaces.eAttachmentState)4;
            case (xClientWithEmail.iAttachmentDownload.eState)5:
                return (xClientInterfaces.eAttachmentState)5;
            case (xClientWithEmail.iAttachmentDownload.eState)6:
                return (xClientInterfaces.eAttachmentState)6;
            case (xClientWithEmail.iAttachmentDownload.eState)7:
                return (xClientInterfaces.eAttachmentState)7;
            case (xClientWithEmail.iAttachmentDownload.eState)8:
                return (xClientInterfaces.eAttachmentState)8;
            default:
                // The message uses the nested source type's FullName, so its outer interface name
                // is part of the text.
                string str = typeof(xClientInterfaces.eAttachmentState).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xClientWithEmail.iAttachmentDownload.eState).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Maps loader states 0 through 13 to the same numbers in eCLoadExecutorState; 14 and above, or
    /// negatives, throw.
    /// </summary>
    internal static xClientInterfaces.eCLoadExecutorState fwf(xClientWithEmail.iCryptomailExecutor_Loader.eState from)
    {
        switch (from) {
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)0:
                return (xClientInterfaces.eCLoadExecutorState)0;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)1:
                return (xClientInterfaces.eCLoadExecutorState)1;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)2:
                return (xClientInterfaces.eCLoadExecutorState)2;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)3:
                return (xClientInterfaces.eCLoadExecutorState)3;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)4:
                return (xClientInterfaces.eCLoadExecutorState)4;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)5:
                return (xClientInterfaces.eCLoadExecutorState)5;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)6:
                return (xClientInterfaces.eCLoadExecutorState)6;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)7:
                return (xClientInterfaces.eCLoadExecutorState)7;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)8:
                return (xClientInterfaces.eCLoadExecutorState)8;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)9:
                return (xClientInterfaces.eCLoadExecutorState)9;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)10:
                return (xClientInterfaces.eCLoadExecutorState)10;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)11:
                return (xClientInterfaces.eCLoadExecutorState)11;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)12:
                return (xClientInterfaces.eCLoadExecutorState)12;
            case (xClientWithEmail.iCryptomailExecutor_Loader.eState)13:
                return (xClientInterfaces.eCLoadExecutorState)13;
            default:
                // Same error path as the other switches; the int cast keeps the message numeric.
                string str = typeof(xClientInterfaces.eCLoadExecutorState).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xClientWithEmail.iCryptomailExecutor_Loader.eState).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Accepts only -2, -1 and 0 and returns the same number as eRDExecutorStartResult. For example
    /// -2 returns -2 at the first test, -1 returns -1 at the second, 0 passes the final check and
    /// returns 0, while 1 or -3 throws ArgumentException.
    /// </summary>
    internal static xClientInterfaces.eRDExecutorStartResult fwf(xClientWithEmail.eRDAccoundExecutorAuthCallStartResult from)
    {
        // The unchecked conversion keeps a negative constant from being a compile-time error if
        // the enum's underlying type were unsigned; for a signed underlying type it changes
        // nothing.
        if (from == (xClientWithEmail.eRDAccoundExecutorAuthCallStartResult)unchecked(-2)) {
            return unchecked((xClientInterfaces.eRDExecutorStartResult)unchecked(-2));
        }
        else {
            if (from == (xClientWithEmail.eRDAccoundExecutorAuthCallStartResult)unchecked(-1)) {
                return unchecked((xClientInterfaces.eRDExecutorStartResult)unchecked(-1));
            }
            else {
                // Compares the underlying number with 0; only values that are neither -2 nor -1
                // get this far.
                if ((int)from != 0) {
                    string str = typeof(xClientInterfaces.eRDExecutorStartResult).FullName;
                    System.ValueType paramValue = (System.ValueType)(int)from;
                    string str2 = typeof(xClientWithEmail.eRDAccoundExecutorAuthCallStartResult).FullName;
                    throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
                }
                // Reached only when the input's number is exactly 0.
                return (xClientInterfaces.eRDExecutorStartResult)0;
            }
        }
    }

    /// <summary>
    /// Same three-value rule as the authorization start result: -2, -1 and 0 pass through with the
    /// same numbers into eRDExecutorStartResult and anything else throws, so both start-result
    /// enums share one target type.
    /// </summary>
    internal static xClientInterfaces.eRDExecutorStartResult fwf(xClientWithEmail.eRDAccoundExecutorChangePasswordCallStartResult from)
    {
        if (from == (xClientWithEmail.eRDAccoundExecutorChangePasswordCallStartResult)unchecked(-2)) {
            return unchecked((xClientInterfaces.eRDExecutorStartResult)unchecked(-2));
        }
        else {
            if (from == (xClientWithEmail.eRDAccoundExecutorChangePasswordCallStartResult)unchecked(-1)) {
                return unchecked((xClientInterfaces.eRDExecutorStartResult)unchecked(-1));
            }
            else {
                // Any number other than 0 that survived the two negative tests, for example 1,
                // fails here.
                if ((int)from != 0) {
                    string str = typeof(xClientInterfaces.eRDExecutorStartResult).FullName;
                    System.ValueType paramValue = (System.ValueType)(int)from;
                    string str2 = typeof(xClientWithEmail.eRDAccoundExecutorChangePasswordCallStartResult).FullName;
                    throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
                }
                return (xClientInterfaces.eRDExecutorStartResult)0;
            }
        }
    }

    /// <summary>
    /// Two-value if-chain: 0 falls through to return 0, 1 returns 1, and every other number throws.
    /// </summary>
    internal static xClientInterfaces.eConnectionType fwf(xClientWithEmail.iEAHandler_ConnectionState.eConnectionType from)
    {
        if (from != (xClientWithEmail.iEAHandler_ConnectionState.eConnectionType)0) {
            if (from == (xClientWithEmail.iEAHandler_ConnectionState.eConnectionType)1) {
                return (xClientInterfaces.eConnectionType)1;
            }
            // Reached for any connection type other than 0 or 1.
            string str = typeof(xClientInterfaces.eConnectionType).FullName;
            System.ValueType paramValue = (System.ValueType)(int)from;
            string str2 = typeof(xClientWithEmail.iEAHandler_ConnectionState.eConnectionType).FullName;
            throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
        return (xClientInterfaces.eConnectionType)0;
    }

    /// <summary>
    /// Unlike the other converters this one shifts the number: source 0 returns target 1 and source
    /// 1 returns target 2, so nothing in this method ever yields target 0. Any other source number
    /// throws.
    /// </summary>
    internal static xClientInterfaces.eCLoadExecutorFailReason fwf(xClientWithEmail.iCryptomailExecutor_Loader.eFailReason from)
    {
        if (from != (xClientWithEmail.iCryptomailExecutor_Loader.eFailReason)0) {
            // Source 1 becomes target 2, one higher than its own number; matching numbers would
            // give the wrong fail reason here.
            if (from == unchecked((xClientWithEmail.iCryptomailExecutor_Loader.eFailReason)1)) {
                return unchecked((xClientInterfaces.eCLoadExecutorFailReason)2);
            }
            string str = typeof(xClientInterfaces.eCLoadExecutorFailReason).FullName;
            System.ValueType paramValue = (System.ValueType)(int)from;
            string str2 = typeof(xClientWithEmail.iCryptomailExecutor_Loader.eFailReason).FullName;
            throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
        // Source 0 ends up here and becomes target 1, again one higher than its own number.
        return (xClientInterfaces.eCLoadExecutorFailReason)1;
    }

    /// <summary>
    /// A bare cast keeps the underlying number and does no checking: every input, including a
    /// number with no named member, returns the target enum with that same number. This relies on
    /// the two enums numbering their members alike.
    /// </summary>
    internal static xClientInterfaces.eClientCreateResult fwf(xClientWithEmail.eClientCreateResult from)
    {
        return (xClientInterfaces.eClientCreateResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number, so source and target must stay numbered alike.
    /// </summary>
    internal static xClientInterfaces.eClientCryptomailLoadStartResult fwf(xClientWithEmail.eClientCryptomailLoadStartResult from)
    {
        return (xClientInterfaces.eClientCryptomailLoadStartResult)from;
    }

    /// <summary>
    /// Same unchecked pass-through of the underlying number as the other bare casts; an unlisted
    /// number is returned, not rejected.
    /// </summary>
    internal static xClientInterfaces.eCryptoAttachmentLoadStartResult fwf(xClientWithEmail.eCryptoAttachmentLoadStartResult from)
    {
        return (xClientInterfaces.eCryptoAttachmentLoadStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number; no value is rejected.
    /// </summary>
    internal static xClientInterfaces.eClientCryptomailLoadSetReadStartResult fwf(xClientWithEmail.eClientCryptomailLoadSetReadStartResult from)
    {
        return (xClientInterfaces.eClientCryptomailLoadSetReadStartResult)from;
    }

    /// <summary>
    /// Bare cast; the result carries the source number whether or not the target defines it.
    /// </summary>
    internal static xClientInterfaces.eClientCryptomailResourceRecallStartResult fwf(xClientWithEmail.eClientCryptomailResourceRecallStartResult from)
    {
        return (xClientInterfaces.eClientCryptomailResourceRecallStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eClientCryptomailLoadDeliveryInfosStartResult fwf(xClientWithEmail.eClientCryptomailLoadDeliveryInfosStartResult from)
    {
        return (xClientInterfaces.eClientCryptomailLoadDeliveryInfosStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number; any member added to one side needs the same number on the
    /// other to convert meaningfully.
    /// </summary>
    internal static xClientInterfaces.eEALoginStartResult fwf(xClientWithEmail.eEALoginStartResult from)
    {
        return (xClientInterfaces.eEALoginStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the underlying bits; if both enums are flag sets, combined bits pass
    /// through unchanged.
    /// </summary>
    internal static xClientInterfaces.eEAExecutorSettingsChange fwf(xClientWithEmail.eEAExecutorSettingsChange from)
    {
        return (xClientInterfaces.eEAExecutorSettingsChange)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eEAExecutorSettingsChangeStartResult fwf(xClientWithEmail.eEAExecutorSettingsChangeStartResult from)
    {
        return (xClientInterfaces.eEAExecutorSettingsChangeStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number; no exception can come from this method.
    /// </summary>
    internal static xClientInterfaces.eEAExecutorAddSetupStartResult fwf(xClientWithEmail.eEAExecutorAddSetupStartResult from)
    {
        return (xClientInterfaces.eEAExecutorAddSetupStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eEAChangeSettingsStartResult fwf(xClientWithEmail.eEAChangeSettingsStartResult from)
    {
        return (xClientInterfaces.eEAChangeSettingsStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number; unmapped values pass through.
    /// </summary>
    internal static xClientInterfaces.eEAAddStartResult fwf(xClientWithEmail.eEAAddStartResult from)
    {
        return (xClientInterfaces.eEAAddStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eEARemoveStartResult fwf(xClientWithEmail.eEARemoveStartResult from)
    {
        return (xClientInterfaces.eEARemoveStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number; the account add start result is not range-checked, unlike
    /// the executor start results above.
    /// </summary>
    internal static xClientInterfaces.eRDAccountAddStartResult fwf(xClientWithEmail.eRDAccountAddStartResult from)
    {
        return (xClientInterfaces.eRDAccountAddStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eRDAccountRemoveStartResult fwf(xClientWithEmail.eRDAccountRemoveStartResult from)
    {
        return (xClientInterfaces.eRDAccountRemoveStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eRDAccountAuthorizeStartResult fwf(xClientWithEmail.eRDAccountAuthorizeStartResult from)
    {
        return (xClientInterfaces.eRDAccountAuthorizeStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eRDAccountLogoutStartResult fwf(xClientWithEmail.eRDAccountLogoutStartResult from)
    {
        return (xClientInterfaces.eRDAccountLogoutStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eRDAccountChangePasswordStartResult fwf(xClientWithEmail.eRDAccountChangePasswordStartResult from)
    {
        return (xClientInterfaces.eRDAccountChangePasswordStartResult)from;
    }

    /// <summary>
    /// Maps attachment types 0, 1 and 2 into xClientInterfaces; with its reverse overload below, a
    /// valid value converts there and back to the same number.
    /// </summary>
    internal static xClientInterfaces.eAttachmentType fwf(xClientWithEmail.eAttachmentType from)
    {
        switch (from) {
            case (xClientWithEmail.eAttachmentType)0:
                return (xClientInterfaces.eAttachmentType)0;
            case (xClientWithEmail.eAttachmentType)1:
                return (xClientInterfaces.eAttachmentType)1;
            case (xClientWithEmail.eAttachmentType)2:
                return (xClientInterfaces.eAttachmentType)2;
            default:
                // A value such as 3 lands here and throws, naming xClientWithEmail.eAttachmentType
                // as the source.
                string str = typeof(xClientInterfaces.eAttachmentType).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xClientWithEmail.eAttachmentType).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Reverse of the previous overload, chosen by the compiler when the argument is
    /// xClientInterfaces.eAttachmentType; accepts 0, 1 and 2 and throws for anything else.
    /// </summary>
    internal static xClientWithEmail.eAttachmentType fwf(xClientInterfaces.eAttachmentType from)
    {
        switch (from) {
            case (xClientInterfaces.eAttachmentType)0:
                return (xClientWithEmail.eAttachmentType)0;
            case (xClientInterfaces.eAttachmentType)1:
                return (xClientWithEmail.eAttachmentType)1;
            case (xClientInterfaces.eAttachmentType)2:
                return (xClientWithEmail.eAttachmentType)2;
            default:
                // In this direction the roles swap: the source named in the message is the
                // xClientInterfaces type.
                string str = typeof(xClientWithEmail.eAttachmentType).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xClientInterfaces.eAttachmentType).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Maps timeout values 0 through 5 into xClientInterfaces; other numbers throw. Paired with the
    /// reverse overload below.
    /// </summary>
    internal static xClientInterfaces.eDropAuthorizationTimeout fwf(xClientWithEmail.eDropAuthorizationTimeout from)
    {
        switch (from) {
            case (xClientWithEmail.eDropAuthorizationTimeout)0:
                return (xClientInterfaces.eDropAuthorizationTimeout)0;
            case (xClientWithEmail.eDropAuthorizationTimeout)1:
                return (xClientInterfaces.eDropAuthorizationTimeout)1;
            case (xClientWithEmail.eDropAuthorizationTimeout)2:
                return (xClientInterfaces.eDropAuthorizationTimeout)2;
            case (xClientWithEmail.eDropAuthorizationTimeout)3:
                return (xClientInterfaces.eDropAuthorizationTimeout)3;
            case (xClientWithEmail.eDropAuthorizationTimeout)4:
                return (xClientInterfaces.eDropAuthorizationTimeout)4;
            case (xClientWithEmail.eDropAuthorizationTimeout)5:
                return (xClientInterfaces.eDropAuthorizationTimeout)5;
            default:
                string str = typeof(xClientInterfaces.eDropAuthorizationTimeout).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xClientWithEmail.eDropAuthorizationTimeout).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Reverse of the previous overload, selected by a parameter of type
    /// xClientInterfaces.eDropAuthorizationTimeout; accepts 0 through 5 and throws otherwise, so
    /// both directions reject the same out-of-range numbers.
    /// </summary>
    internal static xClientWithEmail.eDropAuthorizationTimeout fwf(xClientInterfaces.eDropAuthorizationTimeout from)
    {
        switch (from) {
            case (xClientInterfaces.eDropAuthorizationTimeout)0:
                return (xClientWithEmail.eDropAuthorizationTimeout)0;
            case (xClientInterfaces.eDropAuthorizationTimeout)1:
                return (xClientWithEmail.eDropAuthorizationTimeout)1;
            case (xClientInterfaces.eDropAuthorizationTimeout)2:
                return (xClientWithEmail.eDropAuthorizationTimeout)2;
            case (xClientInterfaces.eDropAuthorizationTimeout)3:
                return (xClientWithEmail.eDropAuthorizationTimeout)3;
            case (xClientInterfaces.eDropAuthorizationTimeout)4:
                return (xClientWithEmail.eDropAuthorizationTimeout)4;
            case (xClientInterfaces.eDropAuthorizationTimeout)5:
                return (xClientWithEmail.eDropAuthorizationTimeout)5;
            default:
                // The message here names xClientInterfaces.eDropAuthorizationTimeout as the source
                // and the xClientWithEmail type as the target.
                string str = typeof(xClientWithEmail.eDropAuthorizationTimeout).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xClientInterfaces.eDropAuthorizationTimeout).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Accepts fail reasons 0 through 5 and returns the same number; others throw.
    /// </summary>
    internal static xClientInterfaces.eEmailConnectionFailReason fwf(xClientWithEmail.eEmailConnectionFailReason from)
    {
        switch (from) {
            case (xClientWithEmail.eEmailConnectionFailReason)0:
                return (xClientInterfaces.eEmailConnectionFailReason)0;
            case (xClientWithEmail.eEmailConnectionFailReason)1:
                return (xClientInterfaces.eEmailConnectionFailReason)1;
            case (xClientWithEmail.eEmailConnectionFailReason)2:
                return (xClientInterfaces.eEmailConnectionFailReason)2;
            case (xClientWithEmail.eEmailConnectionFailReason)3:
                return (xClientInterfaces.eEmailConnectionFailReason)3;
            case (xClientWithEmail.eEmailConnectionFailReason)4:
                return (xClientInterfaces.eEmailConnectionFailReason)4;
            case (xClientWithEmail.eEmailConnectionFailReason)5:
                return (xClientInterfaces.eEmailConnectionFailReason)5;
            default:
                string str = typeof(xClientInterfaces.eEmailConnectionFailReason).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xClientWithEmail.eEmailConnectionFailReason).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Accepts connection states 0 through 6 and returns the same number; 7 or any negative throws.
    /// </summary>
    internal static xClientInterfaces.eEmailConnectionState fwf(xClientWithEmail.eEmailConnectionState from)
    {
        switch (from) {
            case (xClientWithEmail.eEmailConnectionState)0:
                return (xClientInterfaces.eEmailConnectionState)0;
            case (xClientWithEmail.eEmailConnectionState)1:
                return (xClientInterfaces.eEmailConnectionState)1;
            case (xClientWithEmail.eEmailConnectionState)2:
                return (xClientInterfaces.eEmailConnectionState)2;
            case (xClientWithEmail.eEmailConnectionState)3:
                return (xClientInterfaces.eEmailConnectionState)3;
            case (xClientWithEmail.eEmailConnectionState)4:
                return (xClientInterfaces.eEmailConnectionState)4;
            case (xClientWithEmail.eEmailConnectionState)5:
                return (xClientInterfaces.eEmailConnectionState)5;
            case (xClientWithEmail.eEmailConnectionState)6:
                return (xClientInterfaces.eEmailConnectionState)6;
            default:
                // Same error path as the other switches, with the numeric value in the message.
                string str = typeof(xClientInterfaces.eEmailConnectionState).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xClientWithEmail.eEmailConnectionState).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eClientCryptomailSendStartResult fwf(xClientWithEmail.eClientCryptomailSendStartResult from)
    {
        return (xClientInterfaces.eClientCryptomailSendStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eCryptomailSendStartResult fwf(xClientWithEmail.eCryptomailSendStartResult from)
    {
        return (xClientInterfaces.eCryptomailSendStartResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number; sender setup results are not range-checked.
    /// </summary>
    internal static xClientInterfaces.eCryptomailExecutorSenderSetupResult fwf(xClientWithEmail.eCryptomailExecutorSenderSetupResult from)
    {
        return (xClientInterfaces.eCryptomailExecutorSenderSetupResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eCryptomailExecutorSenderAddressAddResult fwf(xClientWithEmail.eCryptomailExecutorSenderAddressAddResult from)
    {
        return (xClientInterfaces.eCryptomailExecutorSenderAddressAddResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eCryptomailExecutorSenderAddressDelResult fwf(xClientWithEmail.eCryptomailExecutorSenderAddressDelResult from)
    {
        return (xClientInterfaces.eCryptomailExecutorSenderAddressDelResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eCryptomailExecutorSenderAddressPhoneSetResult fwf(xClientWithEmail.eCryptomailExecutorSenderAddressPhoneSetResult from)
    {
        return (xClientInterfaces.eCryptomailExecutorSenderAddressPhoneSetResult)from;
    }

    /// <summary>
    /// Bare cast that keeps the number without checking it.
    /// </summary>
    internal static xClientInterfaces.eCryptomailExecutorSenderAttachmentAddResult fwf(xClientWithEmail.eCryptomailExecutorSenderAttachmentAddResult from)
    {
        return (xClientInterfaces.eCryptomailExecutorSenderAttachmentAddResult)from;
    }

    /// <summary>
    /// Takes a pointer rather than a value, so it needs an unsafe context. The caller must pass a
    /// non-null address that points to readable memory for the duration of the call.
    /// </summary>
    internal static unsafe xClientInterfaces.eRestrictions fwf(xBase.eRestrictions* _restrictions)
    {
        // Reads an int at that address and reinterprets it as eRestrictions in xClientInterfaces,
        // with no range or flag check, so every bit set in the source survives.
        return (xClientInterfaces.eRestrictions)(*(int*)_restrictions);
    }

    /// <summary>
    /// Maps the xRD service modes 0, 1 and 2 to the same numbers; any other number throws.
    /// </summary>
    internal static xClientInterfaces.eRDServiceMode fwf(xRD.eServiceMode from)
    {
        switch (from) {
            case (xRD.eServiceMode)0:
                return (xClientInterfaces.eRDServiceMode)0;
            case (xRD.eServiceMode)1:
                return (xClientInterfaces.eRDServiceMode)1;
            case (xRD.eServiceMode)2:
                return (xClientInterfaces.eRDServiceMode)2;
            default:
                // A value such as 3 reaches this default and the message names xRD.eServiceMode as
                // the source.
                string str = typeof(xClientInterfaces.eRDServiceMode).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xRD.eServiceMode).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }

    /// <summary>
    /// Maps read-only reasons 0 through 4 to the same numbers in eRDServiceReadOnlyReason; 5 or any
    /// negative throws.
    /// </summary>
    internal static xClientInterfaces.eRDServiceReadOnlyReason fwf(xRD.eServiceReadOnlyReason from)
    {
        switch (from) {
            case (xRD.eServiceReadOnlyReason)0:
                return (xClientInterfaces.eRDServiceReadOnlyReason)0;
            case (xRD.eServiceReadOnlyReason)1:
                return (xClientInterfaces.eRDServiceReadOnlyReason)1;
            case (xRD.eServiceReadOnlyReason)2:
                return (xClientInterfaces.eRDServiceReadOnlyReason)2;
            case (xRD.eServiceReadOnlyReason)3:
                return (xClientInterfaces.eRDServiceReadOnlyReason)3;
            case (xRD.eServiceReadOnlyReason)4:
                return (xClientInterfaces.eRDServiceReadOnlyReason)4;
            default:
                // Same error path as the other switches, naming xRD.eServiceReadOnlyReason as the
                // source.
                string str = typeof(xClientInterfaces.eRDServiceReadOnlyReason).FullName;
                System.ValueType paramValue = (System.ValueType)(int)from;
                string str2 = typeof(xRD.eServiceReadOnlyReason).FullName;
                throw new System.ArgumentException($"For the 'From' ({str2}) value ({paramValue}) is not found the corresponding 'To' ({str}) value.");
        }
    }
}
