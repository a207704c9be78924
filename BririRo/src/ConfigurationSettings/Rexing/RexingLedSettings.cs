/*
 * Settings for one single-colour LED, which add its grid and segment numbers to the base LED
 * settings.
 */
using System;

namespace BririRo.ConfigurationSettings.Rexing
{
    [Serializable]
    public class RexingLedSettings : RexingAbstractLedSettings
    {
        #region Fields
        
        private byte gridNumber;
        private byte segmentNumber;

		#endregion

		#region Public properties

		public byte GridNumber
		{
			get
			{
				return this.gridNumber;
			}
			set
			{
				this.gridNumber = value;
			}
		}
		
		public byte SegmentNumber
		{
			get
			{
				return this.segmentNumber;
			}
			set
			{
				this.segmentNumber = value;
			}
		}
		#endregion

		#region Constructors

        /// <summary>
        /// Passes byte 0 to the base constructor; what that value means is decided in
        /// RexingAbstractLedSettings.
        /// </summary>
        public RexingLedSettings() :base((byte)0) {
        }        
		#endregion
    }
}
