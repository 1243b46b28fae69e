/*
 * Translates values between enum types that mirror each other member for member, using nineteen
 * overloads of one static method, fwf, on the partial class Module1. The compiler picks the
 * overload from the static type of the argument, so a caller writes fwf(x) and gets back the
 * counterpart enum for x's type. Three overloads form inverse pairs: cryptomail address user type,
 * connection encryption and email service type. The other thirteen each return an
 * xClientInterfaces enum. Every overload matches by member name through a switch and throws
 * ArgumentException for any value it has no case for, so an unmapped value never passes through as
 * some other member.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Maps the user type of a cryptomail address to the xClientInterfaces enum by name, so Friend
    /// becomes Friend whatever integer either enum gives it. Passing a bare literal 0 to fwf does
    /// not compile: 0 converts implicitly to every enum type, so all nineteen overloads fit equally
    /// well and the call is ambiguous. Cast to the intended source enum first.
    /// </summary>
    internal static xClientInterfaces.eCryptomailAddressUserType fwf(xClientWithEmail.iCryptomailAddress.eUserType from) {
        // Case labels are compared by underlying value, and each label must hold a distinct value.
        // If two listed source members ever share one, this switch fails to compile with a
        // duplicate-case error. The same holds for every switch in this class.
        switch (from) {
            // Trusted maps only to Trusted. A member added to the source enum later gets no case
            // by itself, so it compiles but throws at run time until a case is written for it.
            case xClientWithEmail.iCryptomailAddress.eUserType.Trusted:
                return xClientInterfaces.eCryptomailAddressUserType.Trusted;
            case xClientWithEmail.iCryptomailAddress.eUserType.Friend:
                return xClientInterfaces.eCryptomailAddressUserType.Friend;
            case xClientWithEmail.iCryptomailAddress.eUserType.Other:
                return xClientInterfaces.eCryptomailAddressUserType.Other;
        }
        // Reached only when no case returned, for example for a value cast from an integer that no
        // member holds. The message gives the source type's FullName first, then the raw integer
        // in parentheses, then the target type's FullName. For a nested enum, FullName joins the
        // enclosing type and the enum with a plus sign rather than a dot. The exception carries
        // only this message, with no parameter name.
        throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientWithEmail.iCryptomailAddress.eUserType).FullName, (int)from, typeof(xClientInterfaces.eCryptomailAddressUserType).FullName));
    }
    /// <summary>
    /// Inverse of the overload above. For each of Trusted, Friend and Other, passing the result of
    /// one overload to the other returns the starting value. Any other value of
    /// xClientInterfaces.eCryptomailAddressUserType throws rather than falling back to Other.
    /// </summary>
    internal static xClientWithEmail.iCryptomailAddress.eUserType fwf(xClientInterfaces.eCryptomailAddressUserType from) {
        switch (from) {
            case xClientInterfaces.eCryptomailAddressUserType.Trusted:
                return xClientWithEmail.iCryptomailAddress.eUserType.Trusted;
            case xClientInterfaces.eCryptomailAddressUserType.Friend:
                return xClientWithEmail.iCryptomailAddress.eUserType.Friend;
            case xClientInterfaces.eCryptomailAddressUserType.Other:
                return xClientWithEmail.iCryptomailAddress.eUserType.Other;
        }
        // The type names here are swapped compared with the opposite overload's exception. Every
        // throw in this class puts the type of the failing value first, so the message alone shows
        // which direction of a pair failed.
        throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientInterfaces.eCryptomailAddressUserType).FullName, (int)from, typeof(xClientWithEmail.iCryptomailAddress.eUserType).FullName));
    }
    /// <summary>
    /// Converts the connection encryption setting from xClientInterfaces into xEmail's enum,
    /// matching by name across three members. Example:
    /// fwf(xClientInterfaces.eConnectionEncryption.EncryptIfPossible) returns
    /// xEmail.eEncryption.EncryptIfPossible. Only names are used, never numeric order, so
    /// renumbering or reordering either enum leaves the result unchanged.
    /// </summary>
    internal static xEmail.eEncryption fwf(xClientInterfaces.eConnectionEncryption from) {
        switch (from) {
            case xClientInterfaces.eConnectionEncryption.NoEncryption:
                return xEmail.eEncryption.NoEncryption;
            case xClientInterfaces.eConnectionEncryption.EncryptIfPossible:
                return xEmail.eEncryption.EncryptIfPossible;
            case xClientInterfaces.eConnectionEncryption.AlwaysEncrypt:
                return xEmail.eEncryption.AlwaysEncrypt;
        }
        // A value outside the three named members ends here. No default encryption level is
        // substituted, so a caller never silently gets NoEncryption or AlwaysEncrypt for an
        // unknown input.
        throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientInterfaces.eConnectionEncryption).FullName, (int)from, typeof(xEmail.eEncryption).FullName));
    }
    /// <summary>
    /// Reverse of the encryption mapping over the same three members. Together the two overloads
    /// return each of NoEncryption, EncryptIfPossible and AlwaysEncrypt unchanged after a round
    /// trip.
    /// </summary>
    internal static xClientInterfaces.eConnectionEncryption fwf(xEmail.eEncryption from) {
        switch (from) {
            case xEmail.eEncryption.NoEncryption:
                return xClientInterfaces.eConnectionEncryption.NoEncryption;
            case xEmail.eEncryption.EncryptIfPossible:
                return xClientInterfaces.eConnectionEncryption.EncryptIfPossible;
            case xEmail.eEncryption.AlwaysEncrypt:
                return xClientInterfaces.eConnectionEncryption.AlwaysEncrypt;
        }
        // An unlisted xEmail.eEncryption value throws here, naming xEmail.eEncryption first in the
        // message.
        throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xEmail.eEncryption).FullName, (int)from, typeof(xClientInterfaces.eConnectionEncryption).FullName));
    }
    /// <summary>
    /// Maps an attachment upload state to the xClientInterfaces enum, one case for each of eight
    /// members. The throw sits in a default branch, and every listed case returns. That gives the
    /// same behavior as the throw-after-switch form used by the overloads above.
    /// </summary>
    internal static xClientInterfaces.eAttachmentUploadState fwf(xClientWithEmail.iAttachmentUpload.eState from) {
        switch (from) {
            case xClientWithEmail.iAttachmentUpload.eState.Empty:
                return xClientInterfaces.eAttachmentUploadState.Empty;
            case xClientWithEmail.iAttachmentUpload.eState.Accumulating:
                return xClientInterfaces.eAttachmentUploadState.Accumulating;
            case xClientWithEmail.iAttachmentUpload.eState.ReadyUploading:
                return xClientInterfaces.eAttachmentUploadState.ReadyUploading;
            case xClientWithEmail.iAttachmentUpload.eState.Uploading:
                return xClientInterfaces.eAttachmentUploadState.Uploading;
            case xClientWithEmail.iAttachmentUpload.eState.Transfered:
                return xClientInterfaces.eAttachmentUploadState.Transfered;
            // Fail and Failed stay separate. Each maps only to the target member of the same name,
            // so a caller can still tell them apart after conversion.
            case xClientWithEmail.iAttachmentUpload.eState.Fail:
                return xClientInterfaces.eAttachmentUploadState.Fail;
            // Keeping this case separate from Fail matters: merging the two would return one
            // target member for both source values and break any caller that tests for Failed.
            case xClientWithEmail.iAttachmentUpload.eState.Failed:
                return xClientInterfaces.eAttachmentUploadState.Failed;
            case xClientWithEmail.iAttachmentUpload.eState.Closed:
                return xClientInterfaces.eAttachmentUploadState.Closed;
            // Any other value, including an integer cast to eState, throws instead of being
            // reported as Empty or Closed.
            default:
                throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientWithEmail.iAttachmentUpload.eState).FullName, (int)from, typeof(xClientInterfaces.eAttachmentUploadState).FullName));
        }
    }
    /// <summary>
    /// Maps the sender executor's state into eCSendExecutorState over ten members. Each
    /// GettingReady_ variant keeps its own target member instead of collapsing into plain
    /// GettingReady, so the suffix survives the conversion.
    /// </summary>
    internal static xClientInterfaces.eCSendExecutorState fwf(xClientWithEmail.iCryptomailExecutor_Sender.eState from) {
        switch (from) {
            case xClientWithEmail.iCryptomailExecutor_Sender.eState.Setting:
                return xClientInterfaces.eCSendExecutorState.Setting;
            case xClientWithEmail.iCryptomailExecutor_Sender.eState.GettingReady:
                return xClientInterfaces.eCSendExecutorState.GettingReady;
            // GettingReady_YouAreBlocked and GettingReady_YouAreNotRegistered are distinct cases.
            // Swapping their return values would compile cleanly but report the wrong condition.
            case xClientWithEmail.iCryptomailExecutor_Sender.eState.GettingReady_YouAreBlocked:
                return xClientInterfaces.eCSendExecutorState.GettingReady_YouAreBlocked;
            case xClientWithEmail.iCryptomailExecutor_Sender.eState.GettingReady_YouAreNotRegistered:
                return xClientInterfaces.eCSendExecutorState.GettingReady_YouAreNotRegistered;
            case xClientWithEmail.iCryptomailExecutor_Sender.eState.GettingReady_TryAgain:
                return xClientInterfaces.eCSendExecutorState.GettingReady_TryAgain;
            // ReadyWait and ReadyContinue are also mapped separately, each to the member with the
            // same name.
            case xClientWithEmail.iCryptomailExecutor_Sender.eState.ReadyWait:
                return xClientInterfaces.eCSendExecutorState.ReadyWait;
            case xClientWithEmail.iCryptomailExecutor_Sender.eState.ReadyContinue:
                return xClientInterfaces.eCSendExecutorState.ReadyContinue;
            case xClientWithEmail.iCryptomailExecutor_Sender.eState.Sending:
                return xClientInterfaces.eCSendExecutorState.Sending;
            case xClientWithEmail.iCryptomailExecutor_Sender.eState.Fail:
                return xClientInterfaces.eCSendExecutorState.Fail;
            case xClientWithEmail.iCryptomailExecutor_Sender.eState.Done:
                return xClientInterfaces.eCSendExecutorState.Done;
            // An unmapped sender state throws, naming iCryptomailExecutor_Sender's eState as the
            // source.
            default:
                throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientWithEmail.iCryptomailExecutor_Sender.eState).FullName, (int)from, typeof(xClientInterfaces.eCSendExecutorState).FullName));
        }
    }
    /// <summary>
    /// Maps the sender executor's fail reason over seven members. The two InternetCommunication_
    /// variants, and the Internal and External pair, each carry over to the target member with the
    /// identical name.
    /// </summary>
    internal static xClientInterfaces.eCSendExecutorFailReason fwf(xClientWithEmail.iCryptomailExecutor_Sender.eFailReason from) {
        switch (from) {
            case xClientWithEmail.iCryptomailExecutor_Sender.eFailReason.ServerCommunication:
                return xClientInterfaces.eCSendExecutorFailReason.ServerCommunication;
            case xClientWithEmail.iCryptomailExecutor_Sender.eFailReason.YouAreNotRegistered:
                return xClientInterfaces.eCSendExecutorFailReason.YouAreNotRegistered;
            case xClientWithEmail.iCryptomailExecutor_Sender.eFailReason.YouAreBlocked:
                return xClientInterfaces.eCSendExecutorFailReason.YouAreBlocked;
            // The target member keeps the Transfering spelling exactly as in the source. A
            // spelling change on either side breaks compilation here rather than mapping.
            case xClientWithEmail.iCryptomailExecutor_Sender.eFailReason.InternetCommunication_Transfering:
                return xClientInterfaces.eCSendExecutorFailReason.InternetCommunication_Transfering;
            case xClientWithEmail.iCryptomailExecutor_Sender.eFailReason.InternetCommunication_ServerIsNoAnswering:
                return xClientInterfaces.eCSendExecutorFailReason.InternetCommunication_ServerIsNoAnswering;
            case xClientWithEmail.iCryptomailExecutor_Sender.eFailReason.Internal:
                return xClientInterfaces.eCSendExecutorFailReason.Internal;
            case xClientWithEmail.iCryptomailExecutor_Sender.eFailReason.External:
                return xClientInterfaces.eCSendExecutorFailReason.External;
            // A reason not listed above throws rather than being reported as Internal or External.
            default:
                throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientWithEmail.iCryptomailExecutor_Sender.eFailReason).FullName, (int)from, typeof(xClientInterfaces.eCSendExecutorFailReason).FullName));
        }
    }
    /// <summary>
    /// Maps registration status over its two members. Any other numeric value, such as one cast
    /// from an integer, is not treated as NotRegistered; it throws below.
    /// </summary>
    internal static xClientInterfaces.eRegistrationStatus fwf(xRD.eRegistrationStatus from) {
        switch (from) {
            case xRD.eRegistrationStatus.Registered:
                return xClientInterfaces.eRegistrationStatus.Registered;
            case xRD.eRegistrationStatus.NotRegistered:
                return xClientInterfaces.eRegistrationStatus.NotRegistered;
        }
        // This overload has no default branch, so the throw after the switch is the only path for
        // an unlisted value.
        throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xRD.eRegistrationStatus).FullName, (int)from, typeof(xClientInterfaces.eRegistrationStatus).FullName));
    }
    /// <summary>
    /// Maps the client's state over eight members, each to the member of
    /// xClientInterfaces.eClientState with the same name. A value outside them throws from the
    /// default branch instead of returning a fallback such as Closed.
    /// </summary>
    internal static xClientInterfaces.eClientState fwf(xClientWithEmail.iClient.eState from) {
        switch (from) {
            case xClientWithEmail.iClient.eState.Closed:
                return xClientInterfaces.eClientState.Closed;
            case xClientWithEmail.iClient.eState.Setting:
                return xClientInterfaces.eClientState.Setting;
            // ConnectionClosed and Closed are different members on both sides and map separately.
            case xClientWithEmail.iClient.eState.ConnectionClosed:
                return xClientInterfaces.eClientState.ConnectionClosed;
            case xClientWithEmail.iClient.eState.ConnectionInProgress:
                return xClientInterfaces.eClientState.ConnectionInProgress;
            case xClientWithEmail.iClient.eState.Connected:
                return xClientInterfaces.eClientState.Connected;
            case xClientWithEmail.iClient.eState.Registering:
                return xClientInterfaces.eClientState.Registering;
            case xClientWithEmail.iClient.eState.Registered:
                return xClientInterfaces.eClientState.Registered;
            // ServerCommunication_Fail keeps its underscore-qualified name in the target.
            case xClientWithEmail.iClient.eState.ServerCommunication_Fail:
                return xClientInterfaces.eClientState.ServerCommunication_Fail;
            default:
                throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientWithEmail.iClient.eState).FullName, (int)from, typeof(xClientInterfaces.eClientState).FullName));
        }
    }
    /// <summary>
    /// Maps the result of checking email access by link over three members. The source enum's name
    /// includes ByLink and the target's does not, but the members themselves match name for name.
    /// </summary>
    internal static xClientInterfaces.eCheckEmailsAccessResult fwf(xClientWithEmail.eClientCheckEmailsAccessByLinkResult from) {
        switch (from) {
            case xClientWithEmail.eClientCheckEmailsAccessByLinkResult.GetCheckIDBadLink:
                return xClientInterfaces.eCheckEmailsAccessResult.GetCheckIDBadLink;
            case xClientWithEmail.eClientCheckEmailsAccessByLinkResult.RequestSendingFail:
                return xClientInterfaces.eCheckEmailsAccessResult.RequestSendingFail;
            case xClientWithEmail.eClientCheckEmailsAccessByLinkResult.Done:
                return xClientInterfaces.eCheckEmailsAccessResult.Done;
            // Any other value throws, so Done is returned only for Done.
            default:
                throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientWithEmail.eClientCheckEmailsAccessByLinkResult).FullName, (int)from, typeof(xClientInterfaces.eCheckEmailsAccessResult).FullName));
        }
    }
    /// <summary>
    /// Maps the email access check result from xBase over six members. NoResultRecordExist and
    /// NotAsked are separate cases, as are the three Done_ outcomes, so each stays distinguishable
    /// after conversion.
    /// </summary>
    internal static xClientInterfaces.eEmailAccessCheckResult fwf(xBase.eEmailAccessCheckResult from) {
        switch (from) {
            case xBase.eEmailAccessCheckResult.NoResultRecordExist:
                return xClientInterfaces.eEmailAccessCheckResult.NoResultRecordExist;
            case xBase.eEmailAccessCheckResult.NotAsked:
                return xClientInterfaces.eEmailAccessCheckResult.NotAsked;
            case xBase.eEmailAccessCheckResult.Asked_Waiting:
                return xClientInterfaces.eEmailAccessCheckResult.Asked_Waiting;
            // Done_ResultError and Done_Fail map to different target members. Code that branches
            // on the converted value must handle them separately.
            case xBase.eEmailAccessCheckResult.Done_ResultError:
                return xClientInterfaces.eEmailAccessCheckResult.Done_ResultError;
            case xBase.eEmailAccessCheckResult.Done_Success:
                return xClientInterfaces.eEmailAccessCheckResult.Done_Success;
            case xBase.eEmailAccessCheckResult.Done_Fail:
                return xClientInterfaces.eEmailAccessCheckResult.Done_Fail;
        }
        // An unlisted xBase value falls past the switch to this throw.
        throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xBase.eEmailAccessCheckResult).FullName, (int)from, typeof(xClientInterfaces.eEmailAccessCheckResult).FullName));
    }
    /// <summary>
    /// Maps the email service type into xClientInterfaces; with the overload below it forms the
    /// third inverse pair. Imap and ImapIdle are separate members, so
    /// fwf(xEmail.eServiceType.ImapIdle) returns ImapIdle, not Imap.
    /// </summary>
    internal static xClientInterfaces.eEmailServiceType fwf(xEmail.eServiceType from) {
        switch (from) {
            case xEmail.eServiceType.Pop3:
                return xClientInterfaces.eEmailServiceType.Pop3;
            case xEmail.eServiceType.Imap:
                return xClientInterfaces.eEmailServiceType.Imap;
            case xEmail.eServiceType.ImapIdle:
                return xClientInterfaces.eEmailServiceType.ImapIdle;
            case xEmail.eServiceType.Smtp:
                return xClientInterfaces.eEmailServiceType.Smtp;
        }
        // If 99 is held by none of the four members, fwf((xEmail.eServiceType)99) reaches this
        // line and throws with (99) in the message.
        throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xEmail.eServiceType).FullName, (int)from, typeof(xClientInterfaces.eEmailServiceType).FullName));
    }
    /// <summary>
    /// Reverse of the service type mapping. Pop3, Imap, ImapIdle and Smtp each return to their
    /// starting value after a round trip through both overloads.
    /// </summary>
    internal static xEmail.eServiceType fwf(xClientInterfaces.eEmailServiceType from) {
        switch (from) {
            case xClientInterfaces.eEmailServiceType.Pop3:
                return xEmail.eServiceType.Pop3;
            case xClientInterfaces.eEmailServiceType.Imap:
                return xEmail.eServiceType.Imap;
            case xClientInterfaces.eEmailServiceType.ImapIdle:
                return xEmail.eServiceType.ImapIdle;
            case xClientInterfaces.eEmailServiceType.Smtp:
                return xEmail.eServiceType.Smtp;
        }
        // The same unknown-value rule applies in this direction: no member is guessed.
        throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientInterfaces.eEmailServiceType).FullName, (int)from, typeof(xEmail.eServiceType).FullName));
    }
    /// <summary>
    /// Maps an email account status over eight members to eEAStatus, each to exactly the same name.
    /// The status names join several facts with underscores, and all of them must match, not just a
    /// prefix.
    /// </summary>
    internal static xClientInterfaces.eEAStatus fwf(xClientWithEmail.iEmailAccount.eStatus from) {
        switch (from) {
            case xClientWithEmail.iEmailAccount.eStatus.Disabled:
                return xClientInterfaces.eEAStatus.Disabled;
            case xClientWithEmail.iEmailAccount.eStatus.NoUsed_ConnectionFail:
                return xClientInterfaces.eEAStatus.NoUsed_ConnectionFail;
            case xClientWithEmail.iEmailAccount.eStatus.BothServicesWorked_ComplyWithThePolicy:
                return xClientInterfaces.eEAStatus.BothServicesWorked_ComplyWithThePolicy;
            // This member and the next differ only in their UsedInSendingPotency and
            // NotUsedInSending prefixes. Each must return its own counterpart.
            case xClientWithEmail.iEmailAccount.eStatus.UsedInSendingPotency_PolicyRestriction_SMTPIsNotSTARTTLS:
                return xClientInterfaces.eEAStatus.UsedInSendingPotency_PolicyRestriction_SMTPIsNotSTARTTLS;
            case xClientWithEmail.iEmailAccount.eStatus.NotUsedInSending_PolicyRestriction_SMTPIsNotSTARTTLS:
                return xClientInterfaces.eEAStatus.NotUsedInSending_PolicyRestriction_SMTPIsNotSTARTTLS;
            case xClientWithEmail.iEmailAccount.eStatus.NotUsedInSending_SMTPServerIsDown:
                return xClientInterfaces.eEAStatus.NotUsedInSending_SMTPServerIsDown;
            // IMAPBuilderIsDown and POP3BuilderIsDown are separate members, one for each service.
            case xClientWithEmail.iEmailAccount.eStatus.IMAPBuilderIsDown:
                return xClientInterfaces.eEAStatus.IMAPBuilderIsDown;
            case xClientWithEmail.iEmailAccount.eStatus.POP3BuilderIsDown:
                return xClientInterfaces.eEAStatus.POP3BuilderIsDown;
            // Any status outside the eight listed members throws, including Disabled's integer
            // plus some offset that no member holds.
            default:
                throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientWithEmail.iEmailAccount.eStatus).FullName, (int)from, typeof(xClientInterfaces.eEAStatus).FullName));
        }
    }
    /// <summary>
    /// Maps the add-account executor's state over twenty-two members, the longest switch in this
    /// class. Each AddingStart_ step and its _Done partner are separate cases, so progress read
    /// from the converted value keeps the same step granularity.
    /// </summary>
    internal static xClientInterfaces.eEAAddExecutorState fwf(xClientWithEmail.iEAExecutor_Add.eState from) {
        switch (from) {
            case xClientWithEmail.iEAExecutor_Add.eState.Setting:
                return xClientInterfaces.eEAAddExecutorState.Setting;
            case xClientWithEmail.iEAExecutor_Add.eState.CheckingUsability:
                return xClientInterfaces.eEAAddExecutorState.CheckingUsability;
            // The four CheckingUsability_ sub-steps (connecting, SMTP, IMAP and POP3 scans) each
            // have their own target member.
            case xClientWithEmail.iEAExecutor_Add.eState.CheckingUsability_ConnectingStep:
                return xClientInterfaces.eEAAddExecutorState.CheckingUsability_ConnectingStep;
            case xClientWithEmail.iEAExecutor_Add.eState.CheckingUsability_SMTPScan:
                return xClientInterfaces.eEAAddExecutorState.CheckingUsability_SMTPScan;
            case xClientWithEmail.iEAExecutor_Add.eState.CheckingUsability_IMAPScan:
                return xClientInterfaces.eEAAddExecutorState.CheckingUsability_IMAPScan;
            case xClientWithEmail.iEAExecutor_Add.eState.CheckingUsability_POP3Scan:
                return xClientInterfaces.eEAAddExecutorState.CheckingUsability_POP3Scan;
            // From here the AddingStart_ steps run in pairs, each followed by its _Done form.
            // Adding a new step to the source enum needs a matching case, or that value throws.
            case xClientWithEmail.iEAExecutor_Add.eState.AddingStart_BuildersUse:
                return xClientInterfaces.eEAAddExecutorState.AddingStart_BuildersUse;
            case xClientWithEmail.iEAExecutor_Add.eState.AddingStart_BuildersUse_Done:
                return xClientInterfaces.eEAAddExecutorState.AddingStart_BuildersUse_Done;
            case xClientWithEmail.iEAExecutor_Add.eState.AddingStart_CommonFields:
                return xClientInterfaces.eEAAddExecutorState.AddingStart_CommonFields;
            case xClientWithEmail.iEAExecutor_Add.eState.AddingStart_CommonFields_Done:
                return xClientInterfaces.eEAAddExecutorState.AddingStart_CommonFields_Done;
            case xClientWithEmail.iEAExecutor_Add.eState.AddingStart_AuthFields:
                return xClientInterfaces.eEAAddExecutorState.AddingStart_AuthFields;
            case xClientWithEmail.iEAExecutor_Add.eState.AddingStart_AuthFields_Done:
                return xClientInterfaces.eEAAddExecutorState.AddingStart_AuthFields_Done;
            case xClientWithEmail.iEAExecutor_Add.eState.AddingStart_SMTPFields:
                return xClientInterfaces.eEAAddExecutorState.AddingStart_SMTPFields;
            case xClientWithEmail.iEAExecutor_Add.eState.AddingStart_SMTPFields_Done:
                return xClientInterfaces.eEAAddExecutorState.AddingStart_SMTPFields_Done;
            case xClientWithEmail.iEAExecutor_Add.eState.AddingStart_IMAPFields:
                return xClientInterfaces.eEAAddExecutorState.AddingStart_IMAPFields;
            case xClientWithEmail.iEAExecutor_Add.eState.AddingStart_IMAPFields_Done:
                return xClientInterfaces.eEAAddExecutorState.AddingStart_IMAPFields_Done;
            case xClientWithEmail.iEAExecutor_Add.eState.AddingStart_POP3Fields:
                return xClientInterfaces.eEAAddExecutorState.AddingStart_POP3Fields;
            case xClientWithEmail.iEAExecutor_Add.eState.AddingStart_POP3Fields_Done:
                return xClientInterfaces.eEAAddExecutorState.AddingStart_POP3Fields_Done;
            case xClientWithEmail.iEAExecutor_Add.eState.Adding:
                return xClientInterfaces.eEAAddExecutorState.Adding;
            case xClientWithEmail.iEAExecutor_Add.eState.Adding_Done:
                return xClientInterfaces.eEAAddExecutorState.Adding_Done;
            // Adding_Fail is distinct from Done and from Adding_Done.
            case xClientWithEmail.iEAExecutor_Add.eState.Adding_Fail:
                return xClientInterfaces.eEAAddExecutorState.Adding_Fail;
            case xClientWithEmail.iEAExecutor_Add.eState.Done:
                return xClientInterfaces.eEAAddExecutorState.Done;
            // An unlisted executor state throws here, naming iEAExecutor_Add's eState first.
            default:
                throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientWithEmail.iEAExecutor_Add.eState).FullName, (int)from, typeof(xClientInterfaces.eEAAddExecutorState).FullName));
        }
    }
    /// <summary>
    /// Maps xEmail's authentication failure reason into eEAAddAuthFailReason, matching eleven
    /// members by name. Nothing here limits the input to the adding of an account; any
    /// xEmail.eAuthFailReason value goes through the same switch.
    /// </summary>
    internal static xClientInterfaces.eEAAddAuthFailReason fwf(xEmail.eAuthFailReason from) {
        switch (from) {
            case xEmail.eAuthFailReason.ServiceConnection:
                return xClientInterfaces.eEAAddAuthFailReason.ServiceConnection;
            case xEmail.eAuthFailReason.PlainAuthForbidden_ShouldBeEncrypted:
                return xClientInterfaces.eEAAddAuthFailReason.PlainAuthForbidden_ShouldBeEncrypted;
            case xEmail.eAuthFailReason.NotAdvertised:
                return xClientInterfaces.eEAAddAuthFailReason.NotAdvertised;
            case xEmail.eAuthFailReason.AuthType:
                return xClientInterfaces.eEAAddAuthFailReason.AuthType;
            case xEmail.eAuthFailReason.InvalidLogin_PlainAuth:
                return xClientInterfaces.eEAAddAuthFailReason.InvalidLogin_PlainAuth;
            case xEmail.eAuthFailReason.InvalidLogin_OAuth2:
                return xClientInterfaces.eEAAddAuthFailReason.InvalidLogin_OAuth2;
            // The target member keeps this long name in full, so a rename on either side fails
            // compilation here rather than mapping to a shorter neighbour.
            case xEmail.eAuthFailReason.InvalidLogin_PlainAuth_PasswordIsHashed_CanNotBeCheckedInWrapper:
                return xClientInterfaces.eEAAddAuthFailReason.InvalidLogin_PlainAuth_PasswordIsHashed_CanNotBeCheckedInWrapper;
            case xEmail.eAuthFailReason.PublicServiceQuota:
                return xClientInterfaces.eEAAddAuthFailReason.PublicServiceQuota;
            case xEmail.eAuthFailReason.Other_ServiceRelated:
                return xClientInterfaces.eEAAddAuthFailReason.Other_ServiceRelated;
            case xEmail.eAuthFailReason.IMAPIDLEIdentification:
                return xClientInterfaces.eEAAddAuthFailReason.IMAPIDLEIdentification;
            case xEmail.eAuthFailReason.Other_Inner:
                return xClientInterfaces.eEAAddAuthFailReason.Other_Inner;
        }
        throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xEmail.eAuthFailReason).FullName, (int)from, typeof(xClientInterfaces.eEAAddAuthFailReason).FullName));
    }
    /// <summary>
    /// Maps the change-settings executor's state over fourteen members. Unlike the add executor,
    /// this enum includes CheckingUsability_InnerStep and a plain Fail alongside Changing_Fail, and
    /// each is mapped to the target member of the same name.
    /// </summary>
    internal static xClientInterfaces.eEAChangeSettingsExecutorState fwf(xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState from) {
        switch (from) {
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.Setting:
                return xClientInterfaces.eEAChangeSettingsExecutorState.Setting;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.CheckingUsability:
                return xClientInterfaces.eEAChangeSettingsExecutorState.CheckingUsability;
            // CheckingUsability_InnerStep has its own target member, so it is not reported as
            // CheckingUsability or as a scan step.
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.CheckingUsability_InnerStep:
                return xClientInterfaces.eEAChangeSettingsExecutorState.CheckingUsability_InnerStep;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.CheckingUsability_ConnectingStep:
                return xClientInterfaces.eEAChangeSettingsExecutorState.CheckingUsability_ConnectingStep;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.CheckingUsability_SMTPScan:
                return xClientInterfaces.eEAChangeSettingsExecutorState.CheckingUsability_SMTPScan;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.CheckingUsability_IMAPScan:
                return xClientInterfaces.eEAChangeSettingsExecutorState.CheckingUsability_IMAPScan;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.CheckingUsability_POP3Scan:
                return xClientInterfaces.eEAChangeSettingsExecutorState.CheckingUsability_POP3Scan;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.ChangingStart:
                return xClientInterfaces.eEAChangeSettingsExecutorState.ChangingStart;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.ChangingStart_Done:
                return xClientInterfaces.eEAChangeSettingsExecutorState.ChangingStart_Done;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.Changing:
                return xClientInterfaces.eEAChangeSettingsExecutorState.Changing;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.Changing_Done:
                return xClientInterfaces.eEAChangeSettingsExecutorState.Changing_Done;
            // Changing_Fail and Fail map to two different target members.
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.Changing_Fail:
                return xClientInterfaces.eEAChangeSettingsExecutorState.Changing_Fail;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.Fail:
                return xClientInterfaces.eEAChangeSettingsExecutorState.Fail;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState.Done:
                return xClientInterfaces.eEAChangeSettingsExecutorState.Done;
            // Any other state throws, naming iEAExecutor_ChangeSettingsSimpleAuth's eState first.
            default:
                throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState).FullName, (int)from, typeof(xClientInterfaces.eEAChangeSettingsExecutorState).FullName));
        }
    }
    /// <summary>
    /// Maps the change-settings fail reason over nineteen members. Many External_Email_ members
    /// echo names from xEmail.eAuthFailReason, but the source here is a different enum, so the
    /// overload for eAuthFailReason above does not apply to these values.
    /// </summary>
    internal static xClientInterfaces.eEAChangeSettingsExecutorFailReason fwf(xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason from) {
        switch (from) {
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.Communication_Server:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.Communication_Server;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.Communication_Service:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.Communication_Service;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.NotRegistered:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.NotRegistered;
            // Blocked_ByContact and Blocked_Full stay separate reasons in the target.
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.Blocked_ByContact:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.Blocked_ByContact;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.Blocked_Full:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.Blocked_Full;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.Internal:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.Internal;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Other:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Other;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Email_ServiceConnection:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Email_ServiceConnection;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Email_PlainAuthForbiddenButShouldBeEncrypted:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Email_PlainAuthForbiddenButShouldBeEncrypted;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Email_AuthTypeNotAdvertised:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Email_AuthTypeNotAdvertised;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Email_AuthType:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Email_AuthType;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Email_InvalidLogin_PlainAuth:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Email_InvalidLogin_PlainAuth;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Email_InvalidLogin_OAuth2:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Email_InvalidLogin_OAuth2;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Email_InvalidLogin_PlainAuth_PasswordIsHashed_CanNotBeCheckedInWrapper:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Email_InvalidLogin_PlainAuth_PasswordIsHashed_CanNotBeCheckedInWrapper;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Email_PublicServiceQuota:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Email_PublicServiceQuota;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Email_OtherServiceRelated:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Email_OtherServiceRelated;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Email_OtherInner:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Email_OtherInner;
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Email_IMAPIDLEIdentification:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Email_IMAPIDLEIdentification;
            // External_Email_SMTPReportServerIdentification has no counterpart in the
            // eAuthFailReason switch above; it exists only in this mapping.
            case xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason.External_Email_SMTPReportServerIdentification:
                return xClientInterfaces.eEAChangeSettingsExecutorFailReason.External_Email_SMTPReportServerIdentification;
            // An unlisted reason throws rather than being reported as Internal or External_Other.
            default:
                throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason).FullName, (int)from, typeof(xClientInterfaces.eEAChangeSettingsExecutorFailReason).FullName));
        }
    }
    /// <summary>
    /// Maps the state of the RDA add executor over nine members, including its four
    /// CheckingUsability_ steps: link, registration request, waiting for a second link, and access
    /// via the second link. Unlike the other executor-state overloads, the throw follows the switch
    /// instead of sitting in a default branch, with the same result.
    /// </summary>
    internal static xClientInterfaces.eRDAAddExecutorState fwf(xClientWithEmail.iRDAExecutorAdd.eState from) {
        switch (from) {
            case xClientWithEmail.iRDAExecutorAdd.eState.Setting:
                return xClientInterfaces.eRDAAddExecutorState.Setting;
            case xClientWithEmail.iRDAExecutorAdd.eState.CheckingUsability_LinkStep:
                return xClientInterfaces.eRDAAddExecutorState.CheckingUsability_LinkStep;
            case xClientWithEmail.iRDAExecutorAdd.eState.CheckingUsability_RegRequestStep:
                return xClientInterfaces.eRDAAddExecutorState.CheckingUsability_RegRequestStep;
            // CheckingUsability_WaitSecondLink maps to its own target member and is not folded
            // into the neighbouring steps.
            case xClientWithEmail.iRDAExecutorAdd.eState.CheckingUsability_WaitSecondLink:
                return xClientInterfaces.eRDAAddExecutorState.CheckingUsability_WaitSecondLink;
            case xClientWithEmail.iRDAExecutorAdd.eState.CheckingUsability_AccessViaSecondLinkStep:
                return xClientInterfaces.eRDAAddExecutorState.CheckingUsability_AccessViaSecondLinkStep;
            case xClientWithEmail.iRDAExecutorAdd.eState.Adding:
                return xClientInterfaces.eRDAAddExecutorState.Adding;
            case xClientWithEmail.iRDAExecutorAdd.eState.Adding_Done:
                return xClientInterfaces.eRDAAddExecutorState.Adding_Done;
            // Fail and Done each keep their own target member, as do Adding and Adding_Done.
            case xClientWithEmail.iRDAExecutorAdd.eState.Fail:
                return xClientInterfaces.eRDAAddExecutorState.Fail;
            case xClientWithEmail.iRDAExecutorAdd.eState.Done:
                return xClientInterfaces.eRDAAddExecutorState.Done;
        }
        // An unlisted value throws, naming iRDAExecutorAdd's eState first and eRDAAddExecutorState
        // second in the message.
        throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", typeof(xClientWithEmail.iRDAExecutorAdd.eState).FullName, (int)from, typeof(xClientInterfaces.eRDAAddExecutorState).FullName));
    }
}
