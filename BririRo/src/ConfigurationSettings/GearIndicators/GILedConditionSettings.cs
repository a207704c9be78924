/*
 * Holds one LED condition entry for a gear indicator: a ConditionGI value, a position given by
 * Order, a blink flag and an RGB colour. Each property reads and writes its own private field with
 * no checks, so callers are responsible for validation and ordering.
 */
using System;

namespace BririRo.ConfigurationSettings.GearIndicators
{
    [Serializable]
    public class GILedConditionSettings
    {
        /// <summary>
        /// Order is stored as given; this class neither sorts entries nor rejects duplicate or
        /// negative values.
        /// </summary>
        private int order;
        private ConditionGI condition;
        private bool blinking;
        /// <summary>
        /// Each colour channel is a byte limited to 0–255; pure red, for example, is Red 255, Green
        /// 0, Blue 0.
        /// </summary>
        private byte red;
        private byte green;
        private byte blue;

        public int Order {
            get {
                return this.order;
            }
            set {
                this.order = value;
            }
        }
        public ConditionGI Condition {
            get {
                return this.condition;
            }
            set {
                this.condition = value;
            }
        }
        public bool Blinking {
            get {
                return this.blinking;
            }
            set {
                this.blinking = value;
            }
        }
        public byte Red {
            get {
                return this.red;
            }
            set {
                this.red = value;
            }
        }

        public byte Green {
            get {
                return this.green;
            }
            set {
                this.green = value;
            }
        }
        public byte Blue {
            get {
                return this.blue;
            }
            set {
                this.blue = value;
            }
        } 
    }
}
