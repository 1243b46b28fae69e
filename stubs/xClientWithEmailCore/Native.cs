// Stand-in for the native mail, crypto and secure-delivery core under the wrapper (which can't be had):
// its memory model. A native object is a block {GCHandle of the managed core object, reference count};
// a handle block (the wrapper's 2-word shared-pointer image) holds {object pointer, control pointer},
// and the control pointer is the object block itself, whose count ReleaseReference drops.
using System;
using System.Runtime.InteropServices;

namespace xClientWithEmail
{
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeObject
    {
        public IntPtr Handle;
        public IntPtr Refs;
    }

    public static unsafe class Native
    {
        public static void* Alloc(int size)
        {
            var p = (byte*)Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++) p[i] = 0;
            return p;
        }

        public static void Free(void* p)
        {
            if (p != null) Marshal.FreeHGlobal((IntPtr)p);
        }

        /// <summary>A new native object for a managed core object, with one reference.</summary>
        public static void* New(object target)
        {
            var o = (NativeObject*)Alloc(sizeof(NativeObject));
            o->Handle = GCHandle.ToIntPtr(GCHandle.Alloc(target));
            o->Refs = (IntPtr)1;
            return o;
        }

        public static T Get<T>(void* p) where T : class
        {
            var o = (NativeObject*)p;
            return o == null || o->Handle == IntPtr.Zero ? null : GCHandle.FromIntPtr(o->Handle).Target as T;
        }

        public static void AddRef(void* p)
        {
            var o = (NativeObject*)p;
            if (o != null) o->Refs = (IntPtr)((long)o->Refs + 1);
        }

        /// <summary>Drops one reference; the last one frees the object.</summary>
        public static void Release(void* p)
        {
            var o = (NativeObject*)p;
            if (o == null) return;
            o->Refs = (IntPtr)((long)o->Refs - 1);
            if ((long)o->Refs > 0) return;
            (Get<object>(o) as IDisposable)?.Dispose();
            GCHandle.FromIntPtr(o->Handle).Free();
            o->Handle = IntPtr.Zero;
            Free(o);
        }

        /// <summary>Fills a handle block with a new native object for the target (a new shared pointer).</summary>
        public static void Assign(void* block, object target)
        {
            void* obj = New(target);
            ((IntPtr*)block)[0] = (IntPtr)obj;
            ((IntPtr*)block)[1] = (IntPtr)obj;
        }

        /// <summary>Fills a handle block with a new reference to the object (a shared-pointer copy).</summary>
        public static void Share(void* block, void* obj)
        {
            AddRef(obj);
            ((IntPtr*)block)[0] = (IntPtr)obj;
            ((IntPtr*)block)[1] = (IntPtr)obj;
        }
    }
}

/// <summary>A native string: UTF-16 characters in native memory.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct NativeString
{
    public IntPtr Chars;

    public static unsafe void Assign(NativeString* s, string value)
    {
        if (s->Chars != IntPtr.Zero) Marshal.FreeHGlobal(s->Chars);
        s->Chars = value == null ? IntPtr.Zero : Marshal.StringToHGlobalUni(value);
    }

    public static unsafe string Read(NativeString* s)
    {
        return s == null || s->Chars == IntPtr.Zero ? string.Empty : Marshal.PtrToStringUni(s->Chars);
    }
}
