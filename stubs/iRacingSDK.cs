// Stands in for the iRacing SDK client (iRSDKSharp.iRacingSDK), which is not served here. It reads
// the memory-mapped file the simulator writes, laid out as the SDK's header, variable headers,
// session-info text and rotating value buffers; a test creates that map in its own process.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Text;

namespace iRSDKSharp
{
    public class iRacingSDK
    {
        public const string MemMapFileName = "Local\\IRSDKMemMapFileName";

        // Header: status, session-info update/length/offset, variable count and headers,
        // buffer count, then four {tickCount, bufOffset, pad, pad} entries from byte 48.
        private const int StatusOffset = 4, SessionInfoUpdateOffset = 12, SessionInfoLenOffset = 16,
            SessionInfoOffsetOffset = 20, NumVarsOffset = 24, VarHeaderOffsetOffset = 28, NumBufOffset = 32,
            VarBufOffset = 48, VarBufSize = 16, VarHeaderSize = 144, VarNameOffset = 16, VarNameLength = 32;
        private const int StatusConnected = 1;

        private MemoryMappedFile file;
        private MemoryMappedViewAccessor view;
        private readonly Dictionary<string, int> varHeaders = new Dictionary<string, int>();

        public bool IsInitialized { get; private set; }

        public iRSDKHeader Header { get; private set; }

        /// <summary>
        /// Opens the simulator's map; false while the simulator has not created it.
        /// </summary>
        public bool Startup()
        {
            Shutdown();
            try
            {
                file = MemoryMappedFile.OpenExisting(MemMapFileName, MemoryMappedFileRights.Read);
                view = file.CreateViewAccessor(0, 0, MemoryMappedFileAccess.Read);
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            int count = view.ReadInt32(NumVarsOffset), offset = view.ReadInt32(VarHeaderOffsetOffset);
            for (int i = 0; i < count; i++)
                varHeaders[ReadString(offset + i * VarHeaderSize + VarNameOffset, VarNameLength)] = offset + i * VarHeaderSize;
            Header = new iRSDKHeader(view);
            IsInitialized = true;
            return true;
        }

        public bool IsConnected()
        {
            return IsInitialized && (view.ReadInt32(StatusOffset) & StatusConnected) != 0;
        }

        public string GetSessionInfo()
        {
            return IsInitialized ? ReadString(view.ReadInt32(SessionInfoOffsetOffset), view.ReadInt32(SessionInfoLenOffset)) : null;
        }

        /// <summary>
        /// The named value from the newest buffer: bool, int (also bit fields), float, double or
        /// byte, an array of them when the variable has several entries, null when unknown.
        /// </summary>
        public object GetData(string name)
        {
            if (!IsInitialized || !varHeaders.TryGetValue(name, out int header))
                return null;
            int type = view.ReadInt32(header), offset = view.ReadInt32(header + 4), count = view.ReadInt32(header + 8);
            int latest = VarBufOffset;
            for (int i = 1; i < view.ReadInt32(NumBufOffset); i++)
                if (view.ReadInt32(VarBufOffset + i * VarBufSize) > view.ReadInt32(latest))
                    latest = VarBufOffset + i * VarBufSize;
            long position = view.ReadInt32(latest + 4) + offset;
            if (count == 1)
                return ReadValue(type, position);
            Array values = Array.CreateInstance(ReadValue(type, position).GetType(), count);
            for (int i = 0; i < count; i++)
                values.SetValue(ReadValue(type, position + i * ValueSize(type)), i);
            return values;
        }

        public void Shutdown()
        {
            IsInitialized = false;
            varHeaders.Clear();
            view?.Dispose();
            file?.Dispose();
            view = null;
            file = null;
        }

        private object ReadValue(int type, long position)
        {
            switch (type)
            {
                case 1: return view.ReadByte(position) != 0;
                case 2:
                case 3: return view.ReadInt32(position);
                case 4: return view.ReadSingle(position);
                case 5: return view.ReadDouble(position);
                default: return view.ReadByte(position);
            }
        }

        private static int ValueSize(int type)
        {
            return type == 5 ? 8 : type >= 2 ? 4 : 1;
        }

        private string ReadString(long position, int length)
        {
            byte[] bytes = new byte[length];
            view.ReadArray(position, bytes, 0, length);
            int end = Array.IndexOf(bytes, (byte)0);
            return Encoding.GetEncoding("ISO-8859-1").GetString(bytes, 0, end < 0 ? length : end);
        }
    }

    /// <summary>
    /// The map's header, read live.
    /// </summary>
    public class iRSDKHeader
    {
        private readonly MemoryMappedViewAccessor view;

        internal iRSDKHeader(MemoryMappedViewAccessor view)
        {
            this.view = view;
        }

        public int SessionInfoUpdate => view.ReadInt32(12);
    }
}
