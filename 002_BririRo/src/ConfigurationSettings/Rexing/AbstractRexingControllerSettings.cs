using System.Xml.Serialization;

namespace BririRo.ConfigurationSettings.Rexing
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read RexingWheelSettings through this abstract type.
    /// </summary>
    [System.Serializable,
     XmlInclude(typeof(RexingWheelSettings))]
    public abstract class AbstractRexingControllerSettings
    {
        private int productId;
        private string serialNumber;

        public int ProductId
        {
            get { return productId; }
            set { productId = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        /// <summary>
        /// Each concrete controller supplies the evaluator that turns its settings into LED bytes.
        /// </summary>
        internal abstract AbstractEvaluator GetEvaluator();

        /// <summary>
        /// The Rexing wheel (RexingPlugin.PRODUCT_ID, 0xF43B) is the one controller; any other id gives null.
        /// </summary>
        public static AbstractRexingControllerSettings CreateInstance(int productId)
        {
            return productId == 0xF43B ? new RexingWheelSettings { ProductId = productId } : null;
        }
    }
}
