using System;
using System.IO;
using sdpApi1.Enum;
using sdpApi1.Peripherals;

namespace sdpApi1.SDPK1
{
    /// <summary>
    /// The connection to an SDP-K1 board; hands its peripherals to callers through their public
    /// interfaces.
    /// </summary>
    public class SDPK1Device : SdpBase
    {
        /// <summary>
        /// Opens the device over a link that reaches the board.
        /// </summary>
        /// <param name="uniqueDeviceId">The board's ID, named in every error reported.</param>
        /// <param name="link">The stream that reaches the board.</param>
        public SDPK1Device(string uniqueDeviceId, Stream link)
            : base(uniqueDeviceId, SdpControllerType.SDPK1, link)
        {
            // The byte interface carries words wider than 8 bits by default on this board.
            UseUnsafeXferU8 = true;
        }

        #region Peripherals
        /// <summary>
        /// A new ADC on this board.
        /// </summary>
        public IAdc newAdc(SdpConnector connector, uint sampleRate, byte channel)
        {
            return new SDPK1Adc(this, connector, sampleRate, channel);
        }

        /// <summary>
        /// A new GPIO on this board's Arduino header.
        /// </summary>
        public IArduinoGpio newArduinoGpio(SdpConnector connector)
        {
            return new SdpK1ArduinoGpio(this, connector);
        }

        /// <summary>
        /// A new QSPI on this board.
        /// </summary>
        public IQspi newQspi(SdpConnector connector, SpiSel slaveSelect, int wordSize, bool cpol, bool lsbFirst,
            int sclkFrequency, int frameFrequency)
        {
            return new SDPK1Qspi(this, connector, slaveSelect, wordSize, cpol, lsbFirst, sclkFrequency, frameFrequency);
        }
        #endregion
    }
}
