namespace BririRo.Plugins.LcdPlugin {
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    /// <summary>
    /// One schedule entry: which design to show, for how long, and on what condition. Public
    /// properties are written to XML, apart from the ones marked XmlIgnore.
    /// </summary>
    internal sealed class SchedulerItem {
        private string _ActivationItem;
        private ActivationType _ActivationType;
        private IsEqualsTo _ActiveWhen;
        private string _ChangeItem;
        /// <summary>
        /// The design is stored as a path string, while the loaded design object is kept separately
        /// in _DesignObj.
        /// </summary>
        private string _Design;
        private Design _DesignObj;
        private int _Duration;
        private bool _HasRunned;
        private ChangesTo _RunWhen;
        public const int FILE_ATTRIBUTE_DIRECTORY = 0x10;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SchedulerItem() {
            
        }

        /// <summary>
        /// Takes the design, the duration, the activation mode and two item keys in that order; the
        /// keys match ActivationItem and ChangeItemID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SchedulerItem(string Design, int Duration, ActivationType ActivationType, string ActivationKey, string ChangeItemKey) {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            
        }

        /// <summary>
        /// Takes the real path to resolve against; see Design for the path this entry stores.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RelativeToAbsolute(string RealPath) {
            
        }

        public string ActivationItem {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                
            }
        }

        /// <summary>
        /// Returns the stored field directly, unlike the string properties above and below.
        /// </summary>
        public ActivationType ActivationType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._ActivationType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                
            }
        }

        public IsEqualsTo ActiveWhen {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._ActiveWhen;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                
            }
        }

        public string ChangeItemID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                
            }
        }

        public string Design {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                
            }
        }

        /// <summary>
        /// Runtime only and never written to XML, so after loading from a file it stays empty until
        /// something sets it from Design.
        /// </summary>
        [XmlIgnore]
        public Design DesignObj {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                
            }
        }

        public int Duration {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                
            }
        }

        /// <summary>
        /// Runtime only, so a reloaded schedule never keeps this flag from an earlier run.
        /// </summary>
        [XmlIgnore]
        public bool HasRunned {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._HasRunned;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                
            }
        }

        public ChangesTo RunWhen {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._RunWhen;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                
            }
        }
    }
}
