/*
 * Extends ListBox with the IWindowsFormsEditorService passed to its constructor and a public valid
 * flag, and overrides OnClick to react to clicks on the list.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace BririRo.Plugins.LcdPlugin
{
    internal class UIListBox : ListBox
    {
        private readonly IWindowsFormsEditorService i;
        public bool valid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UIListBox(IWindowsFormsEditorService s)
        {
        }

        /// <summary>
        /// Answering true for every key means arrow, Tab and Enter keys reach the list box itself
        /// instead of being used for dialog navigation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClick(EventArgs e)
        {

        }
    }
}
