using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BririRo.UserControls
{
	internal static class ConfigFormHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ushort GetTimerValue(ushort ppm)
		{
			// Values between 0 and 1000 are used literally as the PPM value. The rest are
			// offsets into a two-point linear function.

			const float x1 = 1000f, y1 = 700f;
			const float x2 = 10000f, y2 = 2760f;

			float ppmF = ppm;

			if (ppmF <= 1000)
				return ppm;

			// Above 1000 the line works out to 0.2289 * ppm + 1471.1, rounded up, so 1001 gives
			// 1701. Min keeps the result inside ushort range before conversion.
			return Convert.ToUInt16(Math.Min(65535, Math.Ceiling((((y2 - y1) / (x2 - x1) * ppmF) + x1 - ((y2 - y1) / (x2 - x1) * x1) + y1))));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ushort GetPulsePerMinute(ushort timer1)
		{
			// Values between 0 and 1000 are used literally as the PPM value. The rest are
			// offsets into a two-point linear function.

			const float x1 = 700, y1 = 1000;
			const float x2 = 2760, y2 = 10000;

			float timer1F = timer1;

			if (timer1 <= 1000)
				return timer1;

			// This is the same line without ceiling, and Convert.ToUInt16 rounds to nearest, so
			// 64900 gives 16326.
			return Convert.ToUInt16(((x2 - x1) / (y2 - y1) * timer1F) + y1 - ((x2 - x1) / (y2 - y1) * y1) + x1);
		}
	}
}
