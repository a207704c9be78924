/*
 * Reads PluginRegistry.xml from the folder given by Utility.GetBririRoFolder and builds the
 * PluginItems dictionary of PluginItem entries. The constructor does the loading, so the
 * dictionary is filled once the object exists, and a missing or malformed file makes the
 * constructor throw.
 */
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
        /// External entities are not resolved because XmlResolver is null. Each Plugin element gives
        /// one item, keyed by its ID.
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

            PluginItems = new Dictionary<string, PluginItem>();
            // The relative path matches only direct Plugin children of the root element.
            foreach (XmlElement element in XMLDoc.DocumentElement.SelectNodes("Plugin"))
            {
                PluginItem item = new PluginItem();
                item.ID = element.GetAttribute("ID");
                item.Description = element.GetAttribute("Description");
                // A missing attribute reads as an empty string and gives an empty array. Parts are
                // not trimmed, so "a, b" gives "a" and " b".
                item.Depends = element.GetAttribute("Depends").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                // Only exact lowercase "true" counts; "True" or a missing attribute gives false.
                item.IntializeOnStartup = element.GetAttribute("IntializeOnStartup") == "true";
                item.Visible = element.GetAttribute("Visible") == "true";
                // The indexer is used, so a repeated ID keeps the last element instead of
                // throwing.
                PluginItems[item.ID] = item;
            }
        }
    }
}
