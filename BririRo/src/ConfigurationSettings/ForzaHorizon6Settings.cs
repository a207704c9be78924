/*
 * Serializable settings that hold only a port number, read and set through Port.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    #region ForzaHorizon6Settings

    [Serializable]
    public class ForzaHorizon6Settings
    {
        private Int32 port;

        public Int32 Port
        {
            get => port;
            set => port = value;
        }
    }

    #endregion
}
