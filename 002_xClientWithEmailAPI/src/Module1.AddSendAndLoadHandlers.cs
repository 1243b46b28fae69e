/*
 * Bridges native handler objects and managed event listeners. A native shared-pointer pair is
 * eight bytes: a 32-bit object pointer at offset 0 and a 32-bit control-block pointer at offset 4.
 * The helpers reset, swap, move, read and release such pairs, and ReleaseReference is called only
 * when the control-block word is nonzero. A managed listener is kept in a slot that stores a
 * GCHandle as an int: exv or eyp allocate the handle, eym reads its target, eyn and ezk replace
 * the target, and eyo frees it, so a slot must be allocated before it is read or written. The Init
 * and Release methods fill and clear these slots, and the On methods convert native results and
 * raise the listener's event only when a listener is present.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Resets the pair at self to empty by zeroing both the object word and the control-block word,
    /// then returns self so the call can serve as construction. evk, evl, evm, eyf, eyi, exx, ezd,
    /// eze and ezv do the same for their own pair types.
    /// </summary>
    internal unsafe static std.ajp* evh(std.ajp* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Reports whether the pair holds an object by testing word 0 alone. The control-block word is
    /// ignored, so a pair of {0, 0x1234} gives false and {0x5000, 0} gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool evi(std.ajo* self)
    {
        int isSet;
        if (*(int*)self == 0)
        {
            isSet = 0;
        }
        else
        {
            isSet = 1;
        }
        return (byte)isSet != 0;
    }
    internal unsafe static std.ajo* evk(std.ajo* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal unsafe static std.ajy* evl(std.ajy* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal unsafe static std.ajx* evm(std.ajx* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// Reinterprets the pointer as another pair type without reading or changing any memory. evp
    /// does the same for its types.
    /// </summary>
    internal unsafe static std.akt* evn(std.akx* self)
    {
        return (std.akt*)self;
    }
    /// <summary>
    /// Does nothing with either argument, so a call has no effect.
    /// </summary>
    internal unsafe static void evo(std.akl* self, std.akl* _Right)
    {
        return;
    }
    internal unsafe static std.akv* evp(std.aky* self)
    {
        return (std.akv*)self;
    }
    internal unsafe static void evq(std.akm* self, std.akm* _Right)
    {
        return;
    }
    /// <summary>
    /// Follows the same steps as ezk below, with euz for the read and eva for the store. Assigning
    /// the object already held does nothing. Otherwise a non-null old listener that implements
    /// IDisposable is disposed before the new one is stored.
    /// </summary>
    internal unsafe static void evr(msclr.akn* self, xClientWithEmailAPI.iSendEventsListener _new_ptr)
    {
        if ((object)euz((akw*)self) != (object)_new_ptr)
        {
            int isSet;
            if (euz((akw*)self) == null)
            {
                isSet = 0;
            }
            else
            {
                isSet = 1;
            }
            if ((byte)isSet != 0)
            {
                IDisposable disposable = (object)euz((akw*)self) as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            eva((akw*)self, _new_ptr);
            return;
        }
    }
    /// <summary>
    /// Swaps two pairs word by word, first the object pointers and then the control-block pointers.
    /// No count changes; ownership only trades places. For example, {A, ca} and {B, cb} become {B,
    /// cb} and {A, ca}. evt, evu, evv, ezl, ezm, ezn and ezo follow the same steps.
    /// </summary>
    internal unsafe static void evs(std.ajp* self, std.ajp* _Other)
    {
        xClientWithEmail.iCryptomailExecutor_Sender* pointer = (xClientWithEmail.iCryptomailExecutor_Sender*)*(int*)self;
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)pointer;
        // The control-block words must be swapped along with the object words, so that each object
        // stays paired with its own count.
        std._Ref_count_base* refCount = (std._Ref_count_base*)*(int*)((IntPtr)self + 4);
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Other + 4);
        *(int*)((IntPtr)_Other + 4) = (int)refCount;
    }
    internal unsafe static void evt(std.ajo* self, std.ajo* _Other)
    {
        xClientWithEmailAPI.eSendHandler* pointer = (xClientWithEmailAPI.eSendHandler*)*(int*)self;
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)*(int*)((IntPtr)self + 4);
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Other + 4);
        *(int*)((IntPtr)_Other + 4) = (int)refCount;
    }
    internal unsafe static void evu(std.ajx* self, std.ajx* _Right)
    {
        xClientWithEmailAPI.eSendHandler* pointer = (xClientWithEmailAPI.eSendHandler*)*(int*)self;
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)*(int*)((IntPtr)self + 4);
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)((IntPtr)_Right + 4) = (int)refCount;
    }
    internal unsafe static void evv(std.ajy* self, std.ajy* _Right)
    {
        xClientWithEmail.iCryptomailExecutor_Sender* pointer = (xClientWithEmail.iCryptomailExecutor_Sender*)*(int*)self;
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)*(int*)((IntPtr)self + 4);
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)((IntPtr)_Right + 4) = (int)refCount;
    }
    /// <summary>
    /// Returns the object pointer in word 0 without touching the count. The pair keeps ownership,
    /// so the caller gets a borrowed pointer. evx, ewa, eyj and eyl read word 0 the same way.
    /// </summary>
    internal unsafe static xClientWithEmail.iCryptomailExecutor_Sender* evw(std.ajp* self)
    {
        return (xClientWithEmail.iCryptomailExecutor_Sender*)*(int*)self;
    }
    internal unsafe static xClientWithEmail.iAttachmentUpload* evx(std.aki* self)
    {
        return (xClientWithEmail.iAttachmentUpload*)*(int*)self;
    }
    internal unsafe static xClientWithEmail.iAttachmentUpload* ewa(std.aki* self)
    {
        return (xClientWithEmail.iAttachmentUpload*)*(int*)self;
    }
    /// <summary>
    /// Returns its argument unchanged. ewd, ewo, ewp, ewq, fac, fad and fae are the same kind of
    /// forwarding call.
    /// </summary>
    internal unsafe static std.akv* ewc(std.akv* _Val)
    {
        return _Val;
    }
    internal unsafe static std.akt* ewd(std.akt* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Swaps two plain pointers through a temporary. No control block is involved, so no reference
    /// is released or added.
    /// </summary>
    internal unsafe static void ewg(xClientWithEmailAPI.eSendHandler** _Left, xClientWithEmailAPI.eSendHandler** _Right)
    {
        xClientWithEmailAPI.eSendHandler* temp = (xClientWithEmailAPI.eSendHandler*)*(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)temp;
    }
    internal unsafe static void ewh(xClientWithEmail.iCryptomailExecutor_Sender** _Left, xClientWithEmail.iCryptomailExecutor_Sender** _Right)
    {
        xClientWithEmail.iCryptomailExecutor_Sender* temp = (xClientWithEmail.iCryptomailExecutor_Sender*)*(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)temp;
    }
    /// <summary>
    /// Returns the address 12 bytes past self, not a value read from there, so the handler object
    /// lives inside the same allocation. ezy does the same for the add handler.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eSendHandler* ewk(std.akz* self)
    {
        return (xClientWithEmailAPI.eSendHandler*)((IntPtr)self + 12);
    }
    /// <summary>
    /// Moves a pair: both words are copied from _Right, then _Right is zeroed, so exactly one pair
    /// holds the reference and no count changes. For example, self becomes {A, ca} and _Right
    /// becomes {0, 0}. Any old contents of self are overwritten without being passed to
    /// ReleaseReference.
    /// </summary>
    internal unsafe static std.ajo* hms(std.ajo* self, std.ajo* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    /// <summary>
    /// Writes _Px and _Rx straight into the two words. The previous contents are overwritten as
    /// they stand and are not released. faa, ewu and fai do the same.
    /// </summary>
    internal unsafe static void ewm(std.ajo* self, xClientWithEmailAPI.eSendHandler* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)self = (int)_Px;
        *(int*)((IntPtr)self + 4) = (int)_Rx;
    }
    internal unsafe static xClientWithEmailAPI.eSendHandler** ewo(xClientWithEmailAPI.eSendHandler** _Arg)
    {
        return _Arg;
    }
    internal unsafe static xClientWithEmail.iCryptomailExecutor_Sender** ewp(xClientWithEmail.iCryptomailExecutor_Sender** _Arg)
    {
        return _Arg;
    }
    internal unsafe static std.ajo* ewq(std.ajo* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Same move as hms without returning self. faf matches it for the add-handler pair.
    /// </summary>
    internal unsafe static void ewr(std.ajx* self, std.ajx* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return;
    }
    /// <summary>
    /// Has no effect. ewv, eww, fah, faj and fak are empty in the same way.
    /// </summary>
    internal unsafe static void ewt(std.akz* self)
    {
        return;
    }
    internal unsafe static void ewu(std.ajx* self, xClientWithEmailAPI.eSendHandler* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        *(int*)self = (int)_Other_ptr;
        *(int*)((IntPtr)self + 4) = (int)_Other_rep;
        return;
    }
    internal unsafe static void ewv(std.ajo* _This, xClientWithEmailAPI.eSendHandler* _Ptr)
    {
        return;
    }
    internal unsafe static void eww(std.ajo* target, xClientWithEmailAPI.eSendHandler* pointer, std.ck tag)
    {
        return;
    }
    /// <summary>
    /// True when the byte at offset 8 of the link is nonzero; only that one byte is read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ewz(xRD.eLink* self)
    {
        return *(byte*)((IntPtr)self + 8) != 0;
    }
    /// <summary>
    /// Returns the address of the field at offset 8 of the delivery info. exb and exd do the same
    /// at offsets 32 and 60, while exc, exe and exf read values at 56, 88 and 96. These offsets
    /// have to match the native layout exactly.
    /// </summary>
    internal unsafe static std.hq* exa(xRD.eDeliveryInfo* self)
    {
        return (std.hq*)((IntPtr)self + 8);
    }
    internal unsafe static std.hq* exb(xRD.eDeliveryInfo* self)
    {
        return (std.hq*)((IntPtr)self + 32);
    }
    /// <summary>
    /// The int at offset 56 is cast to the enum without a range check, so an unknown value passes
    /// through unchanged.
    /// </summary>
    internal unsafe static xBase.eAppTypeClient exc(xRD.eDeliveryInfo* self)
    {
        return (xBase.eAppTypeClient)(*(int*)((IntPtr)self + 56));
    }
    internal unsafe static std.hq* exd(xRD.eDeliveryInfo* self)
    {
        return (std.hq*)((IntPtr)self + 60);
    }
    /// <summary>
    /// Reads a signed 64-bit value and reinterprets it as ulong, so a stored -1 comes back as
    /// 18446744073709551615.
    /// </summary>
    internal unsafe static ulong exe(xRD.eDeliveryInfo* self)
    {
        return (ulong)(*(long*)((IntPtr)self + 88));
    }
    /// <summary>
    /// Reads the int at offset 96 and casts it to the status enum without checking it.
    /// </summary>
    internal unsafe static xRD.eResourceDeliveryStatus exf(xRD.eDeliveryInfo* self)
    {
        return (xRD.eResourceDeliveryStatus)(*(int*)((IntPtr)self + 96));
    }
    /// <summary>
    /// Stores the listener in the slot at offset 4 through ezk, which disposes a different listener
    /// already held there. The slot must already hold an allocated handle.
    /// </summary>
    internal unsafe static void InitAddHandler(xClientWithEmailAPI.eEAAddHandler* self, xClientWithEmailAPI.iListener<xClientInterfaces.EAAddStateChangeEventArgs> _listener)
    {
        Module1.ezk((msclr.alv*)((IntPtr)self + 4), _listener);
        return;
    }
    /// <summary>
    /// The listener read through eym is discarded, then eyn sets the handle's target to null. The
    /// GCHandle itself stays allocated, since only eyo frees it, and nothing is disposed here,
    /// unlike a replacement through ezk.
    /// </summary>
    internal unsafe static void ReleaseAddHandler(xClientWithEmailAPI.eEAAddHandler* self)
    {
        msclr.alv* root = (msclr.alv*)((IntPtr)self + 4);
        Module1.eym((alz*)root);
        Module1.eyn((alz*)root, null);
        return;
    }
    /// <summary>
    /// Returns before any conversion when the slot at offset 8 holds no listener, so fwf runs only
    /// when someone is listening. Otherwise each of the four native values goes through fwf into
    /// the event arguments, and the listener is read again to raise the event.
    /// </summary>
    internal unsafe static void OnAddStateChanged(xClientWithEmailAPI.eEAAddHandler* self, xClientWithEmail.iEAExecutor_Add.eState stateCurrent, xClientWithEmail.iEAExecutor_Add.eState statePrev, xClientWithEmail.eEmailConnectionFailReason error, std.hq* email)
    {
        int hasListener;
        if (Module1.eym((alz*)((IntPtr)self + 8)) == null)
        {
            hasListener = 0;
        }
        else
        {
            hasListener = 1;
        }
        if ((byte)((byte)hasListener == 0 ? 1 : 0) != 0)
        {
            return;
        }
        xClientInterfaces.EAAddStateChangeEventArgs args = new xClientInterfaces.EAAddStateChangeEventArgs(fwf(stateCurrent), fwf(statePrev), fwf(error), fwf(email));
        Module1.eym((alz*)((IntPtr)self + 8)).RaiseEvent(args);
        return;
    }
    /// <summary>
    /// Detaches the listener: it returns the current target and sets the handle's target to null.
    /// The caller takes the listener without Dispose being called, and the handle stays allocated.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.iListener<xClientInterfaces.EAAddStateChangeEventArgs> exr(msclr.alv* self)
    {
        xClientWithEmailAPI.iListener<xClientInterfaces.EAAddStateChangeEventArgs>
            listener = Module1.eym((alz*)self);
        Module1.eyn((alz*)self, null);
        return listener;
    }
    /// <summary>
    /// True when the slot holds no listener, the inverse of eyq.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool exs(msclr.alv* self)
    {
        int isSet;
        if (Module1.eym((alz*)self) == null)
        {
            isSet = 0;
        }
        else
        {
            isSet = 1;
        }
        return (byte)((byte)isSet == 0 ? 1 : 0) != 0;
    }
    /// <summary>
    /// Returns the current listener and leaves the slot unchanged.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.iListener<xClientInterfaces.EAAddStateChangeEventArgs> ext(msclr.alv* self)
    {
        return Module1.eym((alz*)self);
    }
    /// <summary>
    /// Assignment that goes through ezk, so the dispose-on-replace rule applies, and returns self
    /// for chaining. eyr is identical.
    /// </summary>
    internal unsafe static msclr.alv* exu(msclr.alv* self, xClientWithEmailAPI.iListener<xClientInterfaces.EAAddStateChangeEventArgs> _right)
    {
        Module1.ezk(self, _right);
        return self;
    }
    /// <summary>
    /// Allocates a new normal GCHandle for _ptr and stores its int value in word 0. Any earlier
    /// value in word 0 is overwritten as is. A null _ptr still gets a handle, with a null target.
    /// eyp performs the same steps.
    /// </summary>
    internal unsafe static msclr.alv* exv(msclr.alv* self, xClientWithEmailAPI.iListener<xClientInterfaces.EAAddStateChangeEventArgs> _ptr)
    {
        IntPtr handle = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(_ptr);
        *(int*)self = (int)handle.ToPointer();
        return self;
    }
    /// <summary>
    /// Releases the pair's reference when the control-block word at offset 4 is nonzero; an empty
    /// pair does nothing. Neither word is cleared afterwards. exy, eya, eyk, eys, eyt, eyu, eyv,
    /// eyw, eyz, ezc, ezf, ezg, ezh, ezi and ezj use the same pattern.
    /// </summary>
    internal unsafe static void exw(std.all* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    internal unsafe static void exy(std.aln* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    internal unsafe static void eya(std.alm* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    /// <summary>
    /// Releases the reference as exw does, then frees the 8 bytes of self with delete when bit 0 of
    /// flags is set. It returns self in every case. With flags 1 it releases and frees; with flags
    /// 0 or 2 it only releases, because only bit 0 is tested. eyc, eyd, eye, eyg and eyh behave the
    /// same.
    /// </summary>
    internal unsafe static void* eyb(std.alr* self, uint flags)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
        }
        if ((flags & 1) != 0)
        {
            delete((void*)self, 8);
        }
        return (void*)self;
    }
    internal unsafe static void* eyc(std.alq* self, uint flags)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
        }
        if ((flags & 1) != 0)
        {
            delete((void*)self, 8);
        }
        return (void*)self;
    }
    internal unsafe static void* eyd(std.alp* self, uint flags)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
        }
        if ((flags & 1) != 0)
        {
            delete((void*)self, 8);
        }
        return (void*)self;
    }
    internal unsafe static void* eye(std.alo* self, uint flags)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
        }
        if ((flags & 1) != 0)
        {
            delete((void*)self, 8);
        }
        return (void*)self;
    }
    internal unsafe static std.alw* eyf(std.alw* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal unsafe static void* eyg(std.all* self, uint flags)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
        }
        if ((flags & 1) != 0)
        {
            delete((void*)self, 8);
        }
        return (void*)self;
    }
    internal unsafe static void* eyh(std.alk* self, uint flags)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
        }
        if ((flags & 1) != 0)
        {
            delete((void*)self, 8);
        }
        return (void*)self;
    }
    internal unsafe static std.alx* eyi(std.alx* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal unsafe static xClientWithEmail.iEAExecutor_Add* eyj(std.aly* self)
    {
        return (xClientWithEmail.iEAExecutor_Add*)*(int*)self;
    }
    internal unsafe static void eyk(std.alw* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    internal unsafe static xClientWithEmailAPI.eEAAddHandler* eyl(std.alw* self)
    {
        return (xClientWithEmailAPI.eEAAddHandler*)*(int*)self;
    }

    /// <summary>
    /// Turns word 0 back into a GCHandle and casts its Target to the listener type. Converting a
    /// zero IntPtr to a GCHandle throws InvalidOperationException, so an empty slot fails here
    /// rather than returning null. A target of another type throws InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static xClientWithEmailAPI.iListener<xClientInterfaces.EAAddStateChangeEventArgs> eym(alz* self)
    {
        IntPtr pointer = new IntPtr(*(int*)self);
        GCHandle handle = (GCHandle)pointer;
        return (xClientWithEmailAPI.iListener<xClientInterfaces.EAAddStateChangeEventArgs>)handle.Target;
    }

    /// <summary>
    /// Changes the target of the existing handle in place. The handle value in word 0 stays the
    /// same, so every copy of that value sees the new target.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static alz* eyn(alz* self, xClientWithEmailAPI.iListener<xClientInterfaces.EAAddStateChangeEventArgs> target)
    {
        System.IntPtr pointer = new IntPtr(*(int*)self);
        GCHandle handle = (GCHandle)pointer;
        handle.Target = target;
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes word 0. After this, eym and eyn throw on the slot until exv or
    /// eyp allocates a handle again.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void eyo(alz* self)
    {
        System.IntPtr pointer = new IntPtr(*(int*)self);
        GCHandle handle = (GCHandle)pointer;
        handle.Free();
        *(int*)self = 0;
        return;
    }
    internal unsafe static alz* eyp(alz* self, xClientWithEmailAPI.iListener<xClientInterfaces.EAAddStateChangeEventArgs> target)
    {
        IntPtr handle = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(target);
        *(int*)self = (int)handle.ToPointer();
        return self;
    }
    /// <summary>
    /// True when a listener is present.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool eyq(msclr.alv* self)
    {
        int isSet;
        if (Module1.eym((alz*)self) == null)
        {
            isSet = 0;
        }
        else
        {
            isSet = 1;
        }
        return (byte)isSet != 0;
    }
    internal unsafe static msclr.alv* eyr(msclr.alv* self, xClientWithEmailAPI.iListener<xClientInterfaces.EAAddStateChangeEventArgs> _right)
    {
        Module1.ezk(self, _right);
        return self;
    }
    internal unsafe static void eys(std.alr* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    internal unsafe static void eyt(std.alq* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    internal unsafe static void eyu(std.alp* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    internal unsafe static void eyv(std.alx* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    internal unsafe static void eyw(std.alo* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    /// <summary>
    /// True when the object word is nonzero. eza performs the same test on its pair type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool eyx(std.all* self)
    {
        int isSet;
        if (*(int*)self == 0)
        {
            isSet = 0;
        }
        else
        {
            isSet = 1;
        }
        return (byte)isSet != 0;
    }
    internal unsafe static std.all* exx(std.all* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal unsafe static void eyz(std.ama* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool eza(std.alk* self)
    {
        int isSet;
        if (*(int*)self == 0)
        {
            isSet = 0;
        }
        else
        {
            isSet = 1;
        }
        return (byte)isSet != 0;
    }
    internal unsafe static void ezc(std.alk* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    internal unsafe static std.alk* ezd(std.alk* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal unsafe static std.aly* eze(std.aly* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal unsafe static void ezf(std.aly* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    internal unsafe static void ezg(std.amb* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    internal unsafe static void ezh(std.amc* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    internal unsafe static void ezi(std.amd* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    internal unsafe static void ezj(std.ame* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            ReleaseReference(refCount);
            return;
        }
    }
    /// <summary>
    /// Assigning the reference already held is a no-op, so re-assigning a listener never disposes
    /// it. Otherwise the old listener is disposed if it implements IDisposable, and then the new
    /// one is stored. For example, if the slot holds a disposable L1, assigning L2 disposes L1 and
    /// stores L2, and assigning null disposes L1 and stores null. If Dispose throws, the store is
    /// skipped and L1 remains in the slot.
    /// </summary>
    internal unsafe static void ezk(msclr.alv* self, xClientWithEmailAPI.iListener<xClientInterfaces.EAAddStateChangeEventArgs> _new_ptr)
    {
        if ((object)Module1.eym((alz*)self) != (object)_new_ptr)
        {
            int isSet;
            if (Module1.eym((alz*)self) == null)
            {
                isSet = 0;
            }
            else
            {
                isSet = 1;
            }
            if ((byte)isSet != 0)
            {
                IDisposable disposable = (object)Module1.eym((alz*)self) as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            Module1.eyn((alz*)self, _new_ptr);
            return;
        }
    }
    internal unsafe static void ezl(std.all* self, std.all* _Other)
    {
        xClientWithEmailAPI.eEAAddHandler* pointer = (xClientWithEmailAPI.eEAAddHandler*)*(int*)self;
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)*(int*)((IntPtr)self + 4);
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Other + 4);
        *(int*)((IntPtr)_Other + 4) = (int)refCount;
    }
    internal unsafe static void ezm(std.alk* self, std.alk* _Other)
    {
        xClientWithEmail.iEAExecutor_Add* pointer = (xClientWithEmail.iEAExecutor_Add*)*(int*)self;
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)*(int*)((IntPtr)self + 4);
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Other + 4);
        *(int*)((IntPtr)_Other + 4) = (int)refCount;
    }
    internal unsafe static void ezn(std.aly* self, std.aly* _Right)
    {
        xClientWithEmail.iEAExecutor_Add* pointer = (xClientWithEmail.iEAExecutor_Add*)*(int*)self;
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)*(int*)((IntPtr)self + 4);
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)((IntPtr)_Right + 4) = (int)refCount;
    }
    internal unsafe static void ezo(std.alw* self, std.alw* _Right)
    {
        xClientWithEmailAPI.eEAAddHandler* pointer = (xClientWithEmailAPI.eEAAddHandler*)*(int*)self;
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)*(int*)((IntPtr)self + 4);
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)((IntPtr)_Right + 4) = (int)refCount;
    }
    /// <summary>
    /// Swaps two plain executor pointers; no counts are touched. ezu does the same for handler
    /// pointers.
    /// </summary>
    internal unsafe static void ezt(xClientWithEmail.iEAExecutor_Add** _Left, xClientWithEmail.iEAExecutor_Add** _Right)
    {
        xClientWithEmail.iEAExecutor_Add* temp = (xClientWithEmail.iEAExecutor_Add*)*(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)temp;
    }
    internal unsafe static void ezu(xClientWithEmailAPI.eEAAddHandler** _Left, xClientWithEmailAPI.eEAAddHandler** _Right)
    {
        xClientWithEmailAPI.eEAAddHandler* temp = (xClientWithEmailAPI.eEAAddHandler*)*(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)temp;
    }
    internal unsafe static std.ama* ezv(std.ama* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal unsafe static xClientWithEmailAPI.eEAAddHandler* ezy(std.amf* self)
    {
        return (xClientWithEmailAPI.eEAAddHandler*)((IntPtr)self + 12);
    }
    internal unsafe static std.all* hmt(std.all* self, std.all* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    internal unsafe static void faa(std.all* self, xClientWithEmailAPI.eEAAddHandler* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)self = (int)_Px;
        *(int*)((IntPtr)self + 4) = (int)_Rx;
    }
    internal unsafe static xClientWithEmail.iEAExecutor_Add** fac(xClientWithEmail.iEAExecutor_Add** _Arg)
    {
        return _Arg;
    }
    internal unsafe static xClientWithEmailAPI.eEAAddHandler** fad(xClientWithEmailAPI.eEAAddHandler** _Arg)
    {
        return _Arg;
    }
    internal unsafe static std.all* fae(std.all* _Arg)
    {
        return _Arg;
    }
    internal unsafe static void faf(std.alw* self, std.alw* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return;
    }
    internal unsafe static void fah(std.amf* self)
    {
        return;
    }
    internal unsafe static void fai(std.alw* self, xClientWithEmailAPI.eEAAddHandler* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        *(int*)self = (int)_Other_ptr;
        *(int*)((IntPtr)self + 4) = (int)_Other_rep;
        return;
    }
    internal unsafe static void faj(std.all* _This, xClientWithEmailAPI.eEAAddHandler* _Ptr)
    {
        return;
    }
    internal unsafe static void fak(std.all* target, xClientWithEmailAPI.eEAAddHandler* pointer, std.ck tag)
    {
        return;
    }
    /// <summary>
    /// Stores the listener through ffz after casting it with as, so a listener that does not
    /// implement iLoadEventsListener is stored as null.
    /// </summary>
    internal unsafe static void InitLoadHandler(xClientWithEmailAPI.eLoadHandler* self, xClientWithEmailAPI.iListener<EventArgs> _listener)
    {
        Module1.ffz((msclr.amt*)((IntPtr)self + 4), _listener as xClientWithEmailAPI.iLoadEventsListener);
    }
    /// <summary>
    /// Reads the load slot, then clears its target. The handle stays allocated and nothing is
    /// disposed.
    /// </summary>
    internal unsafe static void ReleaseLoadHandler(xClientWithEmailAPI.eLoadHandler* self)
    {
        msclr.amt* root = (msclr.amt*)((IntPtr)self + 4);
        Module1.fet((anf*)root);
        Module1.feu((anf*)root, null);
        return;
    }
    /// <summary>
    /// Stores the listener through ffy without any type cast, unlike the load and attachment
    /// handlers.
    /// </summary>
    internal unsafe static void InitRecallHandler(xClientWithEmailAPI.eRecallHandler* self, xClientWithEmailAPI.iListener<xClientInterfaces.CCryptoRecallEventArgs> _listener)
    {
        Module1.ffy((msclr.ams*)((IntPtr)self + 4), _listener);
        return;
    }
    internal unsafe static void ReleaseRecallHandler(xClientWithEmailAPI.eRecallHandler* self)
    {
        msclr.ams* root = (msclr.ams*)((IntPtr)self + 4);
        Module1.fel((ane*)root);
        Module1.fem((ane*)root, null);
        return;
    }
    /// <summary>
    /// Returns early when the slot at offset 8 holds no listener. Otherwise the link is built from
    /// the field at offset 48 of _link through fwf, the result goes through fwf, and gnr produces
    /// the DateTime from _recalledDT. The event is then raised with all three values.
    /// </summary>
    internal unsafe static void OnResourceRecalled(xClientWithEmailAPI.eRecallHandler* self, xRD.eLink* _link, ulong _recalledDT, xRD.eResourceRecallResult _result)
    {
        xClientWithEmailAPI.eRecallHandler* handler = (xClientWithEmailAPI.eRecallHandler*)((IntPtr)self + 8);
        int hasListener;
        if (Module1.fel((ane*)handler) == null)
        {
            hasListener = 0;
        }
        else
        {
            hasListener = 1;
        }
        if ((byte)((byte)hasListener == 0 ? 1 : 0) != 0)
        {
            return;
        }
        xClientWithEmailAPI.eStealthLink link = new xClientWithEmailAPI.eStealthLink(fwf((std.hq*)((IntPtr)_link + 48)));
        xClientInterfaces.eRDResourceRecallResult result = fwf(_result);
        System.DateTime recalled = gnr(_recalledDT);
        xClientInterfaces.CCryptoRecallEventArgs args = new xClientInterfaces.CCryptoRecallEventArgs(link, recalled, result);
        Module1.fel((ane*)handler).RaiseEvent(args);
        return;
    }
    internal unsafe static void InitDeliveryInfosHandler(xClientWithEmailAPI.eDeliveryInfosHandler* self, xClientWithEmailAPI.iListener<xClientInterfaces.CCryptoDeliveryInfosGetEventArgs> _listener)
    {
        Module1.ffx((msclr.amr*)((IntPtr)self + 4), _listener);
        return;
    }
    internal unsafe static void ReleaseDeliveryInfosHandler(xClientWithEmailAPI.eDeliveryInfosHandler* self)
    {
        msclr.amr* root = (msclr.amr*)((IntPtr)self + 4);
        Module1.fef((anc*)root);
        Module1.feg((anc*)root, null);
        return;
    }
    /// <summary>
    /// Follows the same steps as OnResourceRecalled, but with no timestamp: a link from offset 48
    /// of _link and the converted result.
    /// </summary>
    internal unsafe static void OnDeliveryInfosGot(xClientWithEmailAPI.eDeliveryInfosHandler* self, xRD.eLink* _link, xRD.eResourceInfosGetResult _result)
    {
        xClientWithEmailAPI.eDeliveryInfosHandler* handler = (xClientWithEmailAPI.eDeliveryInfosHandler*)((IntPtr)self + 8);
        int hasListener;
        if (fef((anc*)handler) == null)
        {
            hasListener = 0;
        }
        else
        {
            hasListener = 1;
        }
        if ((byte)((byte)hasListener == 0 ? 1 : 0) != 0)
        {
            return;
        }
        xClientWithEmailAPI.eStealthLink link = new xClientWithEmailAPI.eStealthLink(fwf((std.hq*)((IntPtr)_link + 48)));
        xClientInterfaces.eRDResourceInfosGetResult result = fwf(_result);
        xClientInterfaces.CCryptoDeliveryInfosGetEventArgs args = new xClientInterfaces.CCryptoDeliveryInfosGetEventArgs(link, result);
        fef((anc*)handler).RaiseEvent(args);
        return;
    }
    /// <summary>
    /// Casts the listener to eLoadExecutor with as, so any other listener type is stored as null.
    /// fdz, fea, fcc and fce read this slot with that type.
    /// </summary>
    internal unsafe static void InitDeliveryInfosAttachHandler(xClientWithEmailAPI.eDeliveryInfosAttachHandler* self, xClientWithEmailAPI.iListener<xClientInterfaces.CCryptoAttachmentDeliveryInfosGetEventArgs> _listener)
    {
        Module1.ffw((msclr.amq*)((IntPtr)self + 4), _listener as xClientWithEmailAPI.eLoadExecutor);
        return;
    }
    internal unsafe static void ReleaseDeliveryInfosAttachHandler(xClientWithEmailAPI.eDeliveryInfosAttachHandler* self)
    {
        msclr.amq* root = (msclr.amq*)((IntPtr)self + 4);
        Module1.fdz((anb*)root);
        Module1.fea((anb*)root, null);
        return;
    }
    /// <summary>
    /// Raises the event only when a listener is present and the link matches one of its
    /// attachments. A -1 from FindAttachmentIdByLink skips the event without any signal.
    /// </summary>
    internal unsafe static void OnAttachmentDeliveryInfosGot(xClientWithEmailAPI.eDeliveryInfosAttachHandler* self, xRD.eLink* _link, xRD.eResourceInfosGetResult _result)
    {
        xClientWithEmailAPI.eDeliveryInfosAttachHandler* handler = (xClientWithEmailAPI.eDeliveryInfosAttachHandler*)((IntPtr)self + 8);
        int hasListener;
        if (fdz((anb*)handler) == null)
        {
            hasListener = 0;
        }
        else
        {
            hasListener = 1;
        }
        if ((byte)((byte)hasListener == 0 ? 1 : 0) != 0)
        {
            return;
        }
        int attachmentId = FindAttachmentIdByLink(self, _link);
        if (attachmentId == -1)
        {
            return;
        }
        xClientWithEmailAPI.eStealthLink link = new xClientWithEmailAPI.eStealthLink(fwf((std.hq*)((IntPtr)_link + 48)));
        xClientInterfaces.eRDResourceInfosGetResult result = fwf(_result);
        xClientInterfaces.CCryptoAttachmentDeliveryInfosGetEventArgs args = new xClientInterfaces.CCryptoAttachmentDeliveryInfosGetEventArgs(attachmentId, link, result);
        fdz((anb*)handler).RaiseEvent(args);
        return;
    }
    /// <summary>
    /// Walks the listener's Attachments in order and compares the link from offset 48, converted
    /// through fwf, with each eAttachment's Link using ==. It returns the first matching Id, and -1
    /// for an empty collection or when nothing matches. The finally block disposes the enumerator
    /// on both the early return and the normal end, and the link is converted again on every step.
    /// </summary>
    internal unsafe static int FindAttachmentIdByLink(xClientWithEmailAPI.eDeliveryInfosAttachHandler* self, xRD.eLink* _link)
    {
        System.Collections.Generic.IEnumerator<xClientInterfaces.iAttachment> enumerator = fdz((anb*)((IntPtr)self + 8)).Attachments.GetEnumerator();
        xClientInterfaces.iAttachment attachment;
        try
        {
            while (enumerator.MoveNext())
            {
                attachment = enumerator.Current;
                if (fwf((std.hq*)((IntPtr)_link + 48)) == (attachment as xClientWithEmailAPI.eAttachment).Link)
                {
                    return attachment.Id;
                }

            }

        }
        finally
        {
            if (enumerator != null)
            {
                enumerator.Dispose();
            }

        }

        return -1;
    }
    /// <summary>
    /// Iterator inequality: true when the two cursors' words differ. Cursors at 0x1000 and 0x1008
    /// give true; two at 0x1000 give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fby(std.amp* self, std.amp* _Right)
    {
        return (byte)((byte)(*(int*)self == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }
    /// <summary>
    /// Advances the cursor by 8 bytes, one element, and returns self, so 0x1000 becomes 0x1008.
    /// </summary>
    internal unsafe static std.amp* fbz(std.amp* self)
    {
        *(int*)self = *(int*)self + 8;
        return self;
    }
    /// <summary>
    /// Returns the element pointer the cursor holds, without moving it.
    /// </summary>
    internal unsafe static std.amj* fca(std.amp* self)
    {
        return (std.amj*)*(int*)self;
    }
    /// <summary>
    /// Detaches the executor: it returns the current target and nulls it. Nothing is disposed, and
    /// the handle stays allocated.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eLoadExecutor fcc(msclr.amq* self)
    {
        xClientWithEmailAPI.eLoadExecutor executor = Module1.fdz((anb*)self);
        Module1.fea((anb*)self, null);
        return executor;
    }
    /// <summary>
    /// True when the slot is empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fcd(msclr.amq* self)
    {
        int isSet;
        if (Module1.fdz((anb*)self) == null)
        {
            isSet = 0;
        }
        else
        {
            isSet = 1;
        }
        return (byte)((byte)isSet == 0 ? 1 : 0) != 0;
    }
    /// <summary>
    /// Returns the current executor and leaves the slot unchanged.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eLoadExecutor fce(msclr.amq* self)
    {
        return Module1.fdz((anb*)self);
    }
    /// <summary>
    /// Assignment through ffw that returns self for chaining.
    /// </summary>
    internal unsafe static msclr.amq* fcf(msclr.amq* self, xClientWithEmailAPI.eLoadExecutor _right)
    {
        Module1.ffw(self, _right);
        return self;
    }
}
