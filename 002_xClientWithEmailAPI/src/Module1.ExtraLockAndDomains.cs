internal partial class Module1
{
   /// <summary>
   /// Moves a two-word shared handle. The object pointer at offset 0 and the control-block pointer
   /// at offset 4 are copied into target, then both words of _Right are zeroed. Only one holder
   /// keeps the reference and no count changes. Whatever target held before is overwritten without
   /// a release, so target should be empty beforehand.
   /// </summary>
   internal static unsafe void MoveRemoveHandlerPtr(
      std.aiv* target,
      std.aiv* _Right)
   {
      *(int*)target = *(int*)_Right;
      *(int*)((System.IntPtr)target + 4) = *(int*)((System.IntPtr)_Right + 4);
      *(int*)_Right = 0;
      *(int*)((System.IntPtr)_Right + 4) = 0;
   }

   internal static unsafe void DestroyRemoveHandlerStorage(
      std.apq* storage)
   {
   }

   /// <summary>
   /// Writes the pointer and its control block into the two words of target exactly as given. No
   /// count is touched, so the caller hands over a reference it already owns, and any earlier
   /// contents of target are overwritten.
   /// </summary>
   internal static unsafe void SetRemoveHandlerPtr(
      std.aiv* target,
      xClientWithEmailAPI.eEARemoveHandler* _Other_ptr,
      std._Ref_count_base* _Other_rep)
   {
      *(int*)target = (int)_Other_ptr;
      *(int*)((System.IntPtr)target + 4) = (int)_Other_rep;
   }

   internal static unsafe void BindRemoveHandlerOwner(
      std.aii* _This,
      xClientWithEmailAPI.eEARemoveHandler* _Ptr)
   {
   }

   internal static unsafe void BindRemoveHandlerOwner(
      std.aii* owner,
      xClientWithEmailAPI.eEARemoveHandler* handler,
      std.ck tag)
   {
   }

   internal static unsafe std.hq* GetConnectionHost(
      xClientWithEmail.eEmailConnectionConfig* config)
   {
      // The host string starts the config, so the config's own address is the string. The port at
      // offset 24 shows the string takes bytes 0 to 23.
      return (std.hq*)config;
   }

   internal static unsafe void SetConnectionHost(
      xClientWithEmail.eEmailConnectionConfig* config,
      std.hq* _value)
   {
      // Goes through AssignString, so setting the host from the same string object does nothing.
      AssignString((std.hq*)config, _value);
   }

   internal static unsafe ushort GetConnectionPort(
      xClientWithEmail.eEmailConnectionConfig* config)
   {
      // The port is a 16-bit value stored directly after the 24-byte host string. Any value from 0
      // to 65535 round-trips unchanged.
      return *(ushort*)((System.IntPtr)config + 24);
   }

   internal static unsafe void SetConnectionPort(
      xClientWithEmail.eEmailConnectionConfig* config,
      ushort _value)
   {
      *(ushort*)((System.IntPtr)config + 24) = _value;
   }

   internal static unsafe xEmail.eEncryption GetConnectionEncryption(
      xClientWithEmail.eEmailConnectionConfig* config)
   {
      // The encryption is kept as a 32-bit integer and cast to the enum without a range check.
      // Whatever integer was stored comes back, even one that matches no enum member.
      return (xEmail.eEncryption)(*(int*)((System.IntPtr)config + 28));
   }

   internal static unsafe void SetConnectionEncryption(
      xClientWithEmail.eEmailConnectionConfig* config,
      xEmail.eEncryption _value)
   {
      *(int*)((System.IntPtr)config + 28) = (int)_value;
   }

   internal static unsafe std.hq* AssignString(
      std.hq* target,
      std.hq* _Right)
   {
      // Assigning a string to itself skips all work and returns target untouched.
      if ((System.IntPtr)target != (System.IntPtr)_Right)
      {
         // The character count lives at offset 16 of the string object.
         uint length = (uint)(*(int*)((System.IntPtr)_Right + 16));
         sbyte* text = (sbyte*)_Right;
         // The word at offset 20 decides where the characters are. Below 16 they sit inline in the
         // first 16 bytes of the object; 16 or more means the first word points to a separate
         // buffer. Example: 15 there keeps text at _Right itself, while 31 makes text the pointer
         // read from offset 0.
         if (16u <= (uint)(*(int*)((System.IntPtr)_Right + 20)))
         {
            text = (sbyte*)(*(int*)_Right);
         }
         // eeb receives only the source's character address and length, not the source object.
         eeb(target, text, length);
      }
      return target;
   }

   internal static unsafe void InitAllocator(
      std.pg* allocator,
      std.ph* _Al)
   {
   }

   internal static unsafe std.hq* Forward(
      std.hq* _Val)
   {
      return _Val;
   }

   internal static unsafe void CopyAllocator(
      std.ph* _Left,
      std.ph* _Right)
   {
   }

   internal static unsafe void CopyAllocator(
      std.ph* left,
      std.ph* right,
      std.ck tag)
   {
   }

   internal static unsafe std.hq* GetEmailBoxName(
      xEmail.eEmailBox* box)
   {
      // A box begins with a 4-byte word, so the 24-byte name string spans offsets 4 to 27. The
      // address string therefore follows at offset 28.
      return (std.hq*)((System.IntPtr)box + 4);
   }

   internal static unsafe std.hq* GetEmailBoxAddress(
      xEmail.eEmailBox* box)
   {
      return (std.hq*)((System.IntPtr)box + 28);
   }

   internal static unsafe std.hq* GetEmailGroupName(
      xEmail.eEmailGroup* group)
   {
      // Same layout as a box: a leading 4-byte word, then the 24-byte name string.
      return (std.hq*)((System.IntPtr)group + 4);
   }

   internal static unsafe std.lj* GetEmailGroupBoxes(
      xEmail.eEmailGroup* group)
   {
      // The box list follows the name at offset 28. BoxListBegin and BoxListEnd read its first and
      // second words.
      return (std.lj*)((System.IntPtr)group + 28);
   }

   internal static unsafe std.hq* GetEmailHeaderSubject(
      xEmail.eEmailHeader* header)
   {
      // Eight bytes precede the subject string. The sender list then starts at 8 + 24 = 32.
      return (std.hq*)((System.IntPtr)header + 8);
   }

   internal static unsafe std.lj* GetEmailHeaderSender(
      xEmail.eEmailHeader* header)
   {
      return (std.lj*)((System.IntPtr)header + 32);
   }

   internal static unsafe std.li* GetEmailHeaderTo(
      xEmail.eEmailHeader* header)
   {
      // The To, Cc and Bcc lists sit 12 bytes apart (44, 56, 68), so each list header takes 12
      // bytes. The sender list at 32 likewise ends at 44.
      return (std.li*)((System.IntPtr)header + 44);
   }

   internal static unsafe std.li* GetEmailHeaderCc(
      xEmail.eEmailHeader* header)
   {
      return (std.li*)((System.IntPtr)header + 56);
   }

   internal static unsafe std.li* GetEmailHeaderBcc(
      xEmail.eEmailHeader* header)
   {
      return (std.li*)((System.IntPtr)header + 68);
   }

   internal static unsafe ulong GetEmailHeaderUid(
      xEmail.eEmailHeader* header)
   {
      // The UID is read as a signed 64-bit value and reinterpreted as unsigned, so all 64 bits are
      // kept. A stored -1 reads as 18446744073709551615.
      return (ulong)(*(long*)((System.IntPtr)header + 128));
   }

   internal static unsafe xEmail.eEmailGroup* GroupListEnd(
      std.li* groups)
   {
      // In these lists the second word holds the end pointer. GroupListBegin reads the first word.
      return (xEmail.eEmailGroup*)(*(int*)((System.IntPtr)groups + 4));
   }

   internal static unsafe xEmail.eEmailGroup* GroupListBegin(
      std.li* groups)
   {
      return (xEmail.eEmailGroup*)(*(int*)groups);
   }

   internal static unsafe xEmail.eEmailBox* BoxListEnd(
      std.lj* boxes)
   {
      // Same two-word layout as the group list: end at offset 4, begin at offset 0.
      return (xEmail.eEmailBox*)(*(int*)((System.IntPtr)boxes + 4));
   }

   internal static unsafe xEmail.eEmailBox* BoxListBegin(
      std.lj* boxes)
   {
      return (xEmail.eEmailBox*)(*(int*)boxes);
   }

   internal static unsafe xEmail.eEmailGroup** GroupVectorLastSlot(
      std.op* groups)
   {
      // Returns the slot's address rather than the pointer in it, so a caller can rewrite the
      // vector's last or first pointer in place.
      return (xEmail.eEmailGroup**)((System.IntPtr)groups + 4);
   }

   internal static unsafe xEmail.eEmailGroup** GroupVectorFirstSlot(
      std.op* groups)
   {
      return (xEmail.eEmailGroup**)groups;
   }

   internal static unsafe std.ri* GetGroupAllocator(
      std.op* groups)
   {
      // The allocator is reached at the vector's own address, with no offset added.
      return (std.ri*)groups;
   }

   internal static unsafe std.ri* GetGroupAllocator(
      std.rh* groups)
   {
      return (std.ri*)groups;
   }

   internal static unsafe void DestroyUserServiceDomains(
      xBase.eUserServiceDomains* domains)
   {
   }

   internal static unsafe void DestroyDomainEntry(
      ik* entry)
   {
   }

   internal static unsafe void DestroyCallback(
      std.io* callback)
   {
      // Hands the callback to fyh under a different pointer type. No check is made here.
      fyh((std.jp*)callback);
   }

   internal static unsafe void SetExtraLockListener(
      xClientWithEmailAPI.eExtraLockChangeHandler* handler,
      xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs> _listener)
   {
      // The extra-lock handler keeps its listener holder at offset 48. Setting it goes through
      // ResetExtraLockListener, so a different previous listener is disposed if it implements
      // IDisposable.
      ResetExtraLockListener((msclr.aqc*)((System.IntPtr)handler + 48), _listener);
   }

   internal static unsafe void ClearExtraLockListener(
      xClientWithEmailAPI.eExtraLockChangeHandler* handler)
   {
      // Clearing uses the same holder at offset 48 but only nulls the handle's target. The old
      // listener is not disposed, and the GC handle stays allocated for later reuse.
      msclr.aqc* listener = (msclr.aqc*)((System.IntPtr)handler + 48);
      GetListenerTarget((aqf*)listener);
      SetListenerTarget((aqf*)listener, null);
   }

   internal static unsafe xClientWithEmailAPI.bc.__l2.apx* InitExtraLockLambda(
      xClientWithEmailAPI.bc.__l2.apx* lambda,
      xClientWithEmailAPI.eExtraLockChangeHandler* _This)
   {
      *(int*)lambda = (int)_This;
      // The lambda captures only the handler pointer, kept in its first word. gce receives the
      // lambda through the invoke helpers below.
      return lambda;
   }

   internal static unsafe void DestroyCallback(
      std.aqa* callback)
   {
      // Forwards to fye under the aqd pointer type, the same call the aqd overload makes.
      fye((std.aqd*)callback);
   }

   internal static unsafe xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs> ReleaseExtraLockListener(
      msclr.aqc* holder)
   {
      // Takes the listener out without disposing it: the target is read, then set to null, and the
      // object is returned. The caller becomes responsible for the listener; the handle stays
      // allocated.
      xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs> listener = GetListenerTarget((aqf*)holder);
      SetListenerTarget((aqf*)holder, null);
      return listener;
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool IsExtraLockListenerEmpty(
      msclr.aqc* holder)
   {
      // Empty means the handle's target is null. The holder must already carry a live handle,
      // because GetListenerTarget converts whatever word is stored.
      return GetListenerTarget((aqf*)holder) == null;
   }

   internal static unsafe xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs> GetExtraLockListener(
      msclr.aqc* holder)
   {
      return GetListenerTarget((aqf*)holder);
   }

   internal static unsafe xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs> AccessExtraLockListener(
      msclr.aqc* holder)
   {
      return GetListenerTarget((aqf*)holder);
   }

   internal static unsafe msclr.aqc* AssignExtraLockListener(
      msclr.aqc* holder,
      xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs> _right)
   {
      // Replaces the listener with the same dispose-if-different rule as ResetExtraLockListener,
      // then returns the holder for chaining.
      ResetExtraLockListener(holder, _right);
      return holder;
   }

   internal static unsafe msclr.aqc* ConstructExtraLockListener(
      msclr.aqc* holder,
      xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs> _ptr)
   {
      // GCHandle.Alloc without a type argument makes a normal handle, which keeps the listener
      // reachable until Free. The handle is stored as one 32-bit word, matching the 4-byte
      // pointers used throughout this code.
      System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)_ptr);
      *(int*)holder = (int)handle.ToPointer();
      return holder;
   }

   internal static unsafe void DestroyCallback(
      std.aqd* callback)
   {
      fye(callback);
   }

   internal static unsafe std.aqa* InitCallback(
      std.aqa* callback)
   {
      *(int*)((System.IntPtr)callback + 36) = 0;
      // Zeroing the implementation pointer at offset 36 marks the callback empty, which is the
      // state IsCallbackEmpty and HasCallback test.
      return callback;
   }

   internal static unsafe void DestroyCallback(
      std.jp* callback)
   {
      fyh(callback);
   }

   internal static unsafe void DestroyDomainVector(
      std.jq* domains)
   {
      fyi(domains);
   }

   internal static unsafe void ReleaseExtraLockHandlerPtr(
      std.apw* ptr)
   {
      // The second word is the control block. Zero means no reference is held and nothing is
      // released. The words themselves are not cleared, so the holder must not be released again.
      uint refCount = (uint)(*(int*)((System.IntPtr)ptr + 4));
      if (refCount != 0u)
      {
         ReleaseReference(refCount);
      }
   }

   internal static unsafe std.aqe* ResetExtraLockHandlerPtr(
      std.aqe* ptr)
   {
      *(int*)ptr = 0;
      *(int*)((System.IntPtr)ptr + 4) = 0;
      // Both words are zeroed without releasing anything, leaving an empty pointer.
      return ptr;
   }

   internal static unsafe void* DeleteExtraLockHandlerPtr(
      std.apw* ptr,
      uint flags)
   {
      // Releases exactly as ReleaseExtraLockHandlerPtr does, before any freeing.
      uint refCount = (uint)(*(int*)((System.IntPtr)ptr + 4));
      if (refCount != 0u)
      {
         ReleaseReference(refCount);
      }
      // Only bit 0 of flags frees the 8-byte holder itself. With flags 1 the reference is released
      // and the holder freed; with flags 0 only the reference is released. After a free, the
      // returned value is just an address.
      if ((flags & 1u) != 0u)
      {
         delete((void*)ptr, 8u);
      }
      return (void*)ptr;
   }

   internal static unsafe void ReleaseExtraLockHandlerPtr(
      std.aqe* ptr)
   {
      uint refCount = (uint)(*(int*)((System.IntPtr)ptr + 4));
      if (refCount != 0u)
      {
         ReleaseReference(refCount);
      }
   }

   internal static unsafe xClientWithEmailAPI.eExtraLockChangeHandler* GetExtraLockHandler(
      std.aqe* ptr)
   {
      // The handler pointer is the first word; the control block in the second word is ignored
      // here.
      return (xClientWithEmailAPI.eExtraLockChangeHandler*)(*(int*)ptr);
   }

   [System.Security.SecuritySafeCritical]
   internal static unsafe xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs> GetListenerTarget(
      aqf* holder)
   {
      // The stored word is turned back into a GCHandle. This holds only while the holder carries a
      // handle from AllocListenerHandle or ConstructExtraLockListener that has not yet been freed.
      System.IntPtr handle = new System.IntPtr(*(int*)holder);
      return (xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs>)((System.Runtime.InteropServices.GCHandle)handle).Target;
   }

   [System.Diagnostics.DebuggerStepThrough]
   [System.Security.SecurityCritical]
   internal static unsafe aqf* SetListenerTarget(
      aqf* holder,
      xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs> value)
   {
      System.IntPtr handle = new System.IntPtr(*(int*)holder);
      System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
      // Setting Target on the local GCHandle copy updates the runtime's handle slot. The word in
      // the holder therefore stays valid and unchanged.
      gcHandle.Target = (object)value;
      return holder;
   }

   [System.Diagnostics.DebuggerStepThrough]
   [System.Security.SecurityCritical]
   internal static unsafe void FreeListenerHandle(
      aqf* holder)
   {
      System.IntPtr handle = new System.IntPtr(*(int*)holder);
      System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
      // After Free the word is zeroed, so the holder no longer refers to a handle. Get and set
      // need a new handle from AllocListenerHandle after this.
      gcHandle.Free();
      *(int*)holder = 0;
   }

   internal static unsafe aqf* AllocListenerHandle(
      aqf* holder,
      xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs> value)
   {
      // Same allocation as ConstructExtraLockListener. A handle already in the holder is
      // overwritten without Free, so this belongs on a holder with no handle.
      System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)value);
      *(int*)holder = (int)handle.ToPointer();
      return holder;
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool HasExtraLockListener(
      msclr.aqc* holder)
   {
      // The exact negation of IsExtraLockListenerEmpty.
      return GetListenerTarget((aqf*)holder) != null;
   }

   internal static unsafe msclr.aqc* ReplaceExtraLockListener(
      msclr.aqc* holder,
      xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs> _right)
   {
      // Same behaviour as AssignExtraLockListener.
      ResetExtraLockListener(holder, _right);
      return holder;
   }

   internal static unsafe std.aqd* InitCallback(
      std.aqd* callback)
   {
      *(int*)((System.IntPtr)callback + 36) = 0;
      return callback;
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool HasExtraLockHandler(
      std.apw* ptr)
   {
      // Checks only the object-pointer word; the control-block word is not consulted.
      return *(int*)ptr != 0;
   }

   internal static unsafe std.apw* ResetExtraLockHandlerPtr(
      std.apw* ptr)
   {
      *(int*)ptr = 0;
      *(int*)((System.IntPtr)ptr + 4) = 0;
      return ptr;
   }

   internal static unsafe void ResetExtraLockListener(
      msclr.aqc* holder,
      xClientWithEmailAPI.iListener<xClientInterfaces.RDExtraLockChangeEventArgs> _new_ptr)
   {
      // Compares by reference, so reassigning the listener already held neither disposes it nor
      // touches the handle.
      if ((object)GetListenerTarget((aqf*)holder) != (object)_new_ptr)
      {
         if (GetListenerTarget((aqf*)holder) != null)
         {
            // Only the outgoing listener is disposed, and only when it implements IDisposable.
            // Passing null disposes the old listener and leaves the target null.
            System.IDisposable disposable = (object)GetListenerTarget((aqf*)holder) as System.IDisposable;
            if (disposable != null)
            {
               disposable.Dispose();
            }
         }
         SetListenerTarget((aqf*)holder, _new_ptr);
      }
   }

   internal static unsafe void* GetCallbackSpace(
      std.aqd* callback)
   {
      // The callback's storage begins at its own address. IsCallbackLocal compares the
      // implementation pointer against that same address.
      return (void*)callback;
   }

   internal static unsafe void SetCallbackImpl(
      std.aqd* callback,
      std.aqg* _Ptr)
   {
      *(int*)((System.IntPtr)callback + 36) = (int)_Ptr;
   }

   internal static unsafe std.aqg* GetCallbackImpl(
      std.aqd* callback)
   {
      // The implementation pointer is read from the 32-bit word at offset 36, the slot
      // SetCallbackImpl writes.
      return (std.aqg*)(*(int*)((System.IntPtr)callback + 36));
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool IsCallbackLocal(
      std.aqd* callback)
   {
      // Local means the implementation pointer at offset 36 points back to the callback's own
      // start, so the implementation lives inside the callback's storage. Any other non-zero value
      // points elsewhere, and zero means empty.
      return *(int*)((System.IntPtr)callback + 36) == (int)callback;
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool IsCallbackEmpty(
      std.aqd* callback)
   {
      return *(int*)((System.IntPtr)callback + 36) == 0;
   }

   internal static unsafe void SetCallbackImpl(
      std.jp* callback,
      std.qf* _Ptr)
   {
      *(int*)((System.IntPtr)callback + 36) = (int)_Ptr;
   }

   internal static unsafe std.qf* GetCallbackImpl(
      std.jp* callback)
   {
      // Same layout as the aqd callback: the implementation pointer sits at offset 36.
      return (std.qf*)(*(int*)((System.IntPtr)callback + 36));
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool IsCallbackLocal(
      std.jp* callback)
   {
      return *(int*)((System.IntPtr)callback + 36) == (int)callback;
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool IsCallbackEmpty(
      std.jp* callback)
   {
      return *(int*)((System.IntPtr)callback + 36) == 0;
   }

   internal static unsafe std.qg** GetDomainVectorEnd(
      std.ng* domains)
   {
      // A domain vector is three pointer words: first at 0, last at 4 and end of storage at 8.
      // These getters return the slots' addresses.
      return (std.qg**)((System.IntPtr)domains + 8);
   }

   internal static unsafe std.qg** GetDomainVectorLast(
      std.ng* domains)
   {
      return (std.qg**)((System.IntPtr)domains + 4);
   }

   internal static unsafe std.qg** GetDomainVectorFirst(
      std.ng* domains)
   {
      return (std.qg**)domains;
   }

   internal static unsafe std.qh* GetDomainAllocator(
      std.ng* domains)
   {
      return (std.qh*)domains;
   }

   internal static unsafe void DestroyDomainVectorValue(
      std.ng* domains)
   {
   }

   internal static unsafe void DestroyDomainRange(
      std.jq* domains,
      std.qg* _First,
      std.qg* _Last)
   {
      // Forwards to the three-argument overload, passing the vector itself as the allocator.
      DestroyDomainRange(_First, _Last, (std.qh*)domains);
   }

   internal static unsafe uint GetDomainCapacity(
      std.jq* domains)
   {
      // Capacity is the byte distance from first to end of storage divided by 8, the size of one
      // element (object pointer plus control block). The subtraction binds before the shift.
      // Example: first 0x2000 and end 0x2028 give 40 bytes, so the capacity is 5.
      return (uint)(*(int*)((System.IntPtr)domains + 8) - *(int*)domains >> 3);
   }

   internal static unsafe void SwapExtraLockHandlerPtr(
      std.apw* ptr,
      std.apw* _Other)
   {
      // Exchanges both words, the object pointer and then the control block. No counts change.
      xClientWithEmailAPI.eExtraLockChangeHandler* handler = (xClientWithEmailAPI.eExtraLockChangeHandler*)(*(int*)ptr);
      *(int*)ptr = *(int*)_Other;
      *(int*)_Other = (int)handler;
      std._Ref_count_base* counter = (std._Ref_count_base*)(*(int*)((System.IntPtr)ptr + 4));
      *(int*)((System.IntPtr)ptr + 4) = *(int*)((System.IntPtr)_Other + 4);
      *(int*)((System.IntPtr)_Other + 4) = (int)counter;
   }

   internal static unsafe void SwapExtraLockHandlerPtr(
      std.aqe* ptr,
      std.aqe* _Right)
   {
      // Same two-word exchange as the apw overload.
      xClientWithEmailAPI.eExtraLockChangeHandler* handler = (xClientWithEmailAPI.eExtraLockChangeHandler*)(*(int*)ptr);
      *(int*)ptr = *(int*)_Right;
      *(int*)_Right = (int)handler;
      std._Ref_count_base* counter = (std._Ref_count_base*)(*(int*)((System.IntPtr)ptr + 4));
      *(int*)((System.IntPtr)ptr + 4) = *(int*)((System.IntPtr)_Right + 4);
      *(int*)((System.IntPtr)_Right + 4) = (int)counter;
   }

   internal static unsafe void* GetCallbackStorage(
      std.aqd* callback)
   {
      return (void*)callback;
   }

   internal static unsafe void* GetCallbackSpace(
      std.jp* callback)
   {
      return (void*)callback;
   }

   internal static unsafe std.qh* GetDomainAllocator(
      std.sp* domains)
   {
      return (std.qh*)domains;
   }

   internal static unsafe std.qg** ReadDomainVectorEnd(
      std.ng* domains)
   {
      return (std.qg**)((System.IntPtr)domains + 8);
   }

   internal static unsafe std.qg** ReadDomainVectorFirst(
      std.ng* domains)
   {
      return (std.qg**)domains;
   }

   internal static unsafe std.sq* GetDomainVectorBase(
      std.ng* domains)
   {
      return (std.sq*)domains;
   }

   internal static unsafe std.sq* GetDomainVectorBase(
      std.sp* domains)
   {
      return (std.sq*)domains;
   }

   internal static unsafe std.sq* ReadDomainVectorBase(
      std.ng* domains)
   {
      return (std.sq*)domains;
   }

   internal static unsafe std.sq* ReadDomainVectorBase(
      std.sp* domains)
   {
      return (std.sq*)domains;
   }

   internal static unsafe void ClearDomains(
      ij* owner)
   {
      // The owner keeps its domain vector at offset 8, so the vector's last pointer is at
      // owner+12. That is why the loop bound below is read from offset 12.
      std.jq* domains = (std.jq*)((System.IntPtr)owner + 8);
      // Nothing happens when first equals last.
      if (*(int*)domains != *(int*)((System.IntPtr)domains + 4))
      {
         int item = *(int*)domains;
         int last = *(int*)((System.IntPtr)owner + 12);
         while (item != last)
         {
            // For each 8-byte element, gbc is called with the observer at owner+24, then gbt. Both
            // calls happen before any reference is released below.
            gbc((im*)((System.IntPtr)owner + 24), (std.qg*)item);
            gbt((std.qg*)item);
            item = item + 8;
         }
         // After the loop every element's control block is released and last is set back to first.
         // The end-of-storage word at offset 8 is left alone, so the capacity is kept.
         DestroyDomainRange((std.qg*)(*(int*)domains), (std.qg*)(*(int*)((System.IntPtr)domains + 4)), (std.qh*)domains);
         *(int*)((System.IntPtr)domains + 4) = *(int*)domains;
      }
   }

   internal static unsafe xClientWithEmail.iRDAccount* GetAccount(
      std.ajq* account)
   {
      // The account pointer is the first word of the two-word pointer.
      return (xClientWithEmail.iRDAccount*)(*(int*)account);
   }

   internal static unsafe void DestroyDomainRange(
      std.qg* _First,
      std.qg* _Last,
      std.qh* _Al)
   {
      // An empty range does nothing. Otherwise last must be reachable from first in whole 8-byte
      // steps, or the do-while never stops on it. The allocator argument is unused.
      if ((System.IntPtr)_First != (System.IntPtr)_Last)
      {
         std.qg* item = _First;
         do
         {
            // A zero control block marks an empty element and is skipped. The element's words are
            // not cleared.
            uint refCount = (uint)(*(int*)((System.IntPtr)item + 4));
            if (refCount != 0u)
            {
               ReleaseReference(refCount);
            }
            item = (std.qg*)((System.IntPtr)item + 8);
         } while ((System.IntPtr)item != (System.IntPtr)_Last);
      }
   }

   internal static unsafe void SwapPointers(
      xClientWithEmailAPI.eExtraLockChangeHandler** _Left,
      xClientWithEmailAPI.eExtraLockChangeHandler** _Right)
   {
      // Exchanges two raw pointers only; no ownership or counts are involved.
      xClientWithEmailAPI.eExtraLockChangeHandler* held = *_Left;
      *_Left = *_Right;
      *_Right = held;
   }

   internal static unsafe xClientWithEmailAPI.eExtraLockChangeHandler* GetStoredExtraLockHandler(
      std.aqh* storage)
   {
      // The handler object starts 16 bytes into the storage block.
      return (xClientWithEmailAPI.eExtraLockChangeHandler*)((System.IntPtr)storage + 16);
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool DomainIteratorsDiffer(
      std.gy* iterator,
      std.gy* _Right)
   {
      // A domain iterator is one word holding an element address, so comparison looks at the
      // addresses only.
      return *(int*)iterator != *(int*)_Right;
   }

   internal static unsafe std.gy* AdvanceDomainIterator(
      std.gy* iterator)
   {
      *(int*)iterator = *(int*)iterator + 8;
      return iterator;
   }

   internal static unsafe std.qg* DereferenceDomainIterator(
      std.gy* iterator)
   {
      // The iterator's word is itself the element address.
      return (std.qg*)(*(int*)iterator);
   }

   internal static unsafe std.xj* AdvanceDomainIterator(
      std.xj* iterator)
   {
      *(int*)iterator = *(int*)iterator + 8;
      return iterator;
   }

   internal static unsafe std.qg* DereferenceDomainIterator(
      std.xj* iterator)
   {
      return (std.qg*)(*(int*)iterator);
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool IsDomainVectorEmpty(
      std.jq* domains)
   {
      // Empty when first equals last, whatever the capacity.
      return *(int*)domains == *(int*)((System.IntPtr)domains + 4);
   }

   internal static unsafe std.xj* GetDomainsEnd(
      std.jq* domains,
      std.xj* result)
   {
      *(int*)result = *(int*)((System.IntPtr)domains + 4);
      return result;
   }

   internal static unsafe std.xj* GetDomainsBegin(
      std.jq* domains,
      std.xj* result)
   {
      *(int*)result = *(int*)domains;
      return result;
   }

   internal static unsafe void ClearDomainVector(
      std.jq* domains)
   {
      // Releases every element's control block and sets last to first. Unlike ClearDomains,
      // neither gbc nor gbt is called.
      DestroyDomainRange((std.qg*)(*(int*)domains), (std.qg*)(*(int*)((System.IntPtr)domains + 4)), (std.qh*)domains);
      *(int*)((System.IntPtr)domains + 4) = *(int*)domains;
   }

   internal static unsafe im* GetDomainObserver(
      il* owner)
   {
      // The same offset 24 that ClearDomains and ReleaseDomainWithNotify pass to gbc.
      return (im*)((System.IntPtr)owner + 24);
   }

   internal static unsafe xClientWithEmail.iRDAccount* GetAccount(
      std.ajw* account)
   {
      return (xClientWithEmail.iRDAccount*)(*(int*)account);
   }

   /// <summary>
   /// Two-word move as in MoveRemoveHandlerPtr: the source is zeroed and target is returned for
   /// chaining.
   /// </summary>
   internal static unsafe std.apw* MoveExtraLockHandlerPtr(
      std.apw* target,
      std.apw* _Right)
   {
      *(int*)target = *(int*)_Right;
      *(int*)((System.IntPtr)target + 4) = *(int*)((System.IntPtr)_Right + 4);
      *(int*)_Right = 0;
      *(int*)((System.IntPtr)_Right + 4) = 0;
      return target;
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool HasCallback(
      std.io* callback)
   {
      // A non-zero implementation pointer at offset 36 means a callback is set.
      return *(int*)((System.IntPtr)callback + 36) != 0;
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool DomainIteratorsEqual(
      std.gy* iterator,
      std.gy* _Right)
   {
      return *(int*)iterator == *(int*)_Right;
   }

   internal static unsafe std.xj* InitDomainIterator(
      std.xj* iterator,
      std.qg* _Parg,
      std._Container_base0* _Pvector)
   {
      *(int*)iterator = (int)_Parg;
      return iterator;
   }

   internal static unsafe std.qg** ReadDomainVectorLast(
      std.ng* domains)
   {
      return (std.qg**)((System.IntPtr)domains + 4);
   }

   internal static unsafe void CopyDomainIterator(
      std.gy* iterator,
      std.gy* _Right)
   {
   }

   internal static unsafe std.gy* InitDomainIterator(
      std.gy* iterator,
      std.qg* _Parg,
      std._Container_base0* _Pvector)
   {
      *(int*)iterator = (int)_Parg;
      return iterator;
   }

   internal static unsafe void ReleaseDomainWithNotify(
      ij* owner,
      std.qg* item)
   {
      // The same per-element steps as the loop in ClearDomains, applied to one element and without
      // releasing its reference.
      gbc((im*)((System.IntPtr)owner + 24), item);
      gbt(item);
   }

   internal static unsafe xClientWithEmailAPI.bc.__l2.apx* Forward(
      xClientWithEmailAPI.bc.__l2.apx* _Arg)
   {
      return _Arg;
   }

   internal static unsafe void SetExtraLockHandlerPtr(
      std.apw* ptr,
      xClientWithEmailAPI.eExtraLockChangeHandler* _Px,
      std._Ref_count_base* _Rx)
   {
      *(int*)ptr = (int)_Px;
      *(int*)((System.IntPtr)ptr + 4) = (int)_Rx;
   }

   internal static unsafe void DestroyDomainRange(
      std.qg* _First,
      std.qg* _Last,
      std.qh* _Al,
      std.ck tag)
   {
      // Same loop as the three-argument overload. The tag selects this overload and is otherwise
      // unused.
      if ((System.IntPtr)_First != (System.IntPtr)_Last)
      {
         std.qg* item = _First;
         do
         {
            uint refCount = (uint)(*(int*)((System.IntPtr)item + 4));
            if (refCount != 0u)
            {
               ReleaseReference(refCount);
            }
            item = (std.qg*)((System.IntPtr)item + 8);
         } while ((System.IntPtr)item != (System.IntPtr)_Last);
      }
   }

   internal static unsafe xClientWithEmailAPI.eExtraLockChangeHandler** Forward(
      xClientWithEmailAPI.eExtraLockChangeHandler** _Arg)
   {
      return _Arg;
   }

   internal static unsafe std.sq* Forward(
      std.sq* _Val)
   {
      return _Val;
   }

   internal static unsafe std.apw* Forward(
      std.apw* _Arg)
   {
      return _Arg;
   }

   internal static unsafe void MoveExtraLockHandlerPtr(
      std.aqe* target,
      std.aqe* _Right)
   {
      *(int*)target = *(int*)_Right;
      *(int*)((System.IntPtr)target + 4) = *(int*)((System.IntPtr)_Right + 4);
      *(int*)_Right = 0;
      *(int*)((System.IntPtr)_Right + 4) = 0;
   }

   internal static unsafe void DestroyExtraLockHandlerStorage(
      std.aqh* storage)
   {
   }

   /// <summary>
   /// The impl is 8 bytes: a leading word, then the 4-byte lambda at offset 4. It is freed only
   /// when _Dealloc is true.
   /// </summary>
   internal static unsafe void DestroyLambdaImpl(
      std.aqi* impl,
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Dealloc)
   {
      if (_Dealloc)
      {
         delete((void*)impl, 8u);
      }
   }

   internal static unsafe void* GetLambdaTarget(
      std.aqi* impl)
   {
      // The lambda sits 4 bytes in, after the impl's leading word.
      return (void*)((System.IntPtr)impl + 4);
   }

   internal static unsafe void SetExtraLockHandlerPtr(
      std.aqe* ptr,
      xClientWithEmailAPI.eExtraLockChangeHandler* _Other_ptr,
      std._Ref_count_base* _Other_rep)
   {
      *(int*)ptr = (int)_Other_ptr;
      *(int*)((System.IntPtr)ptr + 4) = (int)_Other_rep;
   }

   internal static unsafe std.qg* Forward(
      std.qg* _Arg)
   {
      return _Arg;
   }

   internal static unsafe void ReleaseDomain(
      ij* owner,
      std.qg* _item)
   {
      // Unlike ReleaseDomainWithNotify, owner is unused and gbc is not called.
      gbt(_item);
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool IsCallable(
      xClientWithEmailAPI.bc.__l2.apx* _Arg)
   {
      // Returns true for every argument.
      return true;
   }

   internal static unsafe void InvokeLambdaImpl(
      std.aqi* impl,
      std.ajq* account)
   {
      // Passes the lambda at offset 4, matching GetLambdaTarget, together with the account.
      gce((xClientWithEmailAPI.bc.__l2.apx*)((System.IntPtr)impl + 4), account);
   }

   internal static unsafe xClientWithEmailAPI.bc.__l2.apx* AddressOf(
      xClientWithEmailAPI.bc.__l2.apx* _Arg)
   {
      return _Arg;
   }

   internal static unsafe void BindExtraLockOwner(
      std.apw* _This,
      xClientWithEmailAPI.eExtraLockChangeHandler* _Ptr)
   {
   }

   internal static unsafe std.qg* AddressOf(
      std.qg* _Ptr)
   {
      return _Ptr;
   }

   internal static unsafe void DestroyDomain(
      std.qh* allocator,
      std.qg* _Ptr)
   {
      // Releases the element's control block if there is one. The allocator is unused and the
      // element's words stay as they were.
      uint refCount = (uint)(*(int*)((System.IntPtr)_Ptr + 4));
      if (refCount != 0u)
      {
         ReleaseReference(refCount);
      }
   }

   internal static unsafe xClientWithEmailAPI.bc.__l2.apx* PassThrough(
      xClientWithEmailAPI.bc.__l2.apx* _Val)
   {
      return _Val;
   }

   internal static unsafe void* DeleteDomain(
      std.qg* domain,
      uint flags)
   {
      // Same conditional release as DestroyDomain, followed by an optional free.
      uint refCount = (uint)(*(int*)((System.IntPtr)domain + 4));
      if (refCount != 0u)
      {
         ReleaseReference(refCount);
      }
      // Bit 0 of flags frees the 8-byte element itself; other bits have no effect.
      if ((flags & 1u) != 0u)
      {
         delete((void*)domain, 8u);
      }
      return (void*)domain;
   }

   internal static unsafe std.aqg* Forward(
      std.aqg* impl)
   {
      return impl;
   }

   internal static unsafe void SwapDomainPtr(
      std.qg* ptr,
      std.qg* _Other)
   {
      // Exchanges the domain pointer words, then the control-block words. No counts change.
      xBase.eUserServiceDomain* domain = (xBase.eUserServiceDomain*)(*(int*)ptr);
      *(int*)ptr = *(int*)_Other;
      *(int*)_Other = (int)domain;
      std._Ref_count_base* counter = (std._Ref_count_base*)(*(int*)((System.IntPtr)ptr + 4));
      *(int*)((System.IntPtr)ptr + 4) = *(int*)((System.IntPtr)_Other + 4);
      *(int*)((System.IntPtr)_Other + 4) = (int)counter;
   }

   internal static unsafe std.qg* ResetDomainPtr(
      std.qg* ptr)
   {
      *(int*)ptr = 0;
      *(int*)((System.IntPtr)ptr + 4) = 0;
      return ptr;
   }

   internal static unsafe void SwapDomainPtr(
      std.ya* ptr,
      std.ya* _Right)
   {
      xBase.eUserServiceDomain* domain = (xBase.eUserServiceDomain*)(*(int*)ptr);
      *(int*)ptr = *(int*)_Right;
      *(int*)_Right = (int)domain;
      std._Ref_count_base* counter = (std._Ref_count_base*)(*(int*)((System.IntPtr)ptr + 4));
      *(int*)((System.IntPtr)ptr + 4) = *(int*)((System.IntPtr)_Right + 4);
      *(int*)((System.IntPtr)_Right + 4) = (int)counter;
   }

   internal static unsafe std.ajq* Forward(
      std.ajq* _Arg)
   {
      return _Arg;
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool IsCallable(
      xClientWithEmailAPI.bc.__l2.apx* lambda,
      std.ck tag)
   {
      return true;
   }

   internal static unsafe void InvokeExtraLockLambda(
      xClientWithEmailAPI.bc.__l2.apx* lambda,
      std.ajq* account)
   {
      // Calls gce directly on the lambda; the impl-based path reaches the same call through
      // InvokeLambdaImpl.
      gce(lambda, account);
   }

   internal static unsafe void BindExtraLockOwner(
      std.apw* owner,
      xClientWithEmailAPI.eExtraLockChangeHandler* handler,
      std.ck tag)
   {
   }

   internal static unsafe xClientWithEmailAPI.bc.__l2.apx* MoveValue(
      xClientWithEmailAPI.bc.__l2.apx* _Arg)
   {
      return _Arg;
   }

   internal static unsafe void SwapPointers(
      xBase.eUserServiceDomain** _Left,
      xBase.eUserServiceDomain** _Right)
   {
      xBase.eUserServiceDomain* held = *_Left;
      *_Left = *_Right;
      *_Right = held;
   }

   internal static unsafe xClientWithEmailAPI.bc.__l2.apx* DecayValue(
      xClientWithEmailAPI.bc.__l2.apx* _Arg)
   {
      return _Arg;
   }

   internal static unsafe void CallExtraLockLambda(
      xClientWithEmailAPI.bc.__l2.apx* _Obj,
      std.ajq* account)
   {
      gce(_Obj, account);
   }

   internal static unsafe xBase.eUserServiceDomain** Forward(
      xBase.eUserServiceDomain** _Arg)
   {
      return _Arg;
   }

   /// <summary>
   /// Moves the two-word account pointer: target takes both words and _Right is zeroed. Any
   /// reference target held is overwritten without release.
   /// </summary>
   internal static unsafe std.ajq* MoveAccountPtr(
      std.ajq* target,
      std.ajq* _Right)
   {
      *(int*)target = *(int*)_Right;
      *(int*)((System.IntPtr)target + 4) = *(int*)((System.IntPtr)_Right + 4);
      *(int*)_Right = 0;
      *(int*)((System.IntPtr)_Right + 4) = 0;
      return target;
   }

   internal static unsafe std.ajq* AddressOf(
      std.ajq* _Arg)
   {
      return _Arg;
   }

   internal static unsafe void MoveAccountPtr(
      std.ajw* target,
      std.ajw* _Right)
   {
      *(int*)target = *(int*)_Right;
      *(int*)((System.IntPtr)target + 4) = *(int*)((System.IntPtr)_Right + 4);
      *(int*)_Right = 0;
      *(int*)((System.IntPtr)_Right + 4) = 0;
   }

   internal static unsafe std.hq* GetLinkAddress(
      xRD.eLink* link)
   {
      // The link address string is at offset 12.
      return (std.hq*)((System.IntPtr)link + 12);
   }

   internal static unsafe void SetStateListener(
      xClientWithEmailAPI.eRDStateHandler* handler,
      xClientWithEmailAPI.iListener<xClientInterfaces.RDStateChangeEventArgs> _listener)
   {
      // The state handler keeps its holder at offset 4. The listener is converted with as, so one
      // that does not implement iRDAccountListener reaches ggj as null.
      ggj((msclr.arg*)((System.IntPtr)handler + 4), (object)_listener as xClientWithEmailAPI.iRDAccountListener);
   }

   internal static unsafe void ClearStateListener(
      xClientWithEmailAPI.eRDStateHandler* handler)
   {
      msclr.arg* listener = (msclr.arg*)((System.IntPtr)handler + 4);
      // Calls gfe on the holder, then gff with null. No dispose step appears here.
      gfe((arm*)listener);
      gff((arm*)listener, null);
   }

   internal static unsafe void SetLogoutListener(
      xClientWithEmailAPI.eRDLogoutHandler* handler,
      xClientWithEmailAPI.iListener<xClientWithEmailAPI.LogoutCompleteEventArgs> _listener)
   {
      // The logout handler also keeps its holder at offset 4.
      ggi((msclr.arf*)((System.IntPtr)handler + 4), _listener);
   }

   internal static unsafe void ClearLogoutListener(
      xClientWithEmailAPI.eRDLogoutHandler* handler)
   {
      msclr.arf* listener = (msclr.arf*)((System.IntPtr)handler + 4);
      // The same two-step clear as ClearStateListener, using gey and gez on the logout holder.
      gey((arl*)listener);
      gez((arl*)listener, null);
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   internal static unsafe bool PhoneCodeIteratorsDiffer(
      std.are* iterator,
      std.are* _Right)
   {
      // Phone-code iterators are one word holding an element address and are compared by address.
      return *(int*)iterator != *(int*)_Right;
   }

   internal static unsafe std.are* AdvancePhoneCodeIterator(
      std.are* iterator)
   {
      *(int*)iterator = *(int*)iterator + 48;
      return iterator;
   }

   internal static unsafe xRD.eCountryPhoneCode* DereferencePhoneCodeIterator(
      std.are* iterator)
   {
      return (xRD.eCountryPhoneCode*)(*(int*)iterator);
   }

   internal static unsafe xClientWithEmailAPI.iListener<xClientWithEmailAPI.LogoutCompleteEventArgs> ReleaseLogoutListener(
      msclr.arf* holder)
   {
      // Reads the current value through gey, then passes null to gez, and returns the value read
      // before that.
      xClientWithEmailAPI.iListener<xClientWithEmailAPI.LogoutCompleteEventArgs> listener = gey((arl*)holder);
      gez((arl*)holder, null);
      return listener;
   }
}
