using System;
namespace sdpApi1.SDPK1
{
    /// <summary>
    /// SDP-K1 specific implementation of the QSPI public interface. This is separate from
    /// SPI since the K1 has an addressable SPI that is meant for the user to use.
    /// </summary>
    internal class SDPK1Qspi : Generic.Qspi
    {
        /// <summary>
        /// QSPI transfer command identifier
        /// </summary>
        protected const uint RALDAREN_SDP_CMD_QSPI_TRANSFER = 0xCA000C01;

        /// <summary>
        /// Object that supports QSPI communications for the SDP-K1 board. This is not meant to be
        /// directly used by the user, but instead made public and available via the SDPK1Device
        /// class.
        /// </summary>
        /// <param name="sdp">The connection object, must be open.</param>
        /// <param name="connector">which connector to use</param>
        /// <param name="slaveSelect">The slave select to use. Use of this object will automatically
        /// configure this line for use. <see cref="Enum.SpiSel"/></param>
        /// <param name="wordSize">The number of bits each word that is read from/written to the
        /// serial port. Typically this is 8, but can be as low as 3 and as high as 32,
        /// depending on the system defaults for the specific connector used.
        /// <see cref="Generic.Sdp.Capabilities.minSpiWordSize"/>
        /// <see cref="Generic.Sdp.Capabilities.maxSpiWordSize"/></param>
        /// <param name="cpol">CPOL signal</param>
        /// <param name="lsbFirst">LSB First signal</param>
        /// <param name="sclkFrequency">Requested SPI clock frequency.</param>
        /// <param name="frameFrequency">Requested QSPI clock frequency.</param>
        public SDPK1Qspi(SdpBase sdp, Enum.SdpConnector connector, Enum.SpiSel slaveSelect, int wordSize, bool cpol, bool lsbFirst,
            int sclkFrequency, int frameFrequency)
        {
            this.sdp = sdp;
            this.connector = connector;
            this.slaveSelect = slaveSelect;
            this.wordSize = wordSize;
            this.cpol = cpol;
            this.lsbFirst = lsbFirst;
            this.sclkFrequency = sclkFrequency;
            this.frameFrequency = frameFrequency;

            //Set all other signals to their defaults.
            endian = Endian.LittleEndian;
        }

        /// <summary>
        /// The number of parameters contained in the header.
        /// </summary>
        protected virtual uint ParameterCount
        {
            get
            {
                return 7;
            }
        }

        /// <summary>
        /// Write binary data to the QSPI device.
        /// </summary>
        /// <param name="writeData">The array of bytes that should be written.</param>
        /// <returns>0 on function success.  A negative value indicates an error which 
        /// has been recorded in the SDPExCatcher.</returns>
        public override int writeU8(byte[] writeData)
        {
            // Each item is one byte here, so the limit is the full packet size.
            if ((writeData.Length < 1) || (sdp.MAX_PACKET_SIZE / 1) < writeData.Length)
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }

            // Words wider than 8 bits sent through the byte interface are refused unless
            // UseUnsafeXferU8 is set.
            if (wordSize > 8 && !sdp.UseUnsafeXferU8)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            // Runs after the range checks so the byte count it checks is already known to fit in a
            // packet.
            checkWordLengthDataAlignment(writeData.Length);

            uint[] headerProperties = sdp.createHeader();
            headerProperties[0] = RALDAREN_SDP_CMD_QSPI_TRANSFER;

            // Slot 1 holds the write byte count and slot 2 the read byte count; a pure write sends
            // 0 for the read.
            headerProperties[1] = (uint)(writeData.Length);
            headerProperties[2] = 0;
            headerProperties[3] = ParameterCount;

            // Slots 4 to 10 are filled here; ParameterCount of 7 must match that count.
            InsertConfigParameters(ref headerProperties);

            // The header always goes before the payload so the board can size the transfer.
            sdp.xferTo(headerProperties);
            sdp.xferTo(writeData);

            return 0;
        }

        /// <summary>
        /// Read an array of bytes from the QSPI device.
        /// </summary>
        /// <param name="readLength">The length of bytes that will be requested.</param>
        /// <param name="readData">The array where the data will be stored.</param>
        /// <returns>0 on function success.  A negative value indicates an error which 
        /// has been recorded in the SDPExCatcher.</returns>
        public override int readU8(int readLength, out byte[] readData)
        {
            readData = null;

            if ((readLength < 1) || (sdp.MAX_PACKET_SIZE / 1) < readLength)
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize > 8 && !sdp.UseUnsafeXferU8)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            checkWordLengthDataAlignment(readLength);

            uint[] headerProperties = sdp.createHeader();
            headerProperties[0] = RALDAREN_SDP_CMD_QSPI_TRANSFER;

            // A pure read sends 0 as the write byte count.
            headerProperties[1] = 0;
            headerProperties[2] = (uint)(readLength);
            headerProperties[3] = ParameterCount;

            InsertConfigParameters(ref headerProperties);

            sdp.xferTo(headerProperties);
            sdp.xferFrom(readLength, out readData);

            return 0;
        }

        /// <summary>
        /// Write an array of bytes to the QSPI device and read an equal amount back.
        /// </summary>
        /// <param name="writeData">The array of bytes that should be written.</param>
        /// <param name="readLength">The length of bytes that will be requested.</param>
        /// <param name="readData">The array where the data will be stored.</param>
        /// <returns>0 on function success.  A negative value indicates an error which 
        /// has been recorded in the SDPExCatcher.</returns>
        public override int writeThenReadU8(byte[] writeData, int readLength, out byte[] readData)
        {
            readData = null;

            if ((writeData.Length < 1) || (sdp.MAX_PACKET_SIZE / 1) < writeData.Length)
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }

            if ((readLength < 1) || (sdp.MAX_PACKET_SIZE / 1) < readLength)
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize > 8 && !sdp.UseUnsafeXferU8)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            // Both directions are checked separately because their lengths can differ.
            checkWordLengthDataAlignment(writeData.Length);
            checkWordLengthDataAlignment(readLength);

            uint[] headerProperties = sdp.createHeader();

            headerProperties[0] = RALDAREN_SDP_CMD_QSPI_TRANSFER;
            headerProperties[1] = (uint)(writeData.Length);
            headerProperties[2] = (uint)(readLength);
            headerProperties[3] = ParameterCount;

            InsertConfigParameters(ref headerProperties);

            sdp.xferTo(headerProperties);
            // Order matters: header, then write data, then the read; the board returns data only
            // after the write phase.
            sdp.xferTo(writeData);
            sdp.xferFrom(readLength, out readData);

            return 0;
        }

        /// <summary>
        /// Write binary data to the QSPI device.
        /// </summary>
        /// <param name="writeData">The array of bytes that should be written.</param>
        /// <returns>0 on function success.  A negative value indicates an error which 
        /// has been recorded in the SDPExCatcher.</returns>
        public override int writeU16(ushort[] writeData)
        {
            //For a wordsize of 16, then each byte will give 8 bits of data. So we divide by 2.
            if ((writeData.Length < 1) || (sdp.MAX_PACKET_SIZE / 2) < writeData.Length)
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }

            // This path accepts only word sizes from 9 to 16 bits.
            if (wordSize <= 8 || wordSize > 16)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            // The alignment check and the header take byte counts, so 10 words become 20 bytes.
            checkWordLengthDataAlignment(writeData.Length * 2);

            uint[] headerProperties = sdp.createHeader();
            headerProperties[0] = RALDAREN_SDP_CMD_QSPI_TRANSFER;

            headerProperties[1] = ((uint)writeData.Length * 2);
            headerProperties[2] = 0;
            headerProperties[3] = ParameterCount;

            InsertConfigParameters(ref headerProperties);

            sdp.xferTo(headerProperties);
            sdp.xferTo(writeData);

            return 0;
        }

        /// <summary>
        /// Read an array of bytes from the QSPI device.
        /// </summary>
        /// <param name="readLength">The length of bytes that will be requested.</param>
        /// <param name="readData">The array where the data will be stored.</param>
        /// <returns>0 on function success.  A negative value indicates an error which 
        /// has been recorded in the SDPExCatcher.</returns>
        public override int readU16(int readLength, out ushort[] readData)
        {
            readData = null;

            if ((readLength < 1) || (sdp.MAX_PACKET_SIZE / 2) < readLength)
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize <= 8 || wordSize > 16)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            checkWordLengthDataAlignment(readLength * 2);

            uint[] headerProperties = sdp.createHeader();
            headerProperties[0] = RALDAREN_SDP_CMD_QSPI_TRANSFER;

            headerProperties[1] = 0;
            headerProperties[2] = ((uint)readLength * 2);
            headerProperties[3] = ParameterCount;

            InsertConfigParameters(ref headerProperties);

            sdp.xferTo(headerProperties);
            // The read length passed here is in words, while the header carries bytes.
            sdp.xferFrom(readLength, out readData);

            return 0;
        }

        /// <summary>
        /// Write an array of bytes to the QSPI device and read an equal amount back.
        /// </summary>
        /// <param name="writeData">The array of bytes that should be written.</param>
        /// <param name="readLength">The length of bytes that will be requested.</param>
        /// <param name="readData">The array where the data will be stored.</param>
        /// <returns>0 on function success.  A negative value indicates an error which 
        /// has been recorded in the SDPExCatcher.</returns>
        public override int writeThenReadU16(ushort[] writeData, int readLength, out ushort[] readData)
        {
            readData = null;

            //For a wordsize of 16, then each byte will give 8 bits of data. So we divide by 2.
            if ((writeData.Length < 1) || (sdp.MAX_PACKET_SIZE / 2) < writeData.Length)
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }

            if ((readLength < 1) || (sdp.MAX_PACKET_SIZE / 2) < readLength)
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            // This check is covered by the range check that follows, which also rejects 16 <
            // wordSize.
            if (wordSize > 8 * 2)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            if (wordSize <= 8 || wordSize > 16)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            checkWordLengthDataAlignment(writeData.Length * 2);
            checkWordLengthDataAlignment(readLength * 2);

            //For a wordsize of 16, then each byte will give 8 bits of data. So we multiply by 2.
            uint[] headerProperties = sdp.createHeader();
            headerProperties[0] = RALDAREN_SDP_CMD_QSPI_TRANSFER;
            headerProperties[1] = ((uint)writeData.Length * 2);
            headerProperties[2] = ((uint)readLength * 2);
            headerProperties[3] = ParameterCount;

            InsertConfigParameters(ref headerProperties);

            sdp.xferTo(headerProperties);
            sdp.xferTo(writeData);
            sdp.xferFrom(readLength, out readData);

            return 0;
        }

        /// <summary>
        /// Write an array of 24-bit words to the device.
        /// </summary>
        /// <param name="writeData">The array of 24-bit words to write to the device</param>
        /// <returns>An integer specifying if an error occurred.  Zero for success and negative for error.<para>Use 
        /// GeneralError.getErrorMessage to convert error codes into a human readable string.</para></returns>
        public override int writeU24(uint[] writeData)
        {
            // Each word is sent as 4 bytes whatever its size, so the limit counts 4 bytes per word.
            if ((writeData.Length < 1) || (sdp.MAX_PACKET_SIZE < (writeData.Length * 4)))
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }

            // This path accepts only word sizes from 17 to 24 bits.
            if (wordSize <= 16 || wordSize > 24)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            // Each 24-bit word travels as a 4-byte uint, so 10 words become 40 bytes.
            checkWordLengthDataAlignment(writeData.Length * 4);

            uint[] headerProperties = sdp.createHeader();
            headerProperties[0] = RALDAREN_SDP_CMD_QSPI_TRANSFER;

            //we need to reflect how many bytes we are writing, so multiply by 4
            headerProperties[1] = ((uint)writeData.Length * 4);
            headerProperties[2] = 0;
            headerProperties[3] = ParameterCount;

            InsertConfigParameters(ref headerProperties);

            sdp.xferTo(headerProperties);
            sdp.xferTo(writeData);

            return 0;
        }

        ///<inheritdoc/>
        public override int readU24(int readLength, out uint[] readData)
        {
            readData = null;

            if ((readLength < 1) || (sdp.MAX_PACKET_SIZE < (readLength * 4)))
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize <= 16 || wordSize > 24)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            checkWordLengthDataAlignment(readLength * 4);

            uint[] headerProperties = sdp.createHeader();
            headerProperties[0] = RALDAREN_SDP_CMD_QSPI_TRANSFER;

            //we need to correctly reflect the number of bytes read, so multiply length by 4
            headerProperties[1] = 0;
            // The header asks for 4 bytes per word while xferFrom is given the word count.
            headerProperties[2] = ((uint)readLength * 4);
            headerProperties[3] = ParameterCount;

            InsertConfigParameters(ref headerProperties);

            sdp.xferTo(headerProperties);
            sdp.xferFrom(readLength, out readData);

            return 0;
        }

        /// <summary>
        /// Write an array of 24-bit words to the device and read data back.
        /// </summary>
        /// <param name="writeData">The array of 24-bit words to write to the device.</param>
        /// <param name="readLength">The number of 24-bit words to expect from the device.</param>
        /// <param name="readData">The array to fill with read data.</param>
        /// <returns>An integer specifying if an error occurred.  Zero for success and negative for error.<para>Use 
        /// GeneralError.getErrorMessage to convert error codes into a human readable string.</para></returns>
        public override int writeThenReadU24(uint[] writeData, int readLength, out uint[] readData)
        {
            readData = null;

            if ((writeData.Length < 1) || (sdp.MAX_PACKET_SIZE < (writeData.Length * 4)))
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }

            if ((readLength < 1) || (sdp.MAX_PACKET_SIZE < (readLength * 4)))
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize <= 16 || wordSize > 24)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            checkWordLengthDataAlignment(writeData.Length * 4);
            checkWordLengthDataAlignment(readLength * 4);

            uint[] headerProperties = sdp.createHeader();
            headerProperties[0] = RALDAREN_SDP_CMD_QSPI_TRANSFER;

            headerProperties[1] = (uint)(writeData.Length * 4);
            headerProperties[2] = (uint)(readLength * 4);
            headerProperties[3] = ParameterCount;

            InsertConfigParameters(ref headerProperties);

            sdp.xferTo(headerProperties);
            sdp.xferTo(writeData);
            sdp.xferFrom(readLength, out readData);

            //Keep only the lower 24 bits of each received word.
            for (int i = 0; i < readData.Length; ++i)
            {
                // Each word arrives in a 32-bit slot; the mask clears the top byte so only the 24
                // data bits remain, so 0xAB123456 becomes 0x00123456.
                readData[i] &= 0x00FFFFFF;
            }

            return 0;
        }

        /// <summary>
        /// Write binary data to the QSPI device.
        /// </summary>
        /// <param name="writeData">The array of bytes that should be written.</param>
        /// <returns>0 on function success.  A negative value indicates an error which 
        /// has been recorded in the SDPExCatcher.</returns>
        public override int writeU32(uint[] writeData)
        {
            //For a wordsize up to 32, then each byte will give 8 bits of data. So we divide by 4.
            if ((writeData.Length < 1) || (sdp.MAX_PACKET_SIZE / 4) < writeData.Length)
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }

            // This path accepts only word sizes from 25 to 32 bits.
            if (wordSize <= 24 || wordSize > 32)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            checkWordLengthDataAlignment(writeData.Length * 4);

            uint[] headerProperties = sdp.createHeader();
            headerProperties[0] = RALDAREN_SDP_CMD_QSPI_TRANSFER;

            headerProperties[1] = ((uint)writeData.Length * 4);
            headerProperties[2] = 0;
            headerProperties[3] = ParameterCount;

            InsertConfigParameters(ref headerProperties);

            sdp.xferTo(headerProperties);
            sdp.xferTo(writeData);

            return 0;
        }

        /// <summary>
        /// Read an array of bytes from the QSPI device.
        /// </summary>
        /// <param name="readLength">The length of bytes that will be requested.</param>
        /// <param name="readData">The array where the data will be stored.</param>
        /// <returns>0 on function success.  A negative value indicates an error which 
        /// has been recorded in the SDPExCatcher.</returns>
        public override int readU32(int readLength, out uint[] readData)
        {
            readData = null;

            if ((readLength < 1) || (sdp.MAX_PACKET_SIZE / 4) < readLength)
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize <= 24 || wordSize > 32)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            checkWordLengthDataAlignment(readLength * 4);

            uint[] headerProperties = sdp.createHeader();
            headerProperties[0] = RALDAREN_SDP_CMD_QSPI_TRANSFER;

            headerProperties[1] = 0;
            headerProperties[2] = ((uint)readLength * 4);
            headerProperties[3] = ParameterCount;

            InsertConfigParameters(ref headerProperties);

            sdp.xferTo(headerProperties);
            sdp.xferFrom(readLength, out readData);

            return 0;
        }

        /// <summary>
        /// Write an array of bytes to the QSPI device and read an equal amount back.
        /// </summary>
        /// <param name="writeData">The array of bytes that should be written.</param>
        /// <param name="readLength">The length of bytes that will be requested.</param>
        /// <param name="readData">The array where the data will be stored.</param>
        /// <returns>0 on function success.  A negative value indicates an error which 
        /// has been recorded in the SDPExCatcher.</returns>
        public override int writeThenReadU32(uint[] writeData, int readLength, out uint[] readData)
        {
            readData = null;

            //For a wordsize up to 32, then each byte will give 8 bits of data. So we divide by 4.
            if ((writeData.Length < 1) || (sdp.MAX_PACKET_SIZE / 4) < writeData.Length)
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(false));
            }

            if ((readLength < 1) || (sdp.MAX_PACKET_SIZE / 4) < readLength)
            {
                throw new ArgumentOutOfRangeException(GetArgumentOutOfRangeString(true));
            }

            if (wordSize <= 24 || wordSize > 32)
            {
                throw new ArgumentOutOfRangeException("To use more than 8 bits per word with the U8 interface, set UseUnsafeXferU8 = true. This will be default in SDP-K1, so this is only required on SDP-B.");
            }

            checkWordLengthDataAlignment(writeData.Length * 4);
            checkWordLengthDataAlignment(readLength * 4);

            uint[] headerProperties = sdp.createHeader();

            headerProperties[0] = RALDAREN_SDP_CMD_QSPI_TRANSFER;
            headerProperties[1] = ((uint)writeData.Length * 4);
            headerProperties[2] = ((uint)readLength * 4);
            headerProperties[3] = ParameterCount;

            InsertConfigParameters(ref headerProperties);

            sdp.xferTo(headerProperties);
            sdp.xferTo(writeData);
            sdp.xferFrom(readLength, out readData);

            return 0;
        }

        /// <summary>
        /// Inserts all of the configuration parameters into the header array.
        /// </summary>
        /// <param name="header">The header that will be assigned configuration.</param>
        protected virtual void InsertConfigParameters(ref uint[] header)
        {
            uint slaveSelectReg = 0x00;
            // Only uLinkA is mapped for QSPI; any other connector throws before any header slot is
            // written.
            if (connector == Enum.SdpConnector.uLinkA)
            {
                // A slave select with no case here leaves the register at 0.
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
            else
            {
                //This might occur if we add new configs in the future. If so, throw arguemnt exception.
                throw new ArgumentOutOfRangeException("Invalid connector provided.");
            }

            header[4] = (uint)sclkFrequency;
            header[5] = slaveSelectReg;
            header[6] = (uint)wordSize;
            header[7] = (lsbFirst ? 1 : (uint)0);
            // QSPI has no phase setting, so the slot layout differs from SPI: slot 8 is CPOL and
            // slots 9 and 10 carry frame frequency and endian.
            header[8] = (cpol ? 1 : (uint)0);
            header[9] = (uint)frameFrequency;
            header[10] = (uint)endian;
        }

        /// <summary>
        /// Returns the error string associated with the current configuration.
        /// </summary>
        /// <param name="useReadString">Returns either the write-focused string, or the read-focused string.</param>
        /// <returns>A string containing the error with the maximum valid transfer length.</returns>
        protected string GetArgumentOutOfRangeString(bool useReadString)
        {
            string currentString;
            if (useReadString)
            {
                currentString = "read length";
            }
            else
            {
                currentString = "write length";
            }

            // The limit is shown in the largest whole unit, so 2,097,152 bytes shows as 2MB and
            // 65,536 shows as 64KB; integer division drops any remainder.
            if (sdp.MAX_PACKET_SIZE >= 1048576)
            {
                return String.Format("Parameter out of range - {0} has allowable values of 1-{1}MB", currentString, sdp.MAX_PACKET_SIZE / 1024 / 1024);
            }

            if (sdp.MAX_PACKET_SIZE >= 1024)
            {
                return String.Format("Parameter out of range - {0} has allowable values of 1-{1}KB", currentString, sdp.MAX_PACKET_SIZE / 1024);
            }

            return String.Format("Parameter out of range - {0} has allowable values of 1-{1}B", currentString, sdp.MAX_PACKET_SIZE);
        }
    }
}
