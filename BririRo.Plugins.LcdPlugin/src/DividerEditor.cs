/*
 * Hooks into design-time property editing as a UITypeEditor: GetEditStyle tells the host how the
 * editor is opened, and EditValue receives the current value and returns the one to store.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace BririRo.Plugins.LcdPlugin
{
    internal class DividerEditor : UITypeEditor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return default;
        }
    }
}
