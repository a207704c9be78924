/*
 * Holds a fixed table of 21 signed 32-bit pulse-per-minute values, an upper speed value, a unit
 * flag and an on/off flag, each behind a property that only reads or writes its own backing field.
 * The slot suffixes match those of RevBurnerProtoSettings, but the two classes share no code and
 * do not reference each other. Nothing validates or links the members, so any combination can be
 * stored, and properties may be set in any order. A new instance holds zero in every number and
 * false in both flags.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// Runtime formatters that honor this attribute store the private fields by name. The names
    /// ppm03 to ppm100, maxSpeed, unitKmh and enabled are therefore part of the stored data and
    /// must stay stable for existing data to load.
    /// </summary>
    [Serializable]
    public class RevBurnerSpeedSettings
    {
        /// <summary>
        /// The pulse slots are int rather than ushort, so negative numbers are accepted and stored.
        /// Nothing here checks the sign, or that the values rise from slot 03 to slot 100.
        /// </summary>
        private int ppm03;
        private int ppm05;
        private int ppm10;
        private int ppm15;
        private int ppm20;
        private int ppm25;
        private int ppm30;
        private int ppm35;
        private int ppm40;
        private int ppm45;
        private int ppm50;
        private int ppm55;
        private int ppm60;
        private int ppm65;
        private int ppm70;
        private int ppm75;
        private int ppm80;
        private int ppm85;
        private int ppm90;
        private int ppm95;
        /// <summary>
        /// This is the final slot of the 21. Like the others it starts at 0, which cannot be told
        /// apart from a value deliberately set to zero.
        /// </summary>
        private int ppm100;

        /// <summary>
        /// Upper speed value as a ushort, 0 to 65535, kept apart from the pulse slots, which are
        /// wider ints. A number such as 70000 fits in a pulse slot but would not fit here.
        /// </summary>
        private ushort maxSpeed;

        /// <summary>
        /// A single bool, so only two unit states exist. TachometerSpeedSettings uses its SpeedUnit
        /// enum for its unit instead, so moving data between the two needs an explicit mapping of
        /// true and false to enum members.
        /// </summary>
        private bool unitKmh;

        /// <summary>
        /// False until set, so a new instance is off.
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Each pulse property maps straight onto its field with the same suffix. The getter
        /// returns the field, and the setter stores value with no check, conversion or
        /// notification.
        /// </summary>
        public int PPM03
        {
            // NoInlining makes each accessor a real call rather than letting the JIT fold it into
            // the caller. Behaviour is the same either way.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm03;
            // Any narrowing happens in the caller before the value arrives here. For example, an
            // unchecked cast of 2147483648L to int gives -2147483648, and this setter stores that
            // result unchanged.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm03 = value;
        }
        public int PPM05
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm05;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm05 = value;
        }
        public int PPM10
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm10;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm10 = value;
        }
        public int PPM15
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm15;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm15 = value;
        }
        public int PPM20
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm20;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm20 = value;
        }
        public int PPM25
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm25;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm25 = value;
        }
        public int PPM30
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm30;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm30 = value;
        }
        public int PPM35
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm35;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm35 = value;
        }
        public int PPM40
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm40;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm40 = value;
        }
        public int PPM45
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm45;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm45 = value;
        }
        public int PPM50
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm50;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm50 = value;
        }
        public int PPM55
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm55;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm55 = value;
        }
        public int PPM60
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm60;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm60 = value;
        }
        public int PPM65
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm65;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm65 = value;
        }
        public int PPM70
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm70;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm70 = value;
        }
        public int PPM75
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm75;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm75 = value;
        }
        public int PPM80
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm80;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm80 = value;
        }
        public int PPM85
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm85;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm85 = value;
        }
        public int PPM90
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm90;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm90 = value;
        }
        public int PPM95
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm95;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm95 = value;
        }
        public int PPM100
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm100;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm100 = value;
        }

        /// <summary>
        /// Plain accessor for maxSpeed. Nothing here uses it to cap or scale the pulse slots.
        /// </summary>
        public ushort MaxSpeed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.maxSpeed;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.maxSpeed = value;
        }
        /// <summary>
        /// Stores the flag as given. Changing it does not convert MaxSpeed or any pulse slot.
        /// </summary>
        public bool UnitKmh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.unitKmh;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.unitKmh = value;
        }
        /// <summary>
        /// Same pass-through pattern as the other properties. Callers decide what a disabled
        /// instance means.
        /// </summary>
        public bool Enabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.enabled;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.enabled = value;
        }

        /// <summary>
        /// The body is empty, so all state comes from default initialisation. Keeping this
        /// constructor public and parameterless keeps one available for serializers such as
        /// XmlSerializer, even if other constructors are added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RevBurnerSpeedSettings()
        {
            
        }
    }
}
