/*
 * Widget actions: None is 0, PreviousDesign 1 and NextDesign 2. MoveToDesign01 to MoveToDesign20
 * take 3 to 22, then SwitchPage is 23 through PositionBased at 26.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets
{
    internal enum WidgetAction
    {
        None,
        /// <summary>
        /// Previous and Next are in the reverse order of LcdStudioKeys, so a numeric cast between
        /// the two enums swaps them.
        /// </summary>
        PreviousDesign,
        NextDesign,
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
        MoveToDesign20,
        SwitchPage,
        Rotation,
        Threshold,
        PositionBased
    }
}
