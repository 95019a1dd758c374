/*
 * Extension methods that convert between SdpConnector values and numeric path indices, with a
 * mapping that depends on the controller type. FromPath ignores the connector it is called on and
 * uses only the controller and path.
 */
using System;

namespace sdpApi1.Enum
{
    internal static class SdpConnectorExtensions
    {
        internal static uint ToPath(this SdpConnector con, SdpControllerType ctrl)
        {
            // ADS7 controllers use the connector's raw enum value as the path. For other
            // controllers, connectorA is path 0 and every other connector is path 1.
            if (ctrl == SdpControllerType.ADS7V1 || ctrl == SdpControllerType.ADS7V2)
                return (uint)con;
            else
                return (con == SdpConnector.connectorA) ? 0 : (uint)1;
        }

        internal static SdpConnector FromPath(this SdpConnector con, SdpControllerType ctrl, int path)
        {
            switch (ctrl)
            {
                // Each listed controller maps path 0 to its first connector and any other path to
                // its second.
                case SdpControllerType.ADS7V1:
                    return (path == 0) ? SdpConnector.fmcP1 : SdpConnector.fmcP2;
                case SdpControllerType.HADv6:
                    return (path == 0) ? SdpConnector.connectorA : SdpConnector.tyco;
                case SdpControllerType.HADv6FMC:
                    return (path == 0) ? SdpConnector.connectorA : SdpConnector.fmcP1;
                case SdpControllerType.SDPH1:
                    return (path == 0) ? SdpConnector.connectorA : SdpConnector.fmcP1;
                // ADS7V2 returns fmcP1 for every path value.
                case SdpControllerType.ADS7V2:
                    return SdpConnector.fmcP1;
                default:
                    // Unlisted controllers cast the path directly to the enum.
                    return (SdpConnector)path;
            }
        }
    }
}
