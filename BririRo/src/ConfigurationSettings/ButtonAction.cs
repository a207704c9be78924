/*
 * Three internal choices: start or stop a slideshow, previous design, next design.
 */
namespace BririRo.ConfigurationSettings
{
    internal enum ButtonAction
    {        
        StartStopSlideshow,
        PreviousDesign,
        NextDesign
    }
}
