/*
 * A Windows Forms user control that also acts as a toolstrip provider. It holds a tree view, a
 * tooltip, a map from string keys to bool values, and the last key string. The constructor sets up
 * this state before it calls InitializeComponent. ShowMainControl reports true for every instance.
 */
namespace LcdEditor.Core.InternalPlugins {
    using LcdEditor.Core.Gui;
    using BririRo.Plugins.LcdPlugin;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class DataSourcesBrowser : UserControl, IToolstripProvider {
        /// <summary>
        /// The field is readonly, so the dictionary made in the constructor is the only one this
        /// control ever uses, for its whole lifetime.
        /// </summary>
        private readonly System.Collections.Generic.IDictionary<string, bool> _treeState;
        private IContainer components;
        /// <summary>
        /// Starts as null in the constructor and holds no key until some other member sets it.
        /// </summary>
        private string LastKey;
        private readonly System.Windows.Forms.ToolTip tip;
        private System.Windows.Forms.TreeView treeView1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSourcesBrowser() {
            // The map and both fields are set first, so they already hold their start values when
            // InitializeComponent runs on the last line.
            this._treeState = new System.Collections.Generic.Dictionary<string, bool>();
            this.components = null;
            this.LastKey = null;
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddDataItem(LcdDataItem dataItem) {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FillTree() {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static TreeNodeCollection FindAddNode(int depth, TreeNodeCollection root, string Node, string Key) {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetTreeState() {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NewData(CoreEvent e) {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveData(CoreEvent e) {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreTreeState() {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScanNode(TreeNode n) {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScanRestoreNode(TreeNode n) {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e) {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView1_MouseDown(object sender, MouseEventArgs e) {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView1_MouseHover(object sender, EventArgs e) {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView1_MouseMove(object sender, MouseEventArgs e) {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PopulateToolstrip(ToolStrip toolStrip) {
            
        }

        /// <summary>
        /// Always true, since the getter takes no state into account and the property has no
        /// setter.
        /// </summary>
        public bool ShowMainControl {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }
    }
}
