/*
 * Gives a document a read-only display name string.
 */
namespace BririRo.Plugins.LcdPlugin;

internal interface IDocumentName
{
	string DisplayName { get; }
}
