/*
 * Holds and validates the configuration shared by quad SPI peripherals, leaving the transfers of
 * 8-, 16-, 24- and 32-bit words to subclasses. The full constructor routes every argument through
 * the property setters, so each value is checked as it is stored. Invalid values are reported
 * through SDPExCatcher with the device id and are not stored. checkWordLengthDataAlignment lets
 * subclasses reject buffers whose byte length does not fit the current word size.
 */
using System;
using System.Linq;
using sdpApi1.Exceptions;
using sdpApi1.Peripherals;
using sdpApi1.Enum;
using static sdpApi1.Internal.Constants;
using sdpApi1.Internal;
using System.ComponentModel;

namespace sdpApi1.Generic
{
    [LicenseProvider(typeof(SDPLicenseProvider))]
    internal abstract class Qspi
        : ControllerPeripheral, IQspi
    {

        private Enum.SdpConnector _connector;
        private SpiSel _slaveSelect;
        private int _wordSize;
        private bool _cpol;
        private bool _lsbFirst;
        private int _sclkFrequency;
        private int _frameFrequency;
        private Endian _endian;

        /// <summary>
        /// Runs once before first use of the type; LicenseManager.Validate throws if the license
        /// provider rejects it.
        /// </summary>
        static Qspi()
        {
            LicenseManager.Validate(typeof(Qspi));
        }

        /// <summary>
        /// Assigns sdp first because every setter's error report reads sdp.UniqueDeviceId, and
        /// SetConnector also reads sdp.ControllerType. Endian always starts as LittleEndian, since
        /// it is not a constructor argument.
        /// </summary>
        public Qspi
            (SdpBase sdp,
             Enum.SdpConnector connector, SpiSel slaveSelect, int wordSize, bool cpol, bool lsbFirst,
             int sclkFrequency, int frameFrequency)
        {
            this.sdp = sdp;
            this.connector = connector;
            this.slaveSelect = slaveSelect; this.wordSize = wordSize;
            this.cpol = cpol; this.lsbFirst = lsbFirst;
            this.sclkFrequency = sclkFrequency; this.frameFrequency = frameFrequency;
            this.endian = Endian.LittleEndian;
        }

        /// <summary>
        /// Leaves sdp and every setting at its default value.
        /// </summary>
        internal Qspi() : base() { }

        #region Description
        public abstract int writeU8(byte[] writeData);
        public abstract int readU8(int readLength, out byte[] readData); 
        public abstract int writeThenReadU8(byte[] writeData, int readLength,  out  byte[] readData);
        public abstract int writeU16(ushort[] writeData);
        public abstract int readU16(int readLength, out ushort[] readData); 
        public abstract int writeThenReadU16(ushort[] writeData, int readLength,  out  ushort[] readData);
        public abstract int writeU24(uint[] writeData);
        public abstract int readU24(int readLength, out uint[] readData); 
        public abstract int writeThenReadU24(uint[] writeData, int readLength,  out  uint[] readData);
        public abstract int writeU32(uint[] writeData);
        public abstract int readU32(int readLength, out uint[] readData); 
        public abstract int writeThenReadU32(uint[] writeData, int readLength,  out  uint[] readData);
        #endregion
        #region Public Members

        #region Implements IQspi
        /// <summary>
        /// Only Arduino passes this setter, so the SDPK1 allowance in SetConnector is reached only
        /// by calling SetConnector directly.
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
                        (sdp.UniqueDeviceId, Enum.SdpApiErr.GeneralError, "Connector " + value.ToString() + " not available for SPI peripheral");

            }
        }

        public virtual SpiSel slaveSelect
        {
            get => _slaveSelect;
            set
            {

                // Values outside selA, selB and selC are reported, and the previous selection is
                // kept.
                var sels = new SpiSel[] { SpiSel.selA, SpiSel.selB, SpiSel.selC };
                if (!sels.Contains(value)) {
                    SDPExCatcher.reportError
                            (sdp.UniqueDeviceId, Enum.SdpApiErr.GeneralError, "Slave select parameter " +
                            value.ToString() + " not in allowable set");
                    return;
                }
                _slaveSelect = value;
            }
        }

        public virtual int wordSize
        {
            get { return _wordSize; }
            set
            {

                // For example, 12 is rejected and _wordSize keeps its previous value, while 24 is
                // accepted.
                var wordLengths = new int[] { 8, 16, 24, 32 };
                if (!wordLengths.Contains(value)) {
                    SDPExCatcher.reportError(sdp.UniqueDeviceId, Enum.SdpApiErr.GeneralError,
                        $"Word length parameter {value} is not allowed in this context");
                    return;
                }
                _wordSize = value;
            }
        }

        public virtual bool cpol
        {
            get { return _cpol; }
            set { _cpol = value; }
        }

        public virtual bool lsbFirst
        {
            get { return _lsbFirst; }
            set { _lsbFirst = value; }
        }

        public virtual int sclkFrequency
        {
            get { return _sclkFrequency; }
            set { _sclkFrequency = value; }
        }

        public virtual int frameFrequency
        {
            get { return _frameFrequency; }
            set {
                // Only 0 is accepted. Any nonzero rate, for example 1000, is reported and the
                // field stays unchanged.
                if (value != 0)
                {
                    SDPExCatcher.reportError(sdp.UniqueDeviceId, Enum.SdpApiErr.GeneralError, $"Frame frequency value {value} is not supported in this context");
                    return;
                }
                _frameFrequency = value;
            }
        }

        /// <summary>
        /// No check is made; any Endian value is stored.
        /// </summary>
        public virtual Endian endian
        {
            get { return _endian; }
            set
            {
                _endian = value;
            }
        }


        #endregion


        #endregion

        #region Internal Members

        internal void SetConnector(Enum.SdpConnector c)
        {
            // Accepts any connector when the controller is SDPK1, and otherwise only Arduino.
            if (c == Enum.SdpConnector.Arduino || sdp.ControllerType == SdpControllerType.SDPK1)
                _connector = c;
            else
                SDPExCatcher.reportError
                    (sdp.UniqueDeviceId, Enum.SdpApiErr.InvalidConnector, "Connector must be Arduino for SDPK1");
        }


        /// <summary>
        /// Throws ArgumentOutOfRangeException rather than reporting through SDPExCatcher. Example:
        /// wordSize 16 gives 2-byte words, so 6 bytes pass and 5 fail. wordSize 24 uses 4-byte
        /// words, so 12 bytes pass and 9 fail.
        /// </summary>
        protected virtual void checkWordLengthDataAlignment(long dataByteLength)
        {
            int wordByteSize;
            if (wordSize == 24)
                wordByteSize = 4;  // 24 bit words are carried in 32 bit words
            else
                wordByteSize = wordSize / 8;
            
            if (dataByteLength % wordByteSize != 0)
                throw new System.ArgumentOutOfRangeException("Data size is not a multiple of the word length");
        }
        #endregion
    }

}
