namespace BririRo.Common.Framework.USB
{
    /// <summary>
    /// A USB HID product to look for, with how its reports are exchanged.
    /// </summary>
    internal class UsbSettings
    {
        public int ProductId { get; set; }

        public bool UseFeatureReports { get; set; }

        public int FeatureReportsPollingInterval { get; set; }

        public byte? OutReportId { get; set; }
    }
}
