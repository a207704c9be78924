using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;

namespace BririRo.Framework.SharedMemory
{
    /// <summary>
    /// Reads a struct of type T from a named shared-memory block that a game (or the game-side
    /// writer) creates. While the block cannot be opened every read gives default(T), and each read
    /// tries to open it again, so a game started after the reader is picked up.
    /// </summary>
    internal sealed class SharedMemoryReader<T> : IDisposable where T : struct
    {
        private static readonly int size = Marshal.SizeOf(typeof(T));

        private MemoryMappedFile file;
        private MemoryMappedViewAccessor view;

        public SharedMemoryReader(string name)
        {
            SourceName = name;
        }

        /// <summary>
        /// The name of the shared-memory block.
        /// </summary>
        public string SourceName { get; }

        /// <summary>
        /// When true the block is released after every read, so a game that quits or restarts
        /// is not held open: once its block is gone the reads give default(T).
        /// </summary>
        public bool AutoRelease { get; set; }

        /// <summary>
        /// The latest content of the block, or default(T) while it cannot be opened.
        /// </summary>
        public T Data
        {
            get
            {
                TryRead(out T data);
                return data;
            }
        }

        public void OpenSharedMemory()
        {
            Open();
        }

        /// <summary>
        /// Opens the block for reading; false when no block of that name exists.
        /// </summary>
        public bool Open()
        {
            if (view != null)
                return true;
            try
            {
                file = MemoryMappedFile.OpenExisting(SourceName, MemoryMappedFileRights.Read);
                view = file.CreateViewAccessor(0, 0, MemoryMappedFileAccess.Read);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                Release();
                return false;
            }
        }

        /// <summary>
        /// Copies the block into data; false (and default(T)) when it cannot be opened.
        /// </summary>
        public bool TryRead(out T data)
        {
            data = default(T);
            if (!Open())
                return false;
            try
            {
                // A block shorter than T leaves the rest of the struct zeroed.
                byte[] buffer = new byte[size];
                view.ReadArray(0, buffer, 0, (int)Math.Min(size, view.Capacity));
                GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                try
                {
                    data = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
                }
                finally
                {
                    handle.Free();
                }
                return true;
            }
            finally
            {
                if (AutoRelease)
                    Release();
            }
        }

        private void Release()
        {
            view?.Dispose();
            view = null;
            file?.Dispose();
            file = null;
        }

        public void Dispose()
        {
            Release();
        }
    }
}
