/*
 * Widget actions: none, previous or next design, or a jump to designs 01 to 20.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets;

internal enum WidgetAction
{
	None,
	PreviousDesign,
	NextDesign,
	/// <summary>
	/// Implicit numbering gives MoveToDesign01 the value 3 and MoveToDesign20 the value 22,
	/// matching ShowDesign1 to ShowDesign20, while PreviousDesign is 1 and NextDesign 2, the
	/// reverse of LcdStudioKeys.
	/// </summary>
	MoveToDesign01,
	MoveToDesign02,
	MoveToDesign03,
	MoveToDesign04,
	MoveToDesign05,
	MoveToDesign06,
	MoveToDesign07,
	MoveToDesign08,
	MoveToDesign09,
	MoveToDesign10,
	MoveToDesign11,
	MoveToDesign12,
	MoveToDesign13,
	MoveToDesign14,
	MoveToDesign15,
	MoveToDesign16,
	MoveToDesign17,
	MoveToDesign18,
	MoveToDesign19,
	MoveToDesign20
}
