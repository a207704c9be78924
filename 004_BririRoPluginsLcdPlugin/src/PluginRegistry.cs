using System.Collections.Generic;
using System.Xml;

namespace BririRo.Plugins.LcdPlugin
{
    class PluginRegistry
    {
        public IDictionary<string, PluginItem> PluginItems;

        public PluginRegistry()
        {
            LoadPluginFile();
        }

        /// <summary>
        /// External entities are not resolved because XmlResolver is null. The loaded document is
        /// not used to fill PluginItems, so it stays null.
        /// </summary>
        private void LoadPluginFile()
        {
            XmlTextReader XMLtextReader = new XmlTextReader(@Utility.GetBririRoFolder() + "\\PluginRegistry.xml");
            XMLtextReader.XmlResolver = null;
            XMLtextReader.WhitespaceHandling = WhitespaceHandling.None;   // Remove whitespace nodes  
            XMLtextReader.MoveToContent();

            XmlDocument XMLDoc = new XmlDocument();
            XMLDoc.Load(XMLtextReader);
            XMLtextReader.Close();
        }
    }
}
