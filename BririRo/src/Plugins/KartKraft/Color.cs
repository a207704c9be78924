using Google.FlatBuffers;

namespace BririRo.Plugins.KartKraft
{
	/// <summary>
	/// Read-only view over the Color table a Vehicle points to; no colour field is read here.
	/// </summary>
	internal struct Color : IFlatbufferObject
	{
		private Table __p;
		public ByteBuffer ByteBuffer { get { return __p.bb; } }
		public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
		public Color __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }
	}
}
