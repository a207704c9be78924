/*
 * Keypad keys: None, next and previous design, and direct keys for designs 1 to 20, each with an
 * explicit value.
 */
namespace BririRo.Plugins.LcdPlugin;

internal enum LcdStudioKeys
{
	None = 0,
	NextDesign = 1,
	PreviousDesign = 2,
	/// <summary>
	/// Explicit values make ShowDesignN equal N plus 2, for example ShowDesign1 is 3 and
	/// ShowDesign20 is 22.
	/// </summary>
	ShowDesign1 = 3,
	ShowDesign2 = 4,
	ShowDesign3 = 5,
	ShowDesign4 = 6,
	ShowDesign5 = 7,
	ShowDesign6 = 8,
	ShowDesign7 = 9,
	ShowDesign8 = 10,
	ShowDesign9 = 11,
	ShowDesign10 = 12,
	ShowDesign11 = 13,
	ShowDesign12 = 14,
	ShowDesign13 = 15,
	ShowDesign14 = 16,
	ShowDesign15 = 17,
	ShowDesign16 = 18,
	ShowDesign17 = 19,
	ShowDesign18 = 20,
	ShowDesign19 = 21,
	ShowDesign20 = 22
}
