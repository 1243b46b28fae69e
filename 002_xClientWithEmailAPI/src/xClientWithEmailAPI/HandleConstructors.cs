/*
 * Constructors of the handle classes that have none in their own file: each allocates its two-word
 * block and points it at a new native object for the target.
 */
using System;
using xClientWithEmail;

namespace xClientWithEmailAPI
{
	public sealed unsafe partial class RdAccountHandle
	{
		public RdAccountHandle(object target)
		{
			ptr = (RdAccountNative*)SharedBlock.New(target);
		}
	}

	public sealed unsafe partial class AddHandlerHandle
	{
		public AddHandlerHandle(object target)
		{
			ptr = (AddHandlerNative*)SharedBlock.New(target);
		}
	}

	public sealed unsafe partial class CryptomailAddressHandle
	{
		public CryptomailAddressHandle(object target)
		{
			ptr = (CryptomailAddressNative*)SharedBlock.New(target);
		}
	}

	public sealed unsafe partial class NativeBlock
	{
		public NativeBlock(object target)
		{
			ptr = (std.NativeBlockHeader*)SharedBlock.New(target);
		}
	}

	internal static unsafe class SharedBlock
	{
		/// <summary>A two-word block holding a new shared pointer to a native object for the target.</summary>
		public static void* New(object target)
		{
			void* block = Module1.@new((uint)(2 * IntPtr.Size));
			Native.Assign(block, target);
			return block;
		}
	}

	/// <summary>Owns a native client id structure.</summary>
	internal sealed unsafe class ClientIdHandle : IDisposable
	{
		private xClientWithEmail.eClientId* ptr;

		public ClientIdHandle(string serviceId, string emailLogin, xBase.eAppTypeClient appType)
		{
			ptr = (xClientWithEmail.eClientId*)Native.Alloc(sizeof(xClientWithEmail.eClientId));
			NativeString.Assign(&ptr->ServiceId, serviceId);
			NativeString.Assign(&ptr->EmailLogin, emailLogin);
			ptr->AppType = appType;
		}

		public xClientWithEmail.eClientId* op_MemberSelection() => ptr;

		public void reset()
		{
			if (ptr != null)
			{
				NativeString.Assign(&ptr->ServiceId, null);
				NativeString.Assign(&ptr->EmailLogin, null);
				Native.Free(ptr);
				ptr = null;
			}
		}

		public void Dispose() => reset();
	}
}
