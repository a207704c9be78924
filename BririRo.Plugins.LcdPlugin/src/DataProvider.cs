/*
 * Central store of named data items that sends change notifications to the rest of the plugin.
 * Items sit in a dictionary guarded by a reader/writer lock and keyed by name. Registering a key
 * creates its item once and posts LcdNewItemEvent. SetValue posts LcdItemUpdatedEvent only when
 * the value really changes. Initialize must run before any register, GetItem or SetValue call,
 * because those calls use the event service it fetches; subscribers get the events later, on the
 * event service's thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace BririRo.Plugins.LcdPlugin
{
	class DataProvider : AbstractLcdStudioService, IDataService
	{
		/// <summary>
		/// Callers on different threads share this, so every read and write goes through the
		/// wrapper's lock.
		/// </summary>
		readonly SynchronizedDictionary<string, LcdDataItem> dataItems = new SynchronizedDictionary<string,LcdDataItem>();
		private int _GroupCounter;
		private IEventService evtService;
        /// <summary>
        /// Culture-invariant comparer that IsChanged uses to decide whether a new value differs
        /// from the stored one.
        /// </summary>
        private readonly Comparer x = Comparer.DefaultInvariant;

        /// <summary>
        /// Unlike GetValue, a hit here also posts LcdItemUpdatedEvent, so reading through this
        /// method makes subscribers see an update. A missing key returns null and posts nothing.
        /// </summary>
        public LcdDataItem GetItem(string key)
		{
			LcdDataItem item;
			if (dataItems.TryGetValue(key, out item))
			{
				this.evtService.PostEvent(new LcdItemUpdatedEvent(item));
				return item;
			}
			return null;
		}

        public LcdDataItem GetValue(string key)
		{
			LcdDataItem item;
			if (dataItems.TryGetValue(key, out item))
			{
				return item;
			}
			else
				return null;
		}

        public override void Initialize()
		{
			_GroupCounter = 1;
			evtService = ServiceStore.Instance.GetService<IEventService>();
		}

        public DateTime LastUsed(string key)
		{
			return DateTime.Now;
		}

        public void OnDeleteVariable(string key)
		{
		}

        public void OnNewVariable(string key)
		{
		}

        /// <summary>
        /// Post-increment: after Initialize the first call returns 1, the next returns 2, and so
        /// on.
        /// </summary>
        public int RegisterGroup()
		{
			return this._GroupCounter++;
		}

        /// <summary>
        /// The duplicate check is a debug assertion only. In other builds a duplicate key replaces
        /// the stored item and still posts LcdNewItemEvent.
        /// </summary>
        public void RegisterItem(LcdDataItem item)
		{
			Debug.Assert(!this.dataItems.Keys.Contains(item.Key));
			this.dataItems[item.Key] = item;
			this.evtService.PostEvent(new LcdNewItemEvent(item));
		}

        /// <summary>
        /// An existing key with the same tree node is a no-op and posts no event; the same key with
        /// a different tree node throws. The overloads below keep this rule and differ only in the
        /// LcdDataItem constructor they call.
        /// </summary>
        public void RegisterVariable(string key, string treeNode)
		{
			if (!this.dataItems.Keys.Contains(key))
			{
				LcdDataItem item = new LcdDataItem(key, treeNode);
				this.dataItems[key] = item;
				this.evtService.PostEvent(new LcdNewItemEvent(item));
			}
			else
			{
				if (!this.dataItems[key].Handle.Equals(treeNode))
					throw new Exception("Key All Ready Exists");
			}
		}

        public void RegisterVariable(int Group, string key, string treeNode)
		{
			if (!this.dataItems.Keys.Contains(key))
			{
				LcdDataItem item = new LcdDataItem(key, treeNode);
				this.dataItems[key] = item;
				this.evtService.PostEvent(new LcdNewItemEvent(item));
			}
			else
			{
				if (!this.dataItems[key].Handle.Equals(treeNode))
					throw new Exception("Key All Ready Exists");
			}
		}

        public void RegisterVariable(string key, string TreeNode, Type preferredRenderer)
		{
			if (!this.dataItems.Keys.Contains(key))
			{
				LcdDataItem item = new LcdDataItem(key, TreeNode, preferredRenderer);
				this.dataItems[key] = item;

				this.evtService.PostEvent(new LcdNewItemEvent(item));
			}
			else
			{
				if (!this.dataItems[key].Handle.Equals(TreeNode))
					throw new Exception("Key All Ready Exists");
			}
		}

        public void RegisterVariable(int Group, string key, string TreeNode, Type preferredRenderer)
		{
			if (!this.dataItems.Keys.Contains(key))
			{
				LcdDataItem item = new LcdDataItem(key, TreeNode, preferredRenderer);
				this.dataItems[key] = item;

				this.evtService.PostEvent(new LcdNewItemEvent(item));
			}
			else
			{
				if (!this.dataItems[key].Handle.Equals(TreeNode))
					throw new Exception("Key All Ready Exists");
			}
		}

        public void RegisterVariable(string key, string treeNode, double min, double max)
		{
			if (!this.dataItems.Keys.Contains(key))
			{
				LcdDataItem item = new LcdDataItem(key, treeNode, min, max);
				this.dataItems[key] = item;

				this.evtService.PostEvent(new LcdNewItemEvent(item));
			}
			else
			{
				if (!this.dataItems[key].Handle.Equals(treeNode))
					throw new Exception("Key All Ready Exists");
			}
		}

        public void RegisterVariable(int Group, string key, string treeNode, double min, double max)
		{
			if (!this.dataItems.Keys.Contains(key))
			{
				LcdDataItem item = new LcdDataItem(key, treeNode, min, max);
				this.dataItems[key] = item;

				this.evtService.PostEvent(new LcdNewItemEvent(item));
			}
			else
			{
				if (!this.dataItems[key].Handle.Equals(treeNode))
					throw new Exception("Key All Ready Exists");
			}
		}

        /// <summary>
        /// An unknown key is ignored: no item is created and no event is posted.
        /// </summary>
        public void SetValue(string key, Object Value)
		{
			LcdDataItem item;

			if (this.dataItems.TryGetValue(key, out item))
			{
				// A null current value always counts as changed. Compare uses the invariant
				// culture; values not comparable with each other are checked with Equals.
				if (item.Value == null || this.IsChanged(item.Value, Value))
				{
					item.Value = Value;
					this.evtService.PostEvent(new LcdItemUpdatedEvent(item));
				}
			}
			else
			{
				return;
			}
		}

        /// <summary>
        /// Example: an old value of 5 (int) and a new value of 5.0 (double) make Int32.CompareTo
        /// throw ArgumentException, so Equals decides, and an int never equals a double, so the
        /// value counts as changed. A null new value against a non-null old one compares as
        /// non-zero and also counts as changed.
        /// </summary>
        private bool IsChanged(object oldValue, object newValue)
		{
			try
			{
				return 0 != this.x.Compare(oldValue, newValue);
			}
			catch (ArgumentException)
			{
				return !object.Equals(oldValue, newValue);
			}
		}

        public void UnRegisterGroup(int groupID)
		{
		}

        public void UnregisterVariable(String key)
		{
		}

        public override string Description
		{
			get;
		}

        /// <summary>
        /// Returns a snapshot copied under the read lock. Keys added later do not show in it, and
        /// changing it leaves the store untouched.
        /// </summary>
        public ICollection<String> Keys
		{
			get {
                return this.dataItems.Keys;
            }
		}

		/// <summary>
		/// Lets many readers in at once but gives a writer sole access, all through one
		/// ReaderWriterLockSlim. Each lock is released in a finally block, so an exception inside
		/// cannot leave it held.
		/// </summary>
		internal sealed class SynchronizedDictionary<TKey, TValue>
		{
			private readonly Dictionary<TKey, TValue> dictionary;
			private readonly ReaderWriterLockSlim readerWriterLock;

            public SynchronizedDictionary()
            {
                this.dictionary = new Dictionary<TKey, TValue>();
                this.readerWriterLock = new ReaderWriterLockSlim();
            }

            public TValue this[TKey key]
            {
                get
                {
                    this.readerWriterLock.EnterReadLock();
                    try
                    {
                        // A missing key throws KeyNotFoundException, as Dictionary does.
                        return this.dictionary[key];
                    }
                    finally
                    {
                        this.readerWriterLock.ExitReadLock();
                    }
                }
                set
                {
                    this.readerWriterLock.EnterWriteLock();
                    try
                    {
                        this.dictionary[key] = value;
                    }
                    finally
                    {
                        this.readerWriterLock.ExitWriteLock();
                    }
                }
            }

            public IList<TKey> Keys
            {
                get
                {
                    this.readerWriterLock.EnterReadLock();
                    try
                    {
                        // The keys are copied while the read lock is held, because enumerating the
                        // live key collection after the lock is released could race with a writer.
                        return this.dictionary.Keys.ToList<TKey>();
                    }
                    finally
                    {
                        this.readerWriterLock.ExitReadLock();
                    }
                }
            }

            public bool Remove(TKey key)
            {
                this.readerWriterLock.EnterWriteLock();
                try
                {
                    return this.dictionary.Remove(key);
                }
                finally
                {
                    this.readerWriterLock.ExitWriteLock();
                }
            }

            public bool TryGetValue(TKey key, out TValue value)
            {
                this.readerWriterLock.EnterReadLock();
                try
                {
                    return this.dictionary.TryGetValue(key, out value);
                }
                finally
                {
                    this.readerWriterLock.ExitReadLock();
                }
            }
		}


	}
}
