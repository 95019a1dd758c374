using System;
using sdpApi1.Enum;
using Xunit;

namespace sdpApi1.Tests
{
    public class ConnectorPathTests
    {
        [Theory]
        [InlineData(SdpControllerType.ADS7V1, SdpConnector.fmcP2, 8u)]
        [InlineData(SdpControllerType.ADS7V2, SdpConnector.fmcP1, 4u)]
        [InlineData(SdpControllerType.SDPK1, SdpConnector.connectorA, 0u)]
        [InlineData(SdpControllerType.HADv6, SdpConnector.tyco, 1u)]
        [InlineData(SdpControllerType.SDPH1, SdpConnector.Arduino, 1u)]
        public void ToPath_uses_the_connector_value_on_ADS7_and_0_or_1_elsewhere(SdpControllerType ctrl, SdpConnector con, uint path)
        {
            Assert.Equal(path, con.ToPath(ctrl));
        }

        [Theory]
        [InlineData(SdpControllerType.ADS7V1, 0, SdpConnector.fmcP1)]
        [InlineData(SdpControllerType.ADS7V1, 1, SdpConnector.fmcP2)]
        [InlineData(SdpControllerType.ADS7V2, 1, SdpConnector.fmcP1)]
        [InlineData(SdpControllerType.HADv6, 0, SdpConnector.connectorA)]
        [InlineData(SdpControllerType.HADv6, 1, SdpConnector.tyco)]
        [InlineData(SdpControllerType.HADv6FMC, 1, SdpConnector.fmcP1)]
        [InlineData(SdpControllerType.SDPH1, 1, SdpConnector.fmcP1)]
        [InlineData(SdpControllerType.SDPK1, 2, SdpConnector.connectorC)]
        public void FromPath_maps_each_controllers_paths(SdpControllerType ctrl, int path, SdpConnector con)
        {
            Assert.Equal(con, SdpConnector.None.FromPath(ctrl, path));
        }
    }
}
