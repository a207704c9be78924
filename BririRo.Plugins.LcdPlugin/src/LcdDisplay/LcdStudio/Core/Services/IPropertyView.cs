/*
 * Property view that takes one object or an object array and can take focus.
 */
namespace LcdDisplay.LcdStudio.Core.Services;

internal interface IPropertyView
{
	void SetFocus();

	void SetObject(object o);

	void SetObjects(object[] o);
}
