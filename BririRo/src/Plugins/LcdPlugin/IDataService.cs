using System.Collections.Generic;

namespace BririRo.Plugins.LcdPlugin
{
    internal interface IDataService
    {
        LcdDataItem GetItem(string key);

        /// <summary>
        /// Returns an LcdDataItem, as GetItem does, not a raw value; SetValue takes an object.
        /// </summary>
        LcdDataItem GetValue(string key);

        /// <summary>
        /// Returns the last update time of the item representing the requested key.
        /// </summary>
        /// <param name="key">The requested key.</param>
        /// <returns>The date of the last update</returns>
        System.DateTime LastUsed(string key);
        ICollection<string> Keys { get; }

        int RegisterGroup();

        void RegisterItem(LcdDataItem item);

        /// <summary>
        /// Each RegisterVariable form has a twin that takes a group id from RegisterGroup.
        /// </summary>
        void RegisterVariable(string key, string treeNode);
        void RegisterVariable(int group, string key, string treeNode);

        void RegisterVariable(string key, string treeNode, System.Type preferredRenderer);
        void RegisterVariable(int group, string key, string treeNode, System.Type preferredRenderer);

        void RegisterVariable(string key, string treeNode, double min, double max);
        void RegisterVariable(int group, string key, string treeNode, double min, double max);

        void SetValue(string key, object value);

        /// <summary>
        /// Takes a group id as returned by RegisterGroup.
        /// </summary>
        void UnRegisterGroup(int GroupID);

        void UnregisterVariable(string key);
    }
}
