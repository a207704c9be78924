/*
 * Reads and writes one vehicle's record in a FlatBuffers buffer: the struct bound to a table
 * position gives typed fields, and the static builder methods write the same eight fields in the
 * same slot order. A field never written reads back as its default, so a reader cannot tell an
 * absent value from a real zero.
 */
using Google.FlatBuffers;

namespace BririRo.Plugins.KartKraft
{
	internal struct Vehicle : IFlatbufferObject
	{
		private Table __p;
		public ByteBuffer ByteBuffer { 
			get 
			{ 
return __p.bb; } }
		public static Vehicle GetRootAsVehicle(ByteBuffer _bb) { return GetRootAsVehicle(_bb, new Vehicle()); }
		public static Vehicle GetRootAsVehicle(ByteBuffer _bb, Vehicle obj) { 
// The four bytes at the buffer position hold the root table's offset relative to that position.
return obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb); }
		public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
		public Vehicle __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

		/// <summary>
		/// __offset looks the field up in the vtable, whose slots start at 4 and step by 2 per
		/// field index (index 0 gives 4, index 7 gives 18); 0 means absent.
		/// </summary>
		public VehicleState State { get { int o = __p.__offset(4); return o != 0 ? (VehicleState)__p.bb.GetSbyte(o + __p.bb_pos) : VehicleState.Idle; } }
		public float PosX { get { int o = __p.__offset(6); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : 0.0f; } }
		public float PosY { get { int o = __p.__offset(8); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : 0.0f; } }
		public float PosZ { get { int o = __p.__offset(10); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : 0.0f; } }
		public float Yaw { get { int o = __p.__offset(12); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : 0.0f; } }
		public int SessionPos { get { int o = __p.__offset(14); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : (int)0; } }
		/// <summary>
		/// Color is a separate table reached through __indirect; null when absent.
		/// </summary>
		public Color? Color { get { int o = __p.__offset(16); return o != 0 ? (Color?)(new Color()).__assign(__p.__indirect(o + __p.bb_pos), __p.bb) : null; } }
		public float NormalisedTrackPos { get { int o = __p.__offset(18); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : 0.0f; } }

		public static void StartVehicle(FlatBufferBuilder builder) { builder.StartTable(8); }
		/// <summary>
		/// Each field index matches a reader slot, and a value equal to the given default is not
		/// written.
		/// </summary>
		public static void AddState(FlatBufferBuilder builder, VehicleState state) { builder.AddSbyte(0, (sbyte)state, 0); }
		public static void AddPosX(FlatBufferBuilder builder, float posX) { builder.AddFloat(1, posX, 0.0f); }
		public static void AddPosY(FlatBufferBuilder builder, float posY) { builder.AddFloat(2, posY, 0.0f); }
		public static void AddPosZ(FlatBufferBuilder builder, float posZ) { builder.AddFloat(3, posZ, 0.0f); }
		public static void AddYaw(FlatBufferBuilder builder, float yaw) { builder.AddFloat(4, yaw, 0.0f); }
		public static void AddSessionPos(FlatBufferBuilder builder, int sessionPos) { builder.AddInt(5, sessionPos, 0); }
		public static void AddColor(FlatBufferBuilder builder, Offset<Color> colorOffset) { builder.AddOffset(6, colorOffset.Value, 0); }
		public static void AddNormalisedTrackPos(FlatBufferBuilder builder, float normalisedTrackPos) { builder.AddFloat(7, normalisedTrackPos, 0.0f); }
		public static Offset<Vehicle> EndVehicle(FlatBufferBuilder builder) {
			int o = builder.EndTable();
			return new Offset<Vehicle>(o);
		}
	}


}
