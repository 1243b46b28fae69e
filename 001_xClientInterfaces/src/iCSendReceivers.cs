/*
 * Address types, address states and user kinds for recipients, plus event data that carries the
 * address object and its previous state only; the event holds no current state of its own.
 */
using System;

namespace xClientInterfaces
{
    public enum eCryptomailAddressType
	{
        TO,
        CC,
        BCC
	}

    public enum eCryptomailAddressState
    {
        /// <summary>
        /// UNDEFINED is 0, the value held by an uninitialized state field.
        /// </summary>
        UNDEFINED,  
        CHECKING_PHONE_NUMBER,
        NEED_PHONE_NUMBER,
        PHONE_SETUPING,
        VALID,
        CANCELLING,
        CANCELLED,
        INVALID_PHONE_NUMBER,
        INVALID_EMAIL,
        INVALID_UNKNOWN_INTERNAL_USER,
        FAIL_CHECK,
        FAIL_SETUP
	}

    public enum eCryptomailAddressUserType
    {
        RESOLVING,
        INTERNAL,
        EXTERNAL
    }

    public class CSendAddressStateChangeEventArgs: EventArgs
    {
        public CSendAddressStateChangeEventArgs(iCryptomailAddress address, eCryptomailAddressState prevState)
        {
            Address = address;
            PrevState = prevState;
        }

        public iCryptomailAddress Address { get; }
        public eCryptomailAddressState PrevState { get; }
    }
}
