/*
 * Serves as a base for data output plugins that keeps the most recent data update in Data, while
 * subclasses handle device changes, device lists and raw bytes from devices. The default members
 * report the plugin as enabled and give it no notes.
 */
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BririRo.Common
{
    abstract class DataOutputPluginBase : BririRoPluginBase, IDataOutputPlugin
    {
        /// <summary>
        /// The data of the last update.
        /// </summary>
        public IBririRoData Data { get; private set; }

        /// <summary>
        /// Called with each data update; keeps it as Data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnUpdateData(IBririRoData data)
        {
            // Only the latest update is kept; an override that skips the base call leaves Data
            // unchanged.
            Data = data;
        }

        public virtual bool Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }

            // Assigned values are discarded, so Enabled stays true unless a subclass overrides
            // both accessors.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public override string PluginNotes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Does nothing by default.
        /// </summary>
        public virtual void Init()
        {
        }

        public abstract void UsbDeviceChanging();

        public abstract void UpdateDevices(IList<SpecifiedDevice> devices);

        public abstract string PluginCode { get; }

        public abstract void DataReceived(SpecifiedDevice specifiedDevice, byte[] data);
    }
}
