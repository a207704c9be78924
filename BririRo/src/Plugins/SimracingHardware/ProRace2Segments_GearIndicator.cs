/*
 * Maps a gear character to the segment byte of the gear digit through a fixed table. GetSegments
 * returns 0 for any character the table lacks, which is the same value the table gives a space.
 */
using System.Collections.Generic;

namespace BririRo.Plugins.SimracingHardware;

internal static class ProRace2Segments_GearIndicator
{
    private static readonly Dictionary<char, byte> dict = new Dictionary<char, byte>
	{
		{
			' ',
			0
		},
		{
			'0',
			207
		},
		{
			'1',
			129
		},
		{
			'2',
			214
		},
		{
			'3',
			211
		},
		{
			'4',
			153
		},
		{
			'5',
			91
		},
		{
			'6',
			95
		},
		{
			'7',
			193
		},
		{
			'8',
			223
		},
		{
			'9',
			219
		},
		{
			'-',
			16
		},
		{
			'r',
			20
		},
		{
			'n',
			21
		}
	};

    public static byte GetSegments(char c)
	{
		return dict.TryGetValue(c, out var result) ? result : ((byte)0);
	}
}
