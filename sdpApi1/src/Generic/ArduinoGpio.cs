/*
 * Defines the base for GPIO peripherals on the Arduino connector. Concrete subclasses implement
 * the mask-based configure, set, clear, toggle, write and read operations in byte and uint widths,
 * each returning an int. This class holds the selected connector and turns it into a path for the
 * controller. The connector is stored only when it is Arduino; any other value is reported through
 * SDPExCatcher instead.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using sdpApi1.Exceptions;
using sdpApi1.Peripherals;
using static sdpApi1.Internal.Constants;
using System.ComponentModel;

namespace sdpApi1.Generic
{
    [LicenseProvider(typeof(SDPLicenseProvider))]
    public abstract class ArduinoGpio 
        : ControllerPeripheral, IArduinoGpio
    {
        private Enum.SdpConnector _connector;

        /// <summary>
        /// Runs once, before the type is first used. LicenseManager.Validate throws if the license
        /// provider rejects the type, so no instance can be created in that case.
        /// </summary>
        static ArduinoGpio()
        {
            LicenseManager.Validate(typeof(ArduinoGpio));
        }

        internal ArduinoGpio() : base() { }
        #region Description
        public abstract int configOutput(byte bitsMask);
        public abstract int configOutput(uint bitsMask);
        public abstract int configInput(byte bitsMask);
        public abstract int configInput(uint bitsMask);
        public abstract int bitSet(byte bitsMask);
        public abstract int bitSet(uint bitsMask);
        public abstract int bitClear(byte bitsMask);
        public abstract int bitClear(uint bitsMask);
        public abstract int bitToggle(byte bitsMask);
        public abstract int bitToggle(uint bitsMask);
        public abstract int dataWrite(byte data);
        public abstract int dataWrite(uint data);
        public abstract int dataRead(out byte data);
        public abstract int dataRead(out uint data);
        #endregion

        #region Public Members

        #region Implements IGpio
        /// <summary>
        /// The setter checks for Arduino itself and reports GeneralError otherwise. For Arduino it
        /// defers to SetConnector, which checks again and would report InvalidConnector.
        /// </summary>
        public virtual Enum.SdpConnector connector
        {
            get { return _connector; }
            set
            {
                if (value == Enum.SdpConnector.Arduino)
                    this.SetConnector(value);
                else
                    SDPExCatcher.reportError
                    (sdp.UniqueDeviceId, Enum.SdpApiErr.GeneralError, "Connector " + value.ToString() + " not available for Arduino peripheral");

            }
        }
        #endregion


        #endregion

        #region Internal Members

        internal void SetConnector(Enum.SdpConnector c)
        {
            if (c == Enum.SdpConnector.Arduino)
                _connector = c;
            else
                SDPExCatcher.reportError
                    (sdp.UniqueDeviceId, Enum.SdpApiErr.InvalidConnector, "Connector must be Arduino");
        }


        /// <summary>
        /// Derived from the stored connector together with sdp.ControllerType, so sdp must be
        /// assigned before this is read.
        /// </summary>
        protected virtual uint connectorPath
        {
            get { return Enum.SdpConnectorExtensions.ToPath(_connector, sdp.ControllerType); }
        }
        #endregion

    }

}
