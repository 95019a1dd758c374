/*
 * Sets up SPI on the SDP-K1 by storing the bus settings, checking each slave select against the
 * chosen connector, and writing the settings into a header array handed in by reference. The slave
 * select is turned into a connector-specific register value when the header is filled, not when it
 * is set.
 */
using System;
namespace sdpApi1.SDPK1
{
    /// <summary>
    /// SPI implementation for the SDP-K1 board.
    /// </summary>
    internal class SDPK1Spi : SdpBFSpi
    {
        private Enum.SpiSel _slaveSelect;

        /// <summary>
        /// Creates an SPI object for the given connector and slave select.
        /// </summary>
        public SDPK1Spi(SdpBase sdp, Enum.SdpConnector connector, Enum.SpiSel slaveSelect, int wordSize, bool cpol, bool cpha, bool lsbFirst,
            int sclkFrequency, int frameFrequency)
        {
            // sdp and connector must be assigned before slaveSelect, because its setter reads
            // connector to validate the value and sdp.UniqueDeviceId to report a rejected one.
            this.sdp = sdp;
            this.connector = connector;
            this.slaveSelect = slaveSelect;
            this.wordSize = wordSize;
            this.cpol = cpol;
            this.cpha = cpha;
            this.lsbFirst = lsbFirst;
            this.sclkFrequency = sclkFrequency;
            // Open drain, little endian and zero words per frame are fixed defaults; the
            // constructor takes no arguments for them.
            openDrainMaster = false;
            endian = Endian.LittleEndian;
            wordsPerFrame = 0;
            this.frameFrequency = frameFrequency;
        }

        /// <summary>
        /// Leaves every field at its default, so sdp and connector need to be set before
        /// slaveSelect is assigned.
        /// </summary>
        internal SDPK1Spi()
        {
        }

        /// <summary>
        /// The slave select line. Values the current connector does not support are reported
        /// and ignored.
        /// </summary>
        public override Enum.SpiSel slaveSelect
        {
            get
            {
                return _slaveSelect;
            }
            set
            {
                // The Arduino connector accepts selA to selE but not sel1_ss. Every other
                // connector accepts sel1_ss and selA to selC.
                bool validArduinoSelect = value == Enum.SpiSel.selA || value == Enum.SpiSel.selB || value == Enum.SpiSel.selC
                    || value == Enum.SpiSel.selD || value == Enum.SpiSel.selE;
                bool validOtherSelect = value == Enum.SpiSel.selA || value == Enum.SpiSel.selB || value == Enum.SpiSel.selC
                    || value == Enum.SpiSel.sel1_ss;

                // A rejected value is reported and not stored, so the stored select keeps its
                // earlier value. For example, selD on uLinkA leaves the previous select in place.
                if (connector == Enum.SdpConnector.Arduino && !validArduinoSelect)
                {
                    Exceptions.SDPExCatcher.reportError(sdp.UniqueDeviceId, Enum.SdpApiErr.GeneralError,
                        "Slave select " + value.ToString() + " is not supported on this connector.");
                    return;
                }

                if (connector != Enum.SdpConnector.Arduino && !validOtherSelect)
                {
                    Exceptions.SDPExCatcher.reportError(sdp.UniqueDeviceId, Enum.SdpApiErr.GeneralError,
                        "Slave select " + value.ToString() + " is not supported on this connector.");
                    return;
                }

                _slaveSelect = value;
            }
        }

        /// <summary>
        /// Inserts all of the configuration parameters into the header array.
        /// </summary>
        /// <param name="header">The header that will be assigned configuration.</param>
        protected override void InsertConfigParameters(ref uint[] header)
        {
            // A select with no case in the matching switch leaves the register value at 0.
            uint slaveSelectReg = 0x00;
            // The same select maps to different values per connector. For example, selA gives 0x10
            // on uLinkA but 0x20 on Arduino and on every other connector.
            if (connector == Enum.SdpConnector.uLinkA)
            {
                switch (slaveSelect)
                {
                    case Enum.SpiSel.sel1_ss:
                        slaveSelectReg = 0x02;
                        break;
                    case Enum.SpiSel.selA:
                        slaveSelectReg = 0x10;
                        break;
                    case Enum.SpiSel.selB:
                        slaveSelectReg = 0x40;
                        break;
                    case Enum.SpiSel.selC:
                        slaveSelectReg = 0x04;
                        break;
                }
            }
            else if (connector == Enum.SdpConnector.Arduino)
            {
                // Only this branch maps selD and selE, which matches the selects the setter
                // accepts for Arduino.
                switch (slaveSelect)
                {
                    case Enum.SpiSel.sel1_ss:
                        slaveSelectReg = 0x02;
                        break;
                    case Enum.SpiSel.selA:
                        slaveSelectReg = 0x20;
                        break;
                    case Enum.SpiSel.selB:
                        slaveSelectReg = 0x80;
                        break;
                    case Enum.SpiSel.selC:
                        slaveSelectReg = 0x08;
                        break;
                    case Enum.SpiSel.selD:
                        slaveSelectReg = 0x100;
                        break;
                    case Enum.SpiSel.selE:
                        slaveSelectReg = 0x200;
                        break;
                }
            }
            else
            {
                // Any connector other than uLinkA and Arduino uses the Arduino values for sel1_ss
                // and selA to selC.
                switch (slaveSelect)
                {
                    case Enum.SpiSel.sel1_ss:
                        slaveSelectReg = 0x02;
                        break;
                    case Enum.SpiSel.selA:
                        slaveSelectReg = 0x20;
                        break;
                    case Enum.SpiSel.selB:
                        slaveSelectReg = 0x80;
                        break;
                    case Enum.SpiSel.selC:
                        slaveSelectReg = 0x08;
                        break;
                }
            }

            // Slots 0 to 3 are left to the caller. This method fills slots 4 to 14 and slot 21 and
            // does not touch slots 15 to 20.
            header[4] = (uint)sclkFrequency;
            header[5] = slaveSelectReg;
            header[6] = (uint)wordSize;
            // Each flag is written as 1 when true and 0 when false.
            header[7] = (lsbFirst ? 1 : (uint)0);
            header[8] = (cpha ? 1 : (uint)0);
            header[9] = (cpol ? 1 : (uint)0);
            header[10] = (openDrainMaster ? 1 : (uint)0);
            header[11] = (uint)endian;
            header[12] = (uint)wordsPerFrame;
            header[13] = (uint)frameFrequency;
            header[14] = 0;
            header[21] = 0;
        }
    }
}
