/*
 * Contract for objects that expose a getter-only DisplayName string.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal interface IDocumentName
    {
        string DisplayName { get; }
    }
}
