/*
 * FlatBuffers accessors for the game's datagram. GetRootAsFrame positions a Frame on the root
 * table, Dash follows an offset to the nested Dashboard, and each getter looks its field up in the
 * table's vtable, returning 0 when the field was not written. The static Start, Add and End
 * methods build the same layout, so a buffer built with them reads back through the getters.
 */
using Google.FlatBuffers;

namespace BririRo.Plugins.KartKraft
{
	/// <summary>
	/// Root table of one telemetry datagram of the game; of its fields (timestamp, motion, dash)
	/// only the dashboard is read here.
	/// </summary>
	internal struct Frame : IFlatbufferObject
	{
		private Table __p;
		public ByteBuffer ByteBuffer { get { return __p.bb; } }
		public static Frame GetRootAsFrame(ByteBuffer _bb) { return GetRootAsFrame(_bb, new Frame()); }
		/// <summary>
		/// The int at Position is the root table's offset relative to that position. For example,
		/// Position 0 holding 12 puts the table at byte 12.
		/// </summary>
		public static Frame GetRootAsFrame(ByteBuffer _bb, Frame obj) { return obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb); }
		public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
		/// <summary>
		/// Frame is a struct, so __assign returns a copy bound to the table, and callers must use
		/// the returned value.
		/// </summary>
		public Frame __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

		/// <summary>
		/// Vtable offsets run 4 + 2 × index, so offset 8 is field index 2, the slot AddDash writes.
		/// An offset of 0 means the field is absent and gives null; otherwise __indirect follows
		/// the stored relative offset to the Dashboard table.
		/// </summary>
		public Dashboard? Dash { get { int o = __p.__offset(8); return o != 0 ? (Dashboard?)(new Dashboard()).__assign(__p.__indirect(o + __p.bb_pos), __p.bb) : null; } }

		/// <summary>
		/// The root table has three slots, and only index 2, the dashboard, is written here.
		/// </summary>
		public static void StartFrame(FlatBufferBuilder builder) { builder.StartTable(3); }
		public static void AddDash(FlatBufferBuilder builder, Offset<Dashboard> dashOffset) { builder.AddOffset(2, dashOffset.Value, 0); }
		public static Offset<Frame> EndFrame(FlatBufferBuilder builder) {
			int o = builder.EndTable();
			return new Offset<Frame>(o);
		}
	}

	/// <summary>
	/// The dashboard values: speed in m/s, pedals 0 to 1, gear -1 (reverse) upwards, lap times in
	/// seconds, lapCount the current lap (fields steer and bestLap are not read here).
	/// </summary>
	internal struct Dashboard : IFlatbufferObject
	{
		private Table __p;
		public ByteBuffer ByteBuffer { get { return __p.bb; } }
		public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
		public Dashboard __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

		/// <summary>
		/// Each getter's vtable offset is 4 + 2 × the index its Add method writes. For example,
		/// Gear's offset 14 is index 5.
		/// </summary>
		public float Speed { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : 0.0f; } }
		public float Rpm { get { int o = __p.__offset(6); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : 0.0f; } }
		public float Throttle { get { int o = __p.__offset(10); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : 0.0f; } }
		public float Brake { get { int o = __p.__offset(12); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : 0.0f; } }
		public sbyte Gear { get { int o = __p.__offset(14); return o != 0 ? __p.bb.GetSbyte(o + __p.bb_pos) : (sbyte)0; } }
		public int Pos { get { int o = __p.__offset(16); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : (int)0; } }
		public float CurrentLap { get { int o = __p.__offset(20); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : 0.0f; } }
		public float LastLap { get { int o = __p.__offset(22); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : 0.0f; } }
		public int LapCount { get { int o = __p.__offset(24); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : (int)0; } }

		/// <summary>
		/// The table has eleven slots. Indices 2 and 7 have no accessors here, and reserving their
		/// slots keeps the later fields at their indices.
		/// </summary>
		public static void StartDashboard(FlatBufferBuilder builder) { builder.StartTable(11); }
		/// <summary>
		/// The builder leaves out a value equal to the given default of 0 unless defaults are
		/// forced. The getters return that same 0, so the value reads back unchanged.
		/// </summary>
		public static void AddSpeed(FlatBufferBuilder builder, float speed) { builder.AddFloat(0, speed, 0.0f); }
		public static void AddRpm(FlatBufferBuilder builder, float rpm) { builder.AddFloat(1, rpm, 0.0f); }
		public static void AddThrottle(FlatBufferBuilder builder, float throttle) { builder.AddFloat(3, throttle, 0.0f); }
		public static void AddBrake(FlatBufferBuilder builder, float brake) { builder.AddFloat(4, brake, 0.0f); }
		public static void AddGear(FlatBufferBuilder builder, sbyte gear) { builder.AddSbyte(5, gear, 0); }
		public static void AddPos(FlatBufferBuilder builder, int pos) { builder.AddInt(6, pos, 0); }
		public static void AddCurrentLap(FlatBufferBuilder builder, float currentLap) { builder.AddFloat(8, currentLap, 0.0f); }
		public static void AddLastLap(FlatBufferBuilder builder, float lastLap) { builder.AddFloat(9, lastLap, 0.0f); }
		public static void AddLapCount(FlatBufferBuilder builder, int lapCount) { builder.AddInt(10, lapCount, 0); }
		public static Offset<Dashboard> EndDashboard(FlatBufferBuilder builder) {
			int o = builder.EndTable();
			return new Offset<Dashboard>(o);
		}
	}
}
