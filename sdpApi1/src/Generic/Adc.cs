/*
 * Abstract base for ADC peripherals that stores the connector, sample rate, channel and byte
 * order, and leaves the capture itself to subclasses. Each validating setter reports a bad value
 * through SDPExCatcher and returns without storing it, so the previous value stays. Error reports
 * read sdp.UniqueDeviceId, so sdp must be assigned before any setter runs.
 */
using System;
using sdpApi1.Peripherals;
using sdpApi1.Enum;
using sdpApi1.Exceptions;



namespace sdpApi1.Generic
{
    internal abstract class Adc : ControllerPeripheral, IAdc
    {

        /// <summary>
        /// Concrete ADCs implement the capture and return the samples through the out array.
        /// </summary>
        public abstract int doAdcCapture(int numberOfSamples, out ushort[] readData);

        #region Fields

        SdpConnector _connector;
        uint _sampleRate;
        byte _channel;
        Endian _endian;

        #endregion

        #region Constructor

        /// <summary> Mandatory constructor</summary>
        /// <param name="sdp">The controller</param>
        /// <param name="connector">Connector</param>
        /// <param name="sampleRate">Sample rate</param>
        /// <param name="channel">ADC channel</param>
        public Adc(SdpBase sdp, SdpConnector connector, uint sampleRate, byte channel)
        {
           // Assigned first because the property setters below use sdp when they report an error.
           this.sdp = sdp;
           this.connector = connector;
           this.sampleRate = sampleRate;
           this.channel = channel;
           // Byte order is not a constructor argument and starts as little endian.
           endian = Endian.LittleEndian;
        }

        /// <summary>
        /// Assigns nothing, so every field keeps its default, such as a sample rate of 0 that the
        /// sampleRate setter would reject.
        /// </summary>
        internal Adc()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// The ADC connector
        /// </summary>
        public virtual SdpConnector connector
        {
            get { return _connector; }
            set
            {
                // Only Arduino is accepted here and checked again in SetConnector, so the
                // InvalidConnector report there is not reached through this property.
                if (value == SdpConnector.Arduino)
                    SetConnector(value);
                else
                    SDPExCatcher.reportError(sdp.UniqueDeviceId, SdpApiErr.GeneralError, "Invalid ADC connector.");
            }
        }
        /// <summary>
        /// The sample rate of the ADC in samples per second
        /// </summary>
        public virtual uint sampleRate
        {
            get { return _sampleRate; }
            set
            {
                // The valid range is 1 to 1,500,000, so a value of 2,000,000 is reported and the
                // old rate is kept.
                if ((value == 0) || (value > 1500000))
                {
                    SDPExCatcher.reportError(sdp.UniqueDeviceId, SdpApiErr.GeneralError, String.Format("Invalid ADC sample rate: {0}", value));
                    return;
                }
                _sampleRate = value;
            }
        }
        /// <summary>
        /// The byte order of the ADC.
        /// </summary>
        public virtual Endian endian
        {
            get { return _endian; }
            set { _endian = value; }
        }
        /// <summary>
        /// The channel of the ADC
        /// </summary>
        public virtual byte channel
        {
            get { return _channel; }
            set
            {
                // Channels 0 to 63 are valid, so 64 (0x40) is rejected.
                if (value > 0x3F)
                {
                    SDPExCatcher.reportError(sdp.UniqueDeviceId, SdpApiErr.GeneralError, String.Format("Invalid ADC channel: {0}", value));
                    return;
                }
                _channel = value;
            }
        }
        #endregion

        internal void SetConnector(SdpConnector c)
        {
            if (c != SdpConnector.Arduino)
            {
                SDPExCatcher.reportError(sdp.UniqueDeviceId, SdpApiErr.InvalidConnector, "Invalid connector.");
                return;
            }
            _connector = c;
        }

    }
}
