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
         return *((eExtraLockChangeHandler**)(this.ptr));
      }
      
      private unsafe void ReleaseOnFinalize() {
         std.NativeBlockHeader* block = this.ptr;
         if ((block != null)) {
            // The second word is the reference number; zero means none is held, so
            // ReleaseReference is skipped.
            IntPtr reference = *((IntPtr*)((byte*)block + IntPtr.Size));
            if ((reference != IntPtr.Zero)) {
               Module1.ReleaseReference(reference);
            }
            Module1.delete(((void*)(block)), (uint)(2 * IntPtr.Size));
            // Clearing ptr makes a second release do nothing.
            this.ptr = null;
         }
      }
      
      private unsafe void ReleaseOnDispose() {
         std.NativeBlockHeader* block = this.ptr;
         if ((block != null)) {
            IntPtr reference = *((IntPtr*)((byte*)block + IntPtr.Size));
            if ((reference != IntPtr.Zero)) {
               Module1.ReleaseReference(reference);
            }
            Module1.delete(((void*)(block)), (uint)(2 * IntPtr.Size));
            this.ptr = null;
         }
      }
      
      public unsafe eExtraLockChangeHandler* op_MemberSelection() {
         return *((eExtraLockChangeHandler**)(this.ptr));
      }
      
      public unsafe void reset() {
         std.NativeBlockHeader* block = this.ptr;
         // Nothing happens when there is no block or its target word is zero; otherwise the target
         // is detached before the old block is freed.
         if (((block != null) && (*((IntPtr*)(block)) != IntPtr.Zero))) {
            Module1.DetachTarget(block);
            std.NativeBlockHeader* current = this.ptr;
            if ((current != null)) {
               IntPtr reference = *((IntPtr*)((byte*)current + IntPtr.Size));
               if ((reference != IntPtr.Zero)) {
                  Module1.ReleaseReference(reference);
               }
               Module1.delete(((void*)(current)), (uint)(2 * IntPtr.Size));
            }
            // After reset, ptr holds a fresh block with both words zero, so Target returns null
            // until a new target is stored.
            std.NativeBlockHeader* created = ((std.NativeBlockHeader*)(Module1.@new((uint)(2 * IntPtr.Size))));
            if ((created != null)) {
               *((IntPtr*)(created)) = IntPtr.Zero;
               *((IntPtr*)((byte*)created + IntPtr.Size)) = IntPtr.Zero;
            }
            this.ptr = created;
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
