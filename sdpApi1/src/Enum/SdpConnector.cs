using System;

namespace sdpApi1.Enum
{
    #region Enumerations_And_Classes

        /// <summary>
        /// Option flags to inform the SDP which connector the function should operate on.
        /// connectorA is zero, so it cannot be tested with a flag check, and Any sets every bit, so
        /// a flag check matches every value.
        /// </summary>
        [Flags]
        public enum SdpConnector
        {
            connectorA = 0x00,
            connectorB = 0x01,
            connectorC = 0x02,
            fmcP1 = 0x04,
            fmcP2 = 0x08,
            tyco = 0x10,
            Arduino = 0x20,
            uLinkA = 0x40,

            None = 0x1000,
            /// <summary>
            /// unchecked is needed because 0xFFFFFFFF does not fit in a signed int; the value is
            /// -1.
            /// </summary>
            Any = unchecked((int)0xFFFFFFFF)
        }
        public enum SpiSel
        {
            /// <summary>
            /// The first three selectors share values with SdpConnector, so casts between them keep
            /// the connector.
            /// </summary>
            selA = (int)SdpConnector.connectorA,
            selB = (int)SdpConnector.connectorB,
            selC = (int)SdpConnector.connectorC,
            sel1_ss = 3
        }
    #endregion
}
