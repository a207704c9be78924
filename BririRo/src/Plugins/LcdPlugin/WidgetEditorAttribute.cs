/*
 * Attribute that records an editor Type for a widget; the constructor stores it, and EditorType
 * exposes it with a private setter.
 */
using System;


namespace BririRo.Plugins.LcdPlugin
{
    internal class WidgetEditorAttribute : Attribute
    {
        #region Public members

        private Type editorType;

        public WidgetEditorAttribute(Type editor)
        {
            EditorType = editor;
        }

        public Type EditorType
        {
            get { return editorType; }
            private set { editorType = value; }
        }
        #endregion
    }
}
