/*
 * The half of eCryptomailAddress over the core: the address as the core reported it, held through
 * the address handle.
 */
using xClientInterfaces;
using xClientWithEmail;

namespace xClientWithEmailAPI
{
	internal partial class eCryptomailAddress
	{
		public eCryptomailAddress(CoreSendAddress core)
		{
			mspAddress = new CryptomailAddressHandle(core);
		}

		private unsafe CoreSendAddress Core => Native.Get<CoreSendAddress>(mspAddress.op_MemberSelection());

		public virtual string Email => Core.Email;

		public virtual eCryptomailAddressState State => Core.State;

		public virtual eCryptomailAddressUserType UserType => Core.UserType;

		public virtual eUserCheckResult CheckResult => Core.CheckResult;

		public virtual eUserPhoneNumberSetResult SetPhoneNumberResult => Core.SetPhoneNumberResult;
	}
}
