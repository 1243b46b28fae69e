/*
 * Owns a native two-word block whose first pointer-sized word points at an eExtraLockChangeHandler and
 * whose second word holds a reference number. Target and op_MemberSelection read the first word as
 * that pointer. Releasing drops the reference when it is nonzero, frees the block and nulls ptr.
 * Reset detaches a live target and replaces the block with a zeroed one.
 */
namespace xClientWithEmailAPI {
   using System;
   using System.Runtime.ExceptionServices;
   using global::xClientInterfaces;
   using global::xClientWithEmail;
   
   
   public sealed partial class NativeBlock : System.IDisposable {
      
      private unsafe std.NativeBlockHeader* ptr;
      
      public unsafe eExtraLockChangeHandler* Target() {
         eExtraLockChangeHandler* tmp = *((eExtraLockChangeHandler**)(this.ptr));
         return tmp;
      }
      
      private unsafe void ReleaseOnFinalize() {
         std.NativeBlockHeader* block = this.ptr;
         if ((block != null)) {
            // The word at offset 4 is the reference number; zero means none is held, so
            // ReleaseReference is skipped.
            IntPtr tmp1 = *((IntPtr*)((byte*)block + IntPtr.Size));
            if ((tmp1 != IntPtr.Zero)) {
               Module1.ReleaseReference(tmp1);
            }
            Module1.delete(((void*)(block)), (uint)(2 * IntPtr.Size));
            // Clearing ptr makes a second release do nothing.
            this.ptr = null;
         }
      }
      
      private unsafe void ReleaseOnDispose() {
         std.NativeBlockHeader* block = this.ptr;
         if ((block != null)) {
            IntPtr tmp1 = *((IntPtr*)((byte*)block + IntPtr.Size));
            if ((tmp1 != IntPtr.Zero)) {
               Module1.ReleaseReference(tmp1);
            }
            Module1.delete(((void*)(block)), (uint)(2 * IntPtr.Size));
            this.ptr = null;
         }
      }
      
      public unsafe eExtraLockChangeHandler* op_MemberSelection() {
         eExtraLockChangeHandler* tmp = *((eExtraLockChangeHandler**)(this.ptr));
         return tmp;
      }
      
      public unsafe void reset() {
         std.NativeBlockHeader* tmp0 = this.ptr;
         // Nothing happens when there is no block or its target word is zero; otherwise the target
         // is detached before the old block is freed.
         if (((tmp0 != null) && (*((IntPtr*)(tmp0)) != IntPtr.Zero))) {
            Module1.DetachTarget(tmp0);
            std.NativeBlockHeader* tmp3 = this.ptr;
            if ((tmp3 != null)) {
               IntPtr tmp6 = *((IntPtr*)((byte*)tmp3 + IntPtr.Size));
               if ((tmp6 != IntPtr.Zero)) {
                  Module1.ReleaseReference(tmp6);
               }
               Module1.delete(((void*)(tmp3)), (uint)(2 * IntPtr.Size));
            }
            // After reset, ptr holds a fresh block with both words zero, so Target returns null
            // until a new target is stored.
            std.NativeBlockHeader* tmp7 = ((std.NativeBlockHeader*)(Module1.@new((uint)(2 * IntPtr.Size))));
            if ((tmp7 != null)) {
               *((IntPtr*)(tmp7)) = IntPtr.Zero;
               *((IntPtr*)((byte*)tmp7 + IntPtr.Size)) = IntPtr.Zero;
            }
            this.ptr = tmp7;
         }
      }
      
      [HandleProcessCorruptedStateExceptions()]
      protected void Dispose(bool disposing) {
         // Disposer
         if ((disposing == true)) {
            this.ReleaseOnDispose();
         }
         else {
            this.ReleaseOnFinalize();
         }
      }
      
      public void Dispose() {
         this.Dispose(true);
         GC.SuppressFinalize(this);
      }
   }
}
