/*
 * Base for a gauge controller's serialisable settings, keyed by product id and serial number; each
 * subclass supplies, through GetEvaluator, the evaluator that works on its settings.
 */
using BririRo.Plugins.OtherGauges;
using System;
using System.Xml.Serialization;

namespace BririRo.ConfigurationSettings.OtherGauges
{
	/// <summary>
	/// XmlInclude lets XmlSerializer write and read an OtherGaugesControllerSettings object that is
	/// held through this base type.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(OtherGaugesControllerSettings))]
	public abstract class OtherGaugesAbstractControllerSettings
    {
        #region Fields
        
        private int productId;
        
        private string serialNumber;

		#endregion

		#region Public properties
		public int ProductId {
			get {
				return this.productId;
            }
			set {
                this.productId = value;
            }
        }

        public string SerialNumber {
            get {
                return this.serialNumber;
            }
            set {
                this.serialNumber = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Defaults are product id 0 and an empty serial number, not null.
        /// </summary>
        protected OtherGaugesAbstractControllerSettings() {
            this.productId = 0;
            this.serialNumber = "";
        }
        #endregion

        #region Other methods
        internal abstract AbstractEvaluator GetEvaluator();
        #endregion
    }
}
