/*
 * Implementers return a System.Windows Window for WPF configuration.
 */
using BririRo.Common;
using System.Windows;

namespace BririRo
{
    internal interface IWpfConfigSupport
    {
        Window CreateWpfConfigWindow();
    }
}
