using System;
using System.Linq;
using System.Text;

namespace sdpApi1.PIC
{
    /// <summary>
    /// Spi Gateway v2 (SDPU_SPIGATEWAY_V2)
    /// </summary> 
    class PicSpiV2 : Generic.Spi
    {
        /// <summary>
        /// Passed as the first argument of every ControlOutXfer call in this class.
        /// </summary>
        const byte TX_PROG = 0x50;
        /// <summary>
        /// Largest chunk handed to one xferTo call when a write frame is split.
        /// </summary>
        const int MAXSPISIZE = 64;
        /// <summary>
        /// Largest chunk read per control word. 63 is the largest byte count the six-bit field in
        /// GetSpiControl can carry.
        /// </summary>
        const int MAXFLASHMODESPISIZE = 63;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sdp"> underlying sdp</param>
        /// <param name="connector">sdp connector pins 10 and 20</param>
        /// <param name="slaveSelect">slave select pin/pins</param>
        /// <param name="wordSize">word size</param>
        /// <param name="cpol">initial sclk state, spi mode</param>
        /// <param name="cpha">spi mode</param>
        /// <param name="lsbFirst">Least significant bit first</param>
        /// <param name="sclkFrequency">sclk frequency</param>
        /// <param name="frameFrequency">frame clk frequency</param>
        /// <param name="threeWire">toggle three wire mode on or off</param>
        public PicSpiV2(SdpBase sdp,
                       Enum.SdpConnector connector,
                       Enum.SpiSel slaveSelect,
                       int wordSize,
                       bool cpol, bool cpha, bool lsbFirst,
                       int sclkFrequency, int frameFrequency, bool threeWire)
        {
            this.sdp = sdp;
            this.connector = connector;
            this.slaveSelect = slaveSelect;
            this.wordSize = wordSize;
            this.cpol = cpol;
            this.cpha = cpha;
            this.lsbFirst = lsbFirst;
            this.sclkFrequency = sclkFrequency;
            // These three settings are fixed here rather than taken from the arguments.
            openDrainMaster = false;
            endian = Endian.LittleEndian;
            wordsPerFrame = 0;
            this.frameFrequency = frameFrequency;
            this.threeWire = threeWire;
        }
        #region Fixed Word Size Xfers
        /// <summary>
        /// write fixed wordsize<=8 bits and returns immediately AFTER WRITE to peripheral completes.  Any received from read will be discarded.
        /// </summary>
        /// <param name="writeData">byte array of bytes to write</param> 
        /// <returns>0 = success or non-zero for error </returns>
        public override int writeU8(byte[] writeData)
        {
            if (writeData.Length < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }
            // Only word sizes up to 8 are accepted. Which exception type is thrown depends on
            // sdp.UseUnsafeXferU8.
            if (wordSize > 8) {
                if (sdp.UseUnsafeXferU8) {
                    throw new NotImplementedException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x5E98));
                } else {
                    throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1C9E));
                }
            }

            ushort ssMask = GetSsMask(slaveSelect);
            ushort txLength = GetSpiControl(0);
            // A write control word keeps byte count 0, and here it is the one that carries the
            // frame-timer bit.
            SetFrameTimer(ref txLength);

            byte[] txData = new byte[1];
            // Each byte is its own transfer: a control word followed by one data byte.
            for (int i = 0; i < writeData.Length; i++) {
                txData[0] = writeData[i];
                sdp.ControlOutXfer(TX_PROG, ssMask, txLength);
                sdp.xferTo(txData);
            }
            return 0; // success
        }

        /// <summary>
        /// writes and reads back the same number of words<= 8 bits
        /// </summary>
        /// <param name="writeData">byte array of bytes to write</param>
        /// <param name="readLength">number of bytes to read</param>
        /// <param name="readData">out byte array. Can read back more bytes the written bytes if their are more readLength then write bytes</param>
        /// <returns>0 = success or non-zero for error </returns>
        public override int writeReadU8(byte[] writeData, int readLength, out byte[] readData)
        {
            readData = null;
            // Writes and reads are paired one to one, so readLength must equal the number of words
            // written. This check runs before the empty checks, so a mismatch is reported first.
            if (writeData.Length != readLength) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1CF0));
            }
            if (writeData.Length < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }
            if (readLength < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize > 8) {
                if (sdp.UseUnsafeXferU8) {
                    throw new NotImplementedException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x5E98));
                } else {
                    throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1D30));
                }
            }


            ushort ssMask = GetSsMask(slaveSelect);
            // The write word has byte count 0 and the read word asks for 1 byte. Only the read
            // word gets the frame-timer bit.
            ushort txLength = GetSpiControl(0);
            ushort rxLength = GetSpiControl(1);
            SetFrameTimer(ref rxLength);

            byte[] txData = new byte[1];

            readData = new byte[readLength];
            // For each word: a control word and the write, then a second control word and a
            // one-byte read.
            for (int i = 0; i < readLength; i++) {
                txData[0] = writeData[i];
                sdp.ControlOutXfer(TX_PROG, ssMask, txLength);
                sdp.xferTo(txData);
                sdp.ControlOutXfer(TX_PROG, ssMask, rxLength);
                byte[] x;
                sdp.xferFrom(1, out x);
                readData[i] = x[0];
            }

            return 0; // success
        }

        /// <summary>
        /// reads fixed wordsize<=8 bits
        /// </summary> 
        /// <param name="readLength">number of bytes to read</param>
        /// <param name="readData">out byte array from read </param>
        /// <param name="mosiState">sets the state of masi during rx operations.</param>
        /// <returns>0 = success or non-zero for error </returns>
        public override int readU8(int readLength, out byte[] readData, bool mosiState)
        {
            readData = null;
            if (readLength < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize > 8) {
                if (sdp.UseUnsafeXferU8) {
                    throw new NotImplementedException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x5E98));
                } else {
                    throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1D30));
                }
            }
            ushort ssMask = GetSsMask(slaveSelect);
            ushort rxLength = GetSpiControl(1);
            SetFrameTimer(ref rxLength);
            readData = new byte[readLength];

            for (int i = 0; i < readLength; i++) {
                sdp.ControlOutXfer(TX_PROG, ssMask, rxLength);
                byte[] x;
                sdp.xferFrom(1, out x);
                readData[i] = x[0];
            }

            return 0; // success
        }

        /// <summary>
        /// write fixed wordsize= 16 bits and returns immediately AFTER WRITE to peripheral completes.  Any received from read will be discarded.
        /// </summary>
        /// <param name="writeData">Uint16 array of data to write</param>
        /// <returns>0 = success or non-zero for error </returns>
        public override int writeU16(UInt16[] writeData)
        {
            if (writeData.Length < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }
            // Accepts word sizes 9 to 16 only.
            if (wordSize <= 8 || wordSize > 16) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1C9E));
            }

            ushort ssMask = GetSsMask(slaveSelect);
            ushort txLength = GetSpiControl(0);
            SetFrameTimer(ref txLength);

            for (int i = 0; i < writeData.Length; i++) {
                // BitConverter follows host byte order. On a little-endian host the reverse sends
                // the high byte first, so 0x1234 goes out as 0x12, 0x34.
                byte[] txData = BitConverter.GetBytes(writeData[i]);
                Array.Reverse(txData);
                sdp.ControlOutXfer(TX_PROG, ssMask, txLength);
                sdp.xferTo(txData);
            }

            return 0; // success
        }

        /// <summary>
        /// writes and reads back synchrously the same number of words = 16 bits
        /// </summary>
        /// <param name="writeData">byte array of data to write</param>
        /// <param name="readLength">number of words to read</param>
        /// <param name="readData">out Uint16 array of read data. Can read back more bytes the written words if their are more readLength then write bytes</param>
        /// <returns>0 = success or non-zero for error </returns>
        public override int writeReadU16(UInt16[] writeData, int readLength, out UInt16[] readData)
        {
            readData = null;
            if (writeData.Length != readLength) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1CF0));
            }

            if (writeData.Length < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }

            if (readLength < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize > 16) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1D30));
            }

            if (wordSize <= 8 || wordSize > 16) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1D30));
            }


            ushort ssMask = GetSsMask(slaveSelect);
            ushort txLength = GetSpiControl(0);
            // The read control word asks for 2 bytes per word.
            ushort rxLength = GetSpiControl(2);
            SetFrameTimer(ref rxLength);
            readData = new UInt16[readLength];

            for (int i = 0; i < readLength; i++) {
                byte[] txData = BitConverter.GetBytes(writeData[i]);
                Array.Reverse(txData);
                sdp.ControlOutXfer(TX_PROG, ssMask, txLength);
                sdp.xferTo(txData);
                sdp.ControlOutXfer(TX_PROG, ssMask, rxLength);
                byte[] x;
                sdp.xferFrom(2, out x);
                // Words arrive high byte first. Reversing before BitConverter on a little-endian
                // host turns 0x12, 0x34 back into 0x1234.
                Array.Reverse(x);
                readData[i] = BitConverter.ToUInt16(x, 0);
            }

            return 0; // success
        }

        /// <summary>
        /// reads asynchrously fixed wordsize= 16 bits
        /// </summary> 
        /// <param name="readLength">number of words to read</param>
        /// <param name="readData">uint16 array of read data </param>
        /// <param name="mosiState">sets the state of masi during rx operations. Not settable in this mode</param>
        /// <returns>0 = success or non-zero for error </returns>
        public override int readU16(int readLength, out ushort[] readData, bool mosiState)
        {
            readData = null;
            if (readLength < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }


            if (wordSize <= 8 || wordSize > 16) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1D30));
            }

            ushort ssMask = GetSsMask(slaveSelect);
            ushort rxLength = GetSpiControl(2);
            SetFrameTimer(ref rxLength);
            readData = new UInt16[readLength];

            for (int i = 0; i < readLength; i++) {
                sdp.ControlOutXfer(TX_PROG, ssMask, rxLength);
                byte[] x;
                sdp.xferFrom(2, out x);
                Array.Reverse(x);
                readData[i] = BitConverter.ToUInt16(x, 0);
            }

            return 0; // success
        }

        /// <summary>
        /// write fixed wordsize<= 24 bits and returns immediately AFTER WRITE to peripheral completes.  Any received from read will be discarded.
        /// </summary>
        /// <param name="writeData">byte array of data to write</param>
        /// <returns>0 = success or non-zero for error </returns>
        /// 
        public override int writeU24(UInt32[] writeData)
        {
            if (writeData.Length < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }
            // Accepts word sizes 17 to 24 only.
            if (wordSize <= 16 || wordSize > 24) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1D30));
            }

            ushort ssMask = GetSsMask(slaveSelect);
            ushort txLength = GetSpiControl(0);
            SetFrameTimer(ref txLength);

            byte[] tBuffer = new byte[3];
            for (int i = 0; i < writeData.Length; i++) {
                // Packed by hand, high byte first. Bits 24-31 are dropped, so 0x12ABCDEF goes out
                // as 0xAB, 0xCD, 0xEF.
                tBuffer[0] = (byte)((writeData[i] >> 16) & 0xff);
                tBuffer[1] = (byte)((writeData[i] >> 8) & 0xff);
                tBuffer[2] = (byte)((writeData[i]) & 0xff);
                sdp.ControlOutXfer(TX_PROG, ssMask, txLength);
                sdp.xferTo(tBuffer);
            }

            return 0; // success
        }

        /// <summary>
        /// writes and reads back the same number of fixed wordsize<=24 bits
        /// </summary>
        /// <param name="writeData">byte array of data to write</param>
        /// <param name="readLength">number of read bytes to read.</param>
        /// <param name="readData">out byte array. Can read back more bytes the written bytes if their are more readLength then write bytes</param>
        /// <returns>0 = success or non-zero for error </returns>
        /// 
        public override int writeReadU24(UInt32[] writeData, int readLength, out UInt32[] readData)
        {
            readData = null;
            if (writeData.Length != readLength) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1CF0));
            }

            if (writeData.Length < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }

            if (readLength < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize <= 16 || wordSize > 24) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1D30));
            }


            ushort ssMask = GetSsMask(slaveSelect);
            ushort txLength = GetSpiControl(0);
            // The read control word asks for 3 bytes per word.
            ushort rxLength = GetSpiControl(3);
            SetFrameTimer(ref rxLength);

            byte[] tBuffer = new byte[3];
            readData = new UInt32[readLength];

            for (int i = 0; i < readLength; i++) {
                tBuffer[0] = (byte)((writeData[i] >> 16) & 0xff);
                tBuffer[1] = (byte)((writeData[i] >> 8) & 0xff);
                tBuffer[2] = (byte)((writeData[i]) & 0xff);
                sdp.ControlOutXfer(TX_PROG, ssMask, txLength);
                sdp.xferTo(tBuffer);
                sdp.ControlOutXfer(TX_PROG, ssMask, rxLength);
                byte[] x;
                sdp.xferFrom(3, out x);
                // The first received byte is the high byte: 0xAB, 0xCD, 0xEF gives 0x00ABCDEF, and
                // bits 24-31 are always zero.
                readData[i] = ((UInt32)x[0] << 16 & 0xff0000) | ((UInt32)x[1] << 8 & 0xff00) | ((UInt32)x[2] & 0xff);

            }

            return 0; // success
        }

        /// <summary>
        /// reads fixed wordsize= 24 bits
        /// </summary> 
        /// <param name="readLength">number of bytes to read</param>
        /// <param name="readData">out byte array from read </param>
        /// <param name="mosiState">sets the state of masi during rx operations.</param>
        /// <returns>0 = success or non-zero for error </returns>
        /// 
        public override int readU24(int readLength, out UInt32[] readData, bool mosiState)
        {
            readData = null;
            if (readLength < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize <= 16 || wordSize > 24) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1D30));
            }

            ushort ssMask = GetSsMask(slaveSelect);
            ushort rxLength = GetSpiControl(3);
            SetFrameTimer(ref rxLength);
            readData = new UInt32[readLength];

            for (int i = 0; i < readLength; i++) {
                sdp.ControlOutXfer(TX_PROG, ssMask, rxLength);
                byte[] x;
                sdp.xferFrom(3, out x);
                readData[i] = ((UInt32)x[0] << 16 & 0xff0000) | ((UInt32)x[1] << 8 & 0xff00) | ((UInt32)x[2] & 0xff);
            }

            return 0; // success
        }

        /// <summary>
        /// write fixed wordsize<= 32 bits and returns immediately AFTER WRITE to peripheral completes.  Any received from read will be discarded.
        /// </summary>
        /// <param name="writeData">byte array of data to write</param>
        /// <returns>0 = success or non-zero for error </returns>
        /// 
        public override int writeU32(UInt32[] writeData)
        {
            if (writeData.Length < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }

            // Accepts word sizes 25 to 32 only.
            if (wordSize <= 24 || wordSize > 32) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1D30));
            }

            ushort ssMask = GetSsMask(slaveSelect);
            ushort txLength = GetSpiControl(0);
            SetFrameTimer(ref txLength);


            for (int i = 0; i < writeData.Length; i++) {
                // Four bytes, high byte first on a little-endian host: 0x11223344 goes out as
                // 0x11, 0x22, 0x33, 0x44.
                byte[] txData = BitConverter.GetBytes(writeData[i]);
                Array.Reverse(txData);
                sdp.ControlOutXfer(TX_PROG, ssMask, txLength);
                sdp.xferTo(txData);
            }

            return 0; // success
        }

        /// <summary>
        /// writes and reads back the same number of fixed wordsize<=32 bits
        /// </summary>
        /// <param name="writeData">byte array of data to write</param>
        /// <param name="readLength">number of read bytes to read.</param>
        /// <param name="readData">out byte array. Can read back more bytes the written bytes if their are more readLength then write bytes</param>
        /// <returns>0 = success or non-zero for error </returns>
        /// 
        public override int writeReadU32(UInt32[] writeData, int readLength, out UInt32[] readData)
        {
            readData = null;
            if (writeData.Length != readLength) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1CF0));
            }

            if (writeData.Length < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }

            if (readLength < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize <= 24 || wordSize > 32) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1D30));
            }


            ushort ssMask = GetSsMask(slaveSelect);
            ushort txLength = GetSpiControl(0);
            // The read control word asks for 4 bytes per word.
            ushort rxLength = GetSpiControl(4);
            SetFrameTimer(ref rxLength);

            readData = new UInt32[readLength];

            for (int i = 0; i < readLength; i++) {
                byte[] txData = BitConverter.GetBytes(writeData[i]);
                Array.Reverse(txData);
                sdp.ControlOutXfer(TX_PROG, ssMask, txLength);
                sdp.xferTo(txData);
                sdp.ControlOutXfer(TX_PROG, ssMask, rxLength);
                byte[] x;
                sdp.xferFrom(4, out x);
                Array.Reverse(x);
                readData[i] = BitConverter.ToUInt32(x, 0);
            }

            return 0; // success
        }


        /// <summary>
        /// reads fixed wordsize= 32 bits
        /// </summary> 
        /// <param name="readLength">number of bytes to read</param>
        /// <param name="readData">out byte array from read </param>
        /// <param name="mosiState">sets the state of masi during rx operations.</param>
        /// <returns>0 = success or non-zero for error </returns>
        /// 
        public override int readU32(int readLength, out UInt32[] readData, bool mosiState)
        {
            readData = null;
            if (readLength < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize <= 24 || wordSize > 32) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1D30));
            }

            ushort ssMask = GetSsMask(slaveSelect);
            ushort rxLength = GetSpiControl(4);
            SetFrameTimer(ref rxLength);
            readData = new UInt32[readLength];

            for (int i = 0; i < readLength; i++) {
                sdp.ControlOutXfer(TX_PROG, ssMask, rxLength);
                byte[] x;
                sdp.xferFrom(4, out x);
                Array.Reverse(x);
                readData[i] = BitConverter.ToUInt32(x, 0);
            }

            return 0; // success
        }
        #endregion writeReadU8

        #region Variable word size xfers

        /// <summary>
        /// write wordsize 1 to MAXSPISIZE bits and returns immediately AFTER WRITE to peripheral completes.  Any received from read will be discarded.
        /// </summary>
        /// <param name="writeData">byte[] of data to write</param>
        /// <returns>0 = success or non-zero for error </returns>
        /// 
        public override int writeProgLength(byte[] writeData)
        {
            if (writeWordSize <= 0) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x5EEC));
            }

            // Frame length in bytes from the word size in bits, rounded up to whole bytes, e.g.
            // writeWordSize 24 gives 3 and 4 gives 1. writeData must hold a whole number of frames.
            int frameBytes = (writeWordSize + 7) / 8;
            if (writeData.Length < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }
            if (writeData.Length % frameBytes != 0) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x5F46));
            }

            ushort ssMask = GetSsMask(slaveSelect);
            ushort txLength = GetSpiControl(0);
            SetFrameTimer(ref txLength);
            // Chunks per frame, rounded up: frameBytes 150 gives two chunks of 64 followed by one
            // of 22.
            int numIterate = frameBytes / MAXSPISIZE; int remainder = frameBytes % MAXSPISIZE;
            numIterate += remainder == 0 ? 0 : 1; //in case frameBytes / MAXSPISIZE doesn't divide equally.
            remainder = remainder == 0 ? MAXSPISIZE : remainder; // an exact multiple ends on a full chunk
            byte[] txData = new byte[frameBytes];

            for (int i = 0; i < writeData.Length; i += frameBytes) {
                Buffer.BlockCopy(writeData, i, txData, 0, frameBytes);
                // One write control word per frame, followed by all of that frame's chunks.
                sdp.ControlOutXfer(TX_PROG, ssMask, txLength);
                int count = 0;
                for (int j = 0; j < numIterate - 1; j++) {
                    sdp.xferTo(txData, MAXSPISIZE, count);
                    count += MAXSPISIZE;
                }
                sdp.xferTo(txData, remainder, count); //the last iteration can be incomplete.
            }

            return 0; // success
        }
        /// <summary>
        /// Writes and reads back simultaneously, same number of word size 1 to MAXSPISIZE bits.
        /// </summary>
        /// <param name="writeData">byte[] of data to write</param>
        /// <param name="readLength">number of bytes to read</param>
        /// <param name="readData">byte[] read data.</param>
        /// <returns>0 = success or non-zero for error </returns>
        /// 
        public override int writeReadProgLength(byte[] writeData, int readLength, out byte[] readData)
        {
            readData = null;
            if (writeWordSize <= 0) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x5EEC));
            }
            if (readWordSize <= 0) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x5F92));
            }

            int frameBytesWrite = (writeWordSize + 7) / 8;
            int frameBytesRead = (readWordSize + 7) / 8;
            // readLength counts frames, not bytes: readWordSize 24 with readLength 4 gives 12
            // bytes of readData.
            int totalBytesRead = readLength * frameBytesRead;
            if (writeData.Length % frameBytesWrite != 0) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x5FEA));
            }
            // Every written frame is paired with one read frame, so writeData must hold exactly
            // readLength frames.
            if (writeData.Length / frameBytesWrite != readLength) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x6052));
            }
            if (writeData.Length < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }
            if (readLength < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            ushort ssMask = GetSsMask(slaveSelect);
            ushort txLength = GetSpiControl(0);
            readData = new byte[totalBytesRead];
            int numIterateWrite = frameBytesWrite / MAXSPISIZE; int remainderWrite = frameBytesWrite % MAXSPISIZE; numIterateWrite += remainderWrite == 0 ? 0 : 1;
            remainderWrite = remainderWrite == 0 ? MAXSPISIZE : remainderWrite;
            // Reads are split at 63 bytes: frameBytesRead 100 gives one 63-byte chunk and then a
            // final 37-byte chunk, and frameBytesRead 126 two 63-byte chunks.
            int numIterateRead = frameBytesRead / MAXFLASHMODESPISIZE; int remainderRead = frameBytesRead % MAXFLASHMODESPISIZE; numIterateRead += remainderRead == 0 ? 0 : 1;
            remainderRead = remainderRead == 0 ? MAXFLASHMODESPISIZE : remainderRead;
            // Control word for each full 63-byte chunk. It does not get the frame-timer bit.
            ushort flashRxLength = GetSpiControl(MAXFLASHMODESPISIZE);
            // Control word for the final chunk, carrying that chunk's exact byte count
            // and the frame-timer bit.
            ushort rxLength = GetSpiControl(remainderRead);
            SetFrameTimer(ref rxLength);
            // tempBuffer is reused for every frame and copied into readData at that frame's offset
            // once all its chunks have arrived.
            byte[] txData = new byte[frameBytesWrite]; byte[] tempBuffer = new byte[frameBytesRead];
            for (int i = 0; i < readLength; i++) {
                Buffer.BlockCopy(writeData, i * frameBytesWrite, txData, 0, frameBytesWrite);
                sdp.ControlOutXfer(TX_PROG, ssMask, txLength);
                int count = 0; int rxCount;
                for (int j = 0; j < numIterateWrite - 1; j++) {
                    sdp.xferTo(txData, MAXSPISIZE, count);
                    count += MAXSPISIZE;
                }
                sdp.xferTo(txData, remainderWrite, count);
                count = 0;
                // Each read chunk needs its own control word ahead of it, while all write chunks
                // of a frame share the one sent before them.
                for (int j = 0; j < numIterateRead - 1; j++) {
                    sdp.ControlOutXfer(TX_PROG, ssMask, flashRxLength);
                    sdp.xferFrom<byte>(1, tempBuffer, MAXFLASHMODESPISIZE, count, out rxCount);
                    count += MAXFLASHMODESPISIZE;
                }
                sdp.ControlOutXfer(TX_PROG, ssMask, rxLength);
                sdp.xferFrom<byte>(1, tempBuffer, remainderRead, count, out rxCount);
                Buffer.BlockCopy(tempBuffer, 0, readData, i * frameBytesRead, frameBytesRead);
            }

            return 0; // success
        }
        /// <summary>
        /// Reads readLength frames of readWordSize / 8 bytes each (rounded up), splitting each frame
        /// into chunks of at most 63 bytes as writeReadProgLength does.
        /// </summary>
        public override int readProgLength(int readLength, out byte[] readData, bool mosiState)
        {
            readData = null;
            if (readWordSize <= 0) {
                throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x5F92));
            }

            int frameBytesRead = (readWordSize + 7) / 8;
            int totalBytesRead = readLength * frameBytesRead;
            if (readLength < 1) {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            ushort ssMask = GetSsMask(slaveSelect);
            ushort rxLength = GetSpiControl(frameBytesRead);
            SetFrameTimer(ref rxLength);
            readData = new byte[totalBytesRead];
            int numIterateRead = frameBytesRead / MAXFLASHMODESPISIZE; int remainderRead = frameBytesRead % MAXFLASHMODESPISIZE; numIterateRead += remainderRead == 0 ? 0 : 1;
            remainderRead = remainderRead == 0 ? MAXFLASHMODESPISIZE : remainderRead;
            ushort flashRxLength = GetSpiControl(MAXFLASHMODESPISIZE);
            ushort morerxLength = GetSpiControl(remainderRead);
            SetFrameTimer(ref morerxLength);
            byte[] tempBuffer = new byte[frameBytesRead];
            int readCounter = 0;
            // One frame per pass, copied into readData at readCounter.
            while (readCounter < totalBytesRead) {
                int count = 0; int rxCount;
                for (int i = 0; i < numIterateRead - 1; i++) {
                    sdp.ControlOutXfer(TX_PROG, ssMask, flashRxLength);
                    sdp.xferFrom<byte>(1, tempBuffer, MAXFLASHMODESPISIZE, count, out rxCount);
                    count += MAXFLASHMODESPISIZE;
                }
                sdp.ControlOutXfer(TX_PROG, ssMask, morerxLength);
                sdp.xferFrom<byte>(1, tempBuffer, remainderRead, count, out rxCount);
                Buffer.BlockCopy(tempBuffer, 0, readData, readCounter, frameBytesRead);
                readCounter += frameBytesRead;
            }

            return 0; // success
        }

        #endregion variable word size xfers

        #region Extended SPI Conversion
        //only available for stream mode
        public override int readExtendedConversionU8(byte[] writeData,
                                                      int readLength,
                                                      out byte[] readData, bool mosiState,
                                                      uint[] config, Enum.ConvertBusyPin dataReadyPin)
        {
            // Always reports FunctionNotSupported. readData is left as an empty array rather than
            // null, and the return value is whatever reportError gives.
            readData = new byte[0];

            return Exceptions.SDPExCatcher.reportError(sdp.UniqueDeviceId, Enum.SdpApiErr.FunctionNotSupported, KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x26C));
        }

        #endregion EXTENDED SPI CONVERSION

        #region LOCAL HELPERS
        /// <summary>
        /// Builds the range message from a read or write prefix plus a shared suffix. useReadString
        /// picks the prefix.
        /// </summary>
        protected string GetArgumentOutOfRangeString(bool useReadString)
        {
            string errorString = useReadString ? KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x1AFC) : KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x621E);
            errorString += KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(0x62A6);
            return errorString;
        }
        /// <summary>
        /// Maps a chip select to a one-hot mask, from CS1 = bit 0 through CS9 = bit 8 (0x100),
        /// which is why the mask is a ushort. Any other value falls back to the CS1 mask.
        /// </summary>
        ushort GetSsMask(Enum.SpiSel slaveSelect)
        {
            switch (slaveSelect) {
                case Enum.SpiSel.CS1: return 0x01;
                case Enum.SpiSel.CS2: return 0x02;
                case Enum.SpiSel.CS3: return 0x04;
                case Enum.SpiSel.CS4: return 0x08;
                case Enum.SpiSel.CS5: return 0x10;
                case Enum.SpiSel.CS6: return 0x20;
                case Enum.SpiSel.CS7: return 0x40;
                case Enum.SpiSel.CS8: return 0x80;
                case Enum.SpiSel.CS9: return 0x100;
                default: return 0x01;
            }
        }

        /// <summary>
        /// Builds the 16-bit control word sent ahead of each transfer. Bit 6 is three-wire, bit 4
        /// or bit 3 follows cpha (exactly one of the two is always set), bit 2 is cpol, bits 10-15
        /// hold the byte count and bits 0-1 the clock range. Bit 5 is left for SetFrameTimer.
        /// Example: cpha true, cpol false, two-wire, byteCount 3 and sclkFrequency 1000000 give
        /// 0x10 | 0xC00 | 0x01 = 0x0C11.
        /// </summary>
        ushort GetSpiControl(int byteCount = 0)
        {
            int txValue = 0;
            txValue |= threeWire ? 0x40 : 0;
            txValue |= cpha ? 0x10 : 0x00;
            txValue |= cpha ? 0x00 : 0x08;
            txValue |= cpol ? 0x04 : 0x00;
            // Only six bits are kept, so counts 0 to 63 go through as given and 64 would wrap to
            // 0. This is why read chunks stop at MAXFLASHMODESPISIZE (63) rather than MAXSPISIZE.
            txValue |= (byteCount & 0x3F) << 10;
            // There are three clock ranges: up to 750 kHz sets 0x02, up to 3 MHz sets 0x01, and
            // anything faster leaves both bits clear.
            txValue |= (
                (sclkFrequency <= 750000) ? 0x02 :
                (sclkFrequency <= 3000000) ? 0x01 : 0x00);
            // The bits above can reach at most 0xFC56, or 0xFC76 once SetFrameTimer adds 0x20, so
            // this mask drops nothing.
            return (ushort)(txValue & 0xffff);
        }
        /// <summary>
        /// Sets bit 5 (0x20) of a control word in place. Write-only transfers set it on their
        /// single write word, and transfers that read set it on the read word. The 63-byte chunk
        /// word never gets it.
        /// </summary>
        void SetFrameTimer(ref ushort tX)
        {
            tX |= 0x20;
        }
        #endregion local helpers



    }
}
