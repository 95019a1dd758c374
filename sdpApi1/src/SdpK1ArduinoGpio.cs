using System;
using sdpApi1.Enum;
using sdpApi1.Generic;
using sdpApi1.Exceptions;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace sdpApi1
{
    /// <summary>
    /// This class is used to interface with ADICUP3029 / M3 / K1 / Switch-matrix / system demostration platform (SDP) boards.
    /// The K1 board connects to the ADICUP3029 through them Arduino connectors.
    /// </summary>
    [LicenseProvider(typeof(Licensing.Provider.Provider1))]
    class SdpK1ArduinoGpio : ArduinoGpio
    {
        #region Private Constants
        /// <summary>
        /// Command codes share the group prefix 0xCA0005; each operation adds its own low byte to
        /// the group value.
        /// </summary>
        protected const uint RALDAREN_SDP_CMD_GROUP_GPIO = 0xCA000500;
        protected const uint RALDAREN_SDP_CMD_GPIO_CONFIG_OUTPUT = 0xCA000501;
        protected const uint RALDAREN_SDP_CMD_GPIO_CONFIG_INPUT = 0xCA000502;
        protected const uint RALDAREN_SDP_CMD_GPIO_BIT_SET = 0xCA000503;
        protected const uint RALDAREN_SDP_CMD_GPIO_BIT_CLEAR = 0xCA000504;
        protected const uint RALDAREN_SDP_CMD_GPIO_BIT_TOGGLE = 0xCA000505;
        protected const uint RALDAREN_SDP_CMD_GPIO_DATA_WRITE = 0xCA000506;
        protected const uint RALDAREN_SDP_CMD_GPIO_DATA_READ = 0xCA000507;
        #endregion Private Constants

        #region Constructors
        /// <summary>
        /// Runs once before the first use of the type, so an invalid licence stops every instance
        /// from being created.
        /// </summary>
        static SdpK1ArduinoGpio()
        {
            LicenseManager.Validate(typeof(SdpK1ArduinoGpio));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sdp">SdpBase object that represents the ADICUP3029</param>
        /// <param name="connector">SdpConnector object that represents the physical connector</param>
        public SdpK1ArduinoGpio(SdpBase sdp, SdpConnector connector)
        {
            // Both references are kept as given; every later command goes through sdp and
            // addresses the connector selected here.
            this.sdp = sdp;
            this.connector = connector;
        }
        #endregion Constructors

        #region Public Methods

        #region Config Output - 8 channel
        /// <summary>
        /// This function sets the direction of GPIO pins to output for any combination of the 8 GPIO pins of the ICs
        /// connected to the Arduino connector. .
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="bitsMask">GPIO pin bit 
        /// mask. Bits set to 1 in this mask are changed to output direction. Bits 
        /// set to 0 in this mask are not changed.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int configOutput(byte bitsMask)
        {
            // A byte mask can never exceed the 20-bit limit, so widening it and reusing the uint
            // overload keeps a single packet builder.
            return configOutput((uint)bitsMask);
        }

        /// <summary>
        /// This function sets the direction of GPIO pins to output for any combination of the 8 GPIO pins of the ICs
        /// connected to the Arduino connector. .
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="bitsMask">GPIO pin bit 
        /// mask. Bits set to 1 in this mask are changed to output direction. Bits 
        /// set to 0 in this mask are not changed.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int configOutput(uint bitsMask)
        {
            uint[] tx;

            // Masks are limited to 20 bits, so any value from 0 to 0xFFFFF is sent and anything
            // larger is reported and returns -1 without sending a packet; a mask of 0 is still
            // sent and changes no pins.
            if (bitsMask > 0xFFFFF) { SDPExCatcher.reportError(sdp.UniqueDeviceId, SdpApiErr.GeneralError, String.Format("Invalid bitsMask parameter: 0x{0:X}", bitsMask)); return -1; }

            tx = sdp.createHeader();
            // The header words follow a fixed layout: word 0 is the command code, word 1 the
            // extra-data flag, word 2 the CRC flag, word 3 the count of data words that follow,
            // then the data words themselves.
            tx[0] = RALDAREN_SDP_CMD_GPIO_CONFIG_OUTPUT;
            tx[1] = 0;  // No X-data
            tx[2] = 0;  // No CRCs
            // Two data words follow, the connector path and the mask, so this count must change if
            // words are added after word 5.
            tx[3] = 2; //Size
            tx[4] = connectorPath;
            tx[5] = bitsMask;

            sdp.xferTo(tx);

            // Success is returned once the packet has been handed to the transfer; no reply is
            // read back to confirm the pins changed.
            return 0;
        }
        #endregion Config Output - 8 channel

        #region Config Input - 8 channel
        /// <summary>
        /// This function sets the direction of GPIO pins to input for any combination of the 8 GPIO pins of the ICs
        /// connected to the Arduino connector.
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="bitsMask">GPIO pin bit mask. Bits set to 1 in this mask are changed to input direction. 
        /// Bits set to 0 in this mask are not changed.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int configInput(byte bitsMask)
        {
            return configInput((uint)bitsMask);
        }

        /// <summary>
        /// This function sets the direction of GPIO pins to input for any combination of the 8 GPIO pins of the ICs
        /// connected to the Arduino connector.
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="bitsMask">GPIO pin bit mask. Bits set to 1 in this mask are changed to input direction. 
        /// Bits set to 0 in this mask are not changed.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int configInput(uint bitsMask)
        {
            uint[] tx;

            // Same 20-bit limit as the output configuration; out-of-range masks are rejected
            // before any packet is built.
            if (bitsMask > 0xFFFFF) { SDPExCatcher.reportError(sdp.UniqueDeviceId, SdpApiErr.GeneralError, String.Format("Invalid bitsMask parameter: 0x{0:X}", bitsMask)); return -1; }

            tx = sdp.createHeader();
            tx[0] = RALDAREN_SDP_CMD_GPIO_CONFIG_INPUT;
            tx[1] = 0;  // No X-data
            tx[2] = 0;  // No CRCs
            tx[3] = 2; //Size
            tx[4] = connectorPath;
            tx[5] = bitsMask;

            sdp.xferTo(tx);

            return 0;
        }
        #endregion Config Input - 8 channel

        #region Bit Set - 8 channel
        /// <summary>
        /// This function writes high output levels to GPIO pins of for any combination of 8 GPIO pins
        /// of the ICs connected to the Arduino connector.
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="bitsMask">GPIO pin bit mask. Bits set to 1 in this mask are driven to high voltage levels. 
        /// Bits set to 0 in this mask are left unchanged.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int bitSet(byte bitsMask)
        {
            return bitSet((uint)bitsMask);
        }

        /// <summary>
        /// This function writes high output levels to GPIO pins of for any combination of 8 GPIO pins
        /// of the ICs connected to the Arduino connector.
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="bitsMask">GPIO pin bit mask. Bits set to 1 in this mask are driven to high voltage levels. 
        /// Bits set to 0 in this mask are left unchanged.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int bitSet(uint bitsMask)
        {
            uint[] tx;

            // Only pins set in the mask are driven high; bits above 0xFFFFF are rejected and
            // nothing is sent.
            if (bitsMask > 0xFFFFF) { SDPExCatcher.reportError(sdp.UniqueDeviceId, SdpApiErr.GeneralError, String.Format("Invalid bitsMask parameter: 0x{0:X}", bitsMask)); return -1; }

            tx = sdp.createHeader();
            tx[0] = RALDAREN_SDP_CMD_GPIO_BIT_SET;
            tx[1] = 0;  // No X-data
            tx[2] = 0;  // No CRCs
            tx[3] = 2; //Size
            tx[4] = connectorPath;
            tx[5] = bitsMask;

            sdp.xferTo(tx);

            return 0;
        }
        #endregion Bit Set - 8 channel

        #region Bit Clear - 8 channel
        /// <summary>
        /// This function writes low output levels to GPIO pins of for any combination of 8 GPIO pins
        /// of the ICs connected to the Arduino connector.
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="bitsMask">GPIO pin bit mask. Bits set to 1 in this mask are driven to low voltage levels. 
        /// Bits set to 0 in this mask are left unchanged.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int bitClear(byte bitsMask)
        {
            return bitClear((uint)bitsMask);
        }

        /// <summary>
        /// This function writes low output levels to GPIO pins of for any combination of 8 GPIO pins
        /// of the ICs connected to the Arduino connector.
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="bitsMask">GPIO pin bit mask. Bits set to 1 in this mask are driven to low voltage levels. 
        /// Bits set to 0 in this mask are left unchanged.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int bitClear(uint bitsMask)
        {
            uint[] tx;

            // Only pins set in the mask are driven low; bits above 0xFFFFF are rejected and
            // nothing is sent.
            if (bitsMask > 0xFFFFF) { SDPExCatcher.reportError(sdp.UniqueDeviceId, SdpApiErr.GeneralError, String.Format("Invalid bitsMask parameter: 0x{0:X}", bitsMask)); return -1; }

            tx = sdp.createHeader();
            tx[0] = RALDAREN_SDP_CMD_GPIO_BIT_CLEAR;
            tx[1] = 0;  // No X-data
            tx[2] = 0;  // No CRCs
            tx[3] = 2; //Size
            tx[4] = connectorPath;
            tx[5] = bitsMask;

            sdp.xferTo(tx);

            return 0;
        }
        #endregion Bit Clear - 8 channel

        #region Bit Toggle - 8 channel
        /// <summary>
        /// This function toggles GPIO pins of for any combination of 8 GPIO pins
        /// of the ICs connected to the Arduino connector. Changes from 1 to 0 and 0 to 1.
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="bitsMask">GPIO pin bit mask. Bits set to 1 in this mask are toggled. 
        /// Bits set to 0 in this mask are left unchanged.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int bitToggle(byte bitsMask)
        {
            return bitToggle((uint)bitsMask);
        }

        /// <summary>
        /// This function toggles GPIO pins of for any combination of 8 GPIO pins
        /// of the ICs connected to the Arduino connector. Changes from 1 to 0 and 0 to 1.
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="bitsMask">GPIO pin bit mask. Bits set to 1 in this mask are toggled. 
        /// Bits set to 0 in this mask are left unchanged.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int bitToggle(uint bitsMask)
        {
            uint[] tx;

            // Only pins set in the mask are inverted; bits above 0xFFFFF are rejected and nothing
            // is sent.
            if (bitsMask > 0xFFFFF) { SDPExCatcher.reportError(sdp.UniqueDeviceId, SdpApiErr.GeneralError, String.Format("Invalid bitsMask parameter: 0x{0:X}", bitsMask)); return -1; }

            tx = sdp.createHeader();
            tx[0] = RALDAREN_SDP_CMD_GPIO_BIT_TOGGLE;
            tx[1] = 0;  // No X-data
            tx[2] = 0;  // No CRCs
            tx[3] = 2; //Size
            tx[4] = connectorPath;
            tx[5] = bitsMask;

            sdp.xferTo(tx);

            return 0;
        }
        #endregion Bit Toggle - 8 channel

        #region Data Write - 8 channel
        /// <summary>
        /// This function writes low or high output levels to GPIO pins for any combination of 8 GPIO pins
        /// of the ICs connected to the Arduino connector.
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="data">GPIO data.
        /// Sets pins that are NOT configured for output direction have no affect.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int dataWrite(byte data)
        {
            return dataWrite((uint)data);
        }

        /// <summary>
        /// This function writes low or high output levels to GPIO pins for any combination of 8 GPIO pins
        /// of the ICs connected to the Arduino connector.
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="data">GPIO data.
        /// Sets pins that are NOT configured for output direction have no affect.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int dataWrite(uint data)
        {
            uint[] tx;

            // The whole value is written as pin levels, so it obeys the same 20-bit limit as the
            // masks; for example 0x00001 drives only the lowest pin high and the rest low.
            if (data > 0xFFFFF) { SDPExCatcher.reportError(sdp.UniqueDeviceId, SdpApiErr.GeneralError, String.Format("Invalid bitsMask parameter: 0x{0:X}", data)); return -1; }

            tx = sdp.createHeader();
            tx[0] = RALDAREN_SDP_CMD_GPIO_DATA_WRITE;
            tx[1] = 0;  // No X-data
            tx[2] = 0;  // No CRCs
            tx[3] = 2; //Size
            tx[4] = connectorPath;
            // Data takes the place of the mask in word 5, so the packet has the same two-word size
            // as the mask commands.
            tx[5] = data;

            sdp.xferTo(tx);

            return 0;
        }
        #endregion Data Write - 8 channel

        #region Data Read - 8 channel
        /// <summary>
        /// This function reads all input pins connected to the Arduino connector.
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="data">Input values from the pins connected to the Arduino connector.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int dataRead(out byte data)
        {
            // This overload sends no range check because it carries no caller data, only the
            // connector path.
            uint[] tx;
            byte[] scratch;

            tx = sdp.createHeader();
            tx[0] = RALDAREN_SDP_CMD_GPIO_DATA_READ;
            tx[1] = 0;  // No X-data
            // Unlike the write commands, word 2 here is set to 4 and word 3 to 1, so the read
            // request carries one data word (the connector path) and asks for a four-byte reply.
            tx[2] = 4; //Size
            tx[3] = 1; //Size
            tx[4] = connectorPath;

            sdp.xferTo(tx);
            // The read must follow the request packet; the controller answers with exactly four
            // bytes, which hold the pin levels of the connector.
            sdp.xferFrom(4, out scratch);

            // Only the lowest reply byte is kept, so pins above bit 7 are dropped from the result
            // in this overload.
            data = scratch[0];

            return 0;
        }

        /// <summary>
        /// This function reads all input pins connected to the Arduino connector.
        /// Use the uint version for M3 or K1 connectors. Use byte version for header connectors on the dev systems.
        /// </summary>
        /// <param name="data">Input values from the pins connected to the Arduino connector.</param>
        /// <returns>0 if successful, other value otherwise</returns>
        public override int dataRead(out uint data)
        {
            uint[] tx;
            byte[] scratch;

            tx = sdp.createHeader();
            tx[0] = RALDAREN_SDP_CMD_GPIO_DATA_READ;
            tx[1] = 0;  // No X-data
            tx[2] = 4; //Size
            tx[3] = 1; //Size
            tx[4] = connectorPath;

            sdp.xferTo(tx);
            // The request must be sent before the four reply bytes are taken back, in the same
            // order as the byte overload.
            sdp.xferFrom(4, out scratch);

            // The four reply bytes are assembled little-endian, least significant first; for
            // example bytes 0x01, 0x02, 0x03, 0x00 give 0x00030201.
            data = ((uint)scratch[3] << 24) | ((uint)scratch[2] << 16) | ((uint)scratch[1] << 8) | scratch[0];

            return 0;
        }
        #endregion Data Read - 8 channel

        #endregion Public Methods
    }
}
