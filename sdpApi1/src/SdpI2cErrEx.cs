using System;
using sdpApi1.Enum;

namespace sdpApi1
{
    /// <summary>
    /// Exception type used by this API for providing information about errors
    /// reported by the SDP-I2C controller.
    /// </summary>
    public class SdpI2cErrEx : Exception
    {
        /// <summary>
        /// Holds the I2C error code that the number property returns.
        /// </summary>
        SdpI2cErr i2cError;
        /// <summary>
        /// The message carries the numeric code and its name, for example "SDPERROR 120001:
        /// SdpI2cSlaveAddressNack".
        /// </summary>
        internal SdpI2cErrEx(SdpI2cErr errCode)
            : base("SDPERROR " + (int)errCode + ": " + errCode.ToString())
        {
            i2cError = errCode;
        }
        /// <summary>
        /// Gets the value of the protocol error generated.
        /// </summary>
        public SdpI2cErr number { get { return i2cError; } }
    }
};
