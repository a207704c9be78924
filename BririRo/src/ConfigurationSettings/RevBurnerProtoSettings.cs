/*
 * Holds one record of plain settings: 21 unsigned 16-bit timer slots, an upper RPM value and an
 * on/off flag. Each value sits behind a get/set property that only reads or writes its own backing
 * field. No member reads another, so values can be set in any order, and nothing checks ranges or
 * how the slots relate to each other. A new instance starts with every number at zero and Enabled
 * false, because the constructor sets nothing. The type is marked serializable, so its field
 * layout is what gets stored and restored.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// Runtime formatters that honor this attribute write and read the private fields by name.
    /// Renaming, removing or retyping a field therefore changes the stored form and can stop
    /// previously stored data from loading.
    /// </summary>
    [Serializable]
    public class RevBurnerProtoSettings
    {
        /// <summary>
        /// The 21 timer slots carry the suffixes 03, 05 and then every 5 up to 100. This class
        /// gives them no meaning and never relates one to another, so no ordering between them is
        /// enforced.
        /// </summary>
        private ushort timerValue03;
        private ushort timerValue05;
        private ushort timerValue10;
        private ushort timerValue15;
        private ushort timerValue20;
        private ushort timerValue25;
        private ushort timerValue30;
        private ushort timerValue35;
        private ushort timerValue40;
        private ushort timerValue45;
        private ushort timerValue50;
        private ushort timerValue55;
        private ushort timerValue60;
        private ushort timerValue65;
        private ushort timerValue70;
        private ushort timerValue75;
        private ushort timerValue80;
        private ushort timerValue85;
        private ushort timerValue90;
        private ushort timerValue95;
        /// <summary>
        /// This is the last timer slot. As a ushort, each slot holds 0 to 65535. An int outside
        /// that range must be cast by the caller, and an unchecked cast wraps: 65536 becomes 0 and
        /// 65537 becomes 1, and these are stored without complaint.
        /// </summary>
        private ushort timerValue100;

        /// <summary>
        /// Upper RPM value, also a ushort, so 0 to 65535. It is stored on its own and is not used
        /// to bound or scale the timer slots anywhere in this class.
        /// </summary>
        private ushort maxRpm;

        /// <summary>
        /// Defaults to false, so a freshly constructed instance is off until a caller sets Enabled.
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Each timer property passes straight through to the field with the same suffix. The
        /// getter returns the field, and the setter stores value unchanged, with no validation,
        /// event or side effect.
        /// </summary>
        public ushort TimerValue03
        {
            // NoInlining keeps the JIT from inlining this accessor, so every get and set stays a
            // real method call. Behaviour is unchanged; only call cost and what appears in stack
            // traces and profilers differ.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue03;
            // The setter accepts 0 like any other value, so a slot set to zero cannot be told
            // apart from one never set.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue03 = value;
        }
        public ushort TimerValue05
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue05;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue05 = value;
        }
        public ushort TimerValue10
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue10;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue10 = value;
        }
        public ushort TimerValue15
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue15;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue15 = value;
        }
        public ushort TimerValue20
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue20;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue20 = value;
        }
        public ushort TimerValue25
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue25;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue25 = value;
        }
        public ushort TimerValue30
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue30;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue30 = value;
        }
        public ushort TimerValue35
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue35;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue35 = value;
        }
        public ushort TimerValue40
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue40;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue40 = value;
        }
        public ushort TimerValue45
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue45;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue45 = value;
        }
        public ushort TimerValue50
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue50;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue50 = value;
        }
        public ushort TimerValue55
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue55;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue55 = value;
        }
        public ushort TimerValue60
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue60;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue60 = value;
        }
        public ushort TimerValue65
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue65;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue65 = value;
        }
        public ushort TimerValue70
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue70;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue70 = value;
        }
        public ushort TimerValue75
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue75;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue75 = value;
        }
        public ushort TimerValue80
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue80;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue80 = value;
        }
        public ushort TimerValue85
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue85;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue85 = value;
        }
        public ushort TimerValue90
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue90;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue90 = value;
        }
        public ushort TimerValue95
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue95;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue95 = value;
        }
        public ushort TimerValue100
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.timerValue100;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.timerValue100 = value;
        }

        /// <summary>
        /// Reads and writes maxRpm directly. A value of zero, or one below any timer slot, is
        /// accepted as is.
        /// </summary>
        public ushort MaxRpm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.maxRpm;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.maxRpm = value;
        }
        /// <summary>
        /// Plain flag accessor. Nothing in this class reacts when the flag changes, so callers must
        /// read it themselves.
        /// </summary>
        public bool Enabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.enabled;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.enabled = value;
        }

        /// <summary>
        /// Does nothing beyond default field initialisation, which leaves all numbers at 0 and the
        /// flag false. Keeping it explicit and public preserves a parameterless constructor even if
        /// other constructors are added later; XmlSerializer, for one, requires such a constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RevBurnerProtoSettings()
        {
            
        }
    }
}
