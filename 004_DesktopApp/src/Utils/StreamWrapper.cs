/*
 * A COM IStream over the stream of an attachment's memory storage, for the shell preview handlers
 * that initialize with a stream (COMPreviewer). Read only: writing is not supported.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using xClientInterfaces;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;

namespace ControlsLibrary
{
    public class StreamWrapper : IStream, IDisposable
    {
        const int STGTY_STREAM = 2;

        private readonly iStorage storage;
        private Stream stream;

        public StreamWrapper(iStorage _storage)
        {
            storage = _storage;
            stream = _storage.CreateStream();
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int read = stream.Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero)
            {
                Marshal.WriteInt32(pcbRead, read);
            }
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            throw new NotSupportedException();
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            long position = stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero)
            {
                Marshal.WriteInt64(plibNewPosition, position);
            }
        }

        public void SetSize(long libNewSize)
        {
            throw new NotSupportedException();
        }

        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            byte[] buffer = new byte[Math.Max(0, Math.Min(cb, stream.Length - stream.Position))];
            int read = stream.Read(buffer, 0, buffer.Length);
            pstm.Write(buffer, read, pcbWritten);
            if (pcbRead != IntPtr.Zero)
            {
                Marshal.WriteInt64(pcbRead, read);
            }
        }

        public void Commit(int grfCommitFlags)
        {
        }

        public void Revert()
        {
        }

        public void LockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new NotSupportedException();
        }

        public void UnlockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new NotSupportedException();
        }

        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new STATSTG
            {
                type = STGTY_STREAM,
                cbSize = stream.Length,
            };
        }

        public void Clone(out IStream ppstm)
        {
            var clone = new StreamWrapper(storage);
            clone.stream.Position = stream.Position;
            ppstm = clone;
        }

        public void Dispose()
        {
            stream?.Dispose();
            stream = null;
        }
    }
}
