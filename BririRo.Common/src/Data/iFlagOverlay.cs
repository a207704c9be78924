/*
 * Overlay states are stored as a uint marked [Flags]. Each member carries a DescriptionAttribute
 * whose text equals its own name, so reading the attribute through reflection gives the same
 * string as ToString on a single defined value.
 */
using System;
using System.ComponentModel;

namespace BririRo.Common.Data
{
	[Flags]
	internal enum iFlagOverlay : uint
	{
		[Description("NONE")]
		NONE = 0u,
		[Description("WARN_L_OVERLAY_BLACK_PURPLE")]
		WARN_L_OVERLAY_BLACK_PURPLE = 1u,
		[Description("WARN_R_OVERLAY_BLACK_PURPLE")]
		WARN_R_OVERLAY_BLACK_PURPLE = 2u,
		/// <summary>
		/// Value 3 is the bitwise OR of the left (1) and right (2) black-purple overlays.
		/// </summary>
		[Description("WARN_LR_OVERLAY_BLACK_PURPLE")]
		WARN_LR_OVERLAY_BLACK_PURPLE = 3u,
		[Description("CROSSED_FLAG_NOCOLOR_NOCOLOR_NOCOLOR_NOCOLOR_GREEN")]
		CROSSED_FLAG_NOCOLOR_NOCOLOR_NOCOLOR_NOCOLOR_GREEN = 4u,
		[Description("CROSSED_FLAG_NOCOLOR_NOCOLOR_NOCOLOR_GREEN_GREEN")]
		CROSSED_FLAG_NOCOLOR_NOCOLOR_NOCOLOR_GREEN_GREEN = 5u,
		[Description("CROSSED_FLAG_NOCOLOR_GREEN_NOCOLOR_GREEN_NOCOLOR")]
		CROSSED_FLAG_NOCOLOR_GREEN_NOCOLOR_GREEN_NOCOLOR = 6u,
		[Description("CROSSED_FLAG_NOCOLOR_RED_BLACK_RED_RED")]
		CROSSED_FLAG_NOCOLOR_RED_BLACK_RED_RED = 7u,
		[Description("CORNERS_OVERLAY_RED_RED_RED_RED")]
		CORNERS_OVERLAY_RED_RED_RED_RED = 8u
	}
}
