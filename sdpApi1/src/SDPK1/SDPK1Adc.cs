using System;
namespace sdpApi1.SDPK1
{
    /// <summary>
    /// ADC capture on the Arduino header of the SDP-K1 board.
    /// </summary>
    internal class SDPK1Adc : Generic.Adc
    {
        /// <summary>
        /// Command identifier placed in header slot 0 to request an Arduino ADC capture.
        /// </summary>
        protected const uint RALDAREN_SDP_CMD_READ_ARDUINO_ADC = 0xCA000B01;

        public SDPK1Adc(SdpBase sdp, Enum.SdpConnector connector, uint sampleRate, byte channel)
        {
            this.sdp = sdp;
            this.connector = connector;
            this.sampleRate = sampleRate;
            this.channel = channel;
        }

        /// <summary>
        /// The number of parameters contained in the header.
        /// </summary>
        protected virtual uint ParameterCount
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// Captures the requested number of samples from the ADC.
        /// </summary>
        /// <param name="numberOfSamples">The number of samples to capture.</param>
        /// <param name="readData">The array where the samples will be stored.</param>
        /// <returns>0 on function success.</returns>
        public override int doAdcCapture(int numberOfSamples, out ushort[] readData)
        {
            readData = null;

            uint[] header = sdp.createHeader();
            header[0] = RALDAREN_SDP_CMD_READ_ARDUINO_ADC;
            header[1] = 0;
            // Each sample takes two bytes on the wire, so 100 samples request 200 bytes.
            header[2] = (uint)(numberOfSamples * 2);
            // Three parameters follow in slots 4 to 6: sample rate, channel and endian.
            header[3] = ParameterCount;
            header[4] = sampleRate;
            header[5] = channel;
            header[6] = (uint)endian;

            // The header must be sent before reading so the board knows how many samples to
            // return.
            sdp.xferTo(header);
            // The read length is given in samples, not in the byte count placed in the header.
            sdp.xferFrom(numberOfSamples, out readData);

            return 0;
        }
    }
}
