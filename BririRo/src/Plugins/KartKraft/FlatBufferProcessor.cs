using System;
using Google.FlatBuffers;

namespace BririRo.Plugins.KartKraft
{
	/// <summary>
	/// Turns one datagram (a Frame FlatBuffer) into Data.
	/// </summary>
	internal static class FlatBufferProcessor
	{
		/// <summary>
		/// Null when the datagram is too short to hold a root offset, cannot be read as a frame or its
		/// frame has no dashboard.
		/// </summary>
		public static Data Process(byte[] packet)
		{
			if (packet.Length < sizeof(int))
				return null;

			try
			{
				return Read(packet);
			}
			catch (ArgumentOutOfRangeException)
			{
				return null;
			}
		}

		private static Data Read(byte[] packet)
		{
			Dashboard? dash = Frame.GetRootAsFrame(new ByteBuffer(packet)).Dash;
			if (dash == null)
				return null;

			Dashboard values = dash.Value;
			return new Data
			{
				RPM = (int)Math.Round(values.Rpm),
				Gear = values.Gear,
				Speed = values.Speed * 3.6,
				CurrentLap = values.LapCount,
				CurrentLapTime = values.CurrentLap,
				LastLapTime = values.LastLap,
				Position = values.Pos,
				Brake = values.Brake * 100,
				Throttle = values.Throttle * 100
			};
		}
	}
}
