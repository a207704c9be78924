/*
 * Key codes: None is 0, NextDesign is 1 and PreviousDesign is 2, then ShowDesign1 to ShowDesign20
 * take the values 3 to 22.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum LcdStudioKeys
    {
        None,
        NextDesign,
        PreviousDesign,
        /// <summary>
        /// ShowDesignN has the value N + 2, so ShowDesign5 is 7.
        /// </summary>
        ShowDesign1,
        ShowDesign2,
        ShowDesign3,
        ShowDesign4,
        ShowDesign5,
        ShowDesign6,
        ShowDesign7,
        ShowDesign8,
        ShowDesign9,
        ShowDesign10,
        ShowDesign11,
        ShowDesign12,
        ShowDesign13,
        ShowDesign14,
        ShowDesign15,
        ShowDesign16,
        ShowDesign17,
        ShowDesign18,
        ShowDesign19,
        ShowDesign20
    }
}
