/*
 * Serves as a UITypeEditor for a rotation property at design time: GetEditStyle tells the host how
 * to open the editor, and EditValue takes the current value and returns the new one.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace BririRo.Plugins.LcdPlugin
{
    internal class RotationEditor : UITypeEditor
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
