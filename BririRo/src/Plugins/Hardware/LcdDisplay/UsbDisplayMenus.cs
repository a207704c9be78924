using System.Windows;
using System.Windows.Controls;

namespace VoCore
{
    /// <summary>
    /// The USB display menus of the main window: a VoCore error starts the USBD480 displays by
    /// clicking their Start menu item.
    /// </summary>
    internal static class UsbDisplayMenus
    {
        /// <summary>
        /// Raises the item's Click, as a click on it does.
        /// </summary>
        public static void PerformClick(this MenuItem menuItem)
        {
            menuItem.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
        }
    }
}
