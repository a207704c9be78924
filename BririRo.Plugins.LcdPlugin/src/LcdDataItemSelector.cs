/*
 * Builds a Windows Forms dialog with a tree view and OK and Clear buttons for choosing an
 * LcdDataItem. The item given to the constructor is kept in a readonly field, while the choice is
 * exposed through the public value field. Tree double-clicks and the two button clicks are the
 * event entry points into the form.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System;

namespace BririRo.Plugins.LcdPlugin
{
    internal class LcdDataItemSelector : Form
    {
        private readonly LcdDataItem _item;
        private Button btnClear;
        private Button btnOK;
        private TreeView treeView1;
        public LcdDataItem value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LcdDataItemSelector(LcdDataItem item)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddDataItem(LcdDataItem dataItem, bool selected)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnClear_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FillTree()
        {
        }

        /// <summary>
        /// Takes a depth and a node collection and returns a collection, so nested tree levels can
        /// be reached one call at a time, each call starting from the collection the previous one
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TreeNodeCollection FindAddNode(int depth, TreeNodeCollection root, string Node, string Key, bool selected)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetItemAndLeave()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
        }
    }
}
