using Google.FlatBuffers;

namespace BririRo.Plugins.KartKraft
{
    /// <summary>
    /// Definition for a FlatBuffer Object.
    /// </summary>
    internal interface IFlatbufferObject
    {
        /// <summary>
        /// Binds the object to the table at offset _i within buffer _bb.
        /// </summary>
        void __init(int _i, ByteBuffer _bb);
        ByteBuffer ByteBuffer { get; }
    }
}
