/*
 * Holds one scheduled entry: a design path, a duration, an activation type and two string keys,
 * plus the loaded design object and a has-run flag. The five-argument constructor fills the path,
 * duration, activation type and both keys. ActiveWhen, RunWhen, DesignObj and HasRunned keep their
 * default values until they are set through their properties. The parameterless constructor and
 * the public get/set properties let XmlSerializer create and fill an item. DesignObj and HasRunned
 * are marked XmlIgnore, so only the plain settings are written and read.
 */
namespace BririRo.Plugins.LcdPlugin {
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    internal sealed class SchedulerItem {
        private string _ActivationItem;
        private ActivationType _ActivationType;
        private IsEqualsTo _ActiveWhen;
        private string _ChangeItem;
        private string _Design;
        private Design _DesignObj;
        private int _Duration;
        private bool _HasRunned;
        private ChangesTo _RunWhen;
        public const int FILE_ATTRIBUTE_DIRECTORY = 0x10;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SchedulerItem() {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SchedulerItem(string Design, int Duration, ActivationType ActivationType, string ActivationKey, string ChangeItemKey) {
            this._Design = Design;
            this._Duration = Duration;
            this._ActivationType = ActivationType;
            this._ActivationItem = ActivationKey;
            this._ChangeItem = ChangeItemKey;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            this._DesignObj = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RelativeToAbsolute(string RealPath) {
            // Null, empty and already rooted paths are left as they are. For example, with
            // RealPath C:\Designs a Design of clock.lcd becomes C:\Designs\clock.lcd. If RealPath
            // is itself relative, the result stays relative, and a second call would prefix it
            // again.
            if (!string.IsNullOrEmpty(this._Design) && !System.IO.Path.IsPathRooted(this._Design)) {
                this._Design = System.IO.Path.Combine(RealPath, this._Design);
            }
        }

        public string ActivationItem {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._ActivationItem;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._ActivationItem = value;
            }
        }

        public ActivationType ActivationType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._ActivationType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._ActivationType = value;
            }
        }

        public IsEqualsTo ActiveWhen {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._ActiveWhen;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._ActiveWhen = value;
            }
        }

        /// <summary>
        /// This is the value passed as ChangeItemKey to the constructor; XML stores it under the
        /// property name ChangeItemID.
        /// </summary>
        public string ChangeItemID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._ChangeItem;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._ChangeItem = value;
            }
        }

        public string Design {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._Design;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._Design = value;
            }
        }

        /// <summary>
        /// Kept out of the XML, so only the path in Design is saved, and an item read back from XML
        /// has a null DesignObj until it is set again.
        /// </summary>
        [XmlIgnore]
        public Design DesignObj {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._DesignObj;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._DesignObj = value;
            }
        }

        public int Duration {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._Duration;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._Duration = value;
            }
        }

        /// <summary>
        /// A runtime flag that is never saved, so an item read back from XML always starts with
        /// false.
        /// </summary>
        [XmlIgnore]
        public bool HasRunned {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._HasRunned;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._HasRunned = value;
            }
        }

        public ChangesTo RunWhen {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._RunWhen;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._RunWhen = value;
            }
        }
    }
}
