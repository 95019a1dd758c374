using System;

namespace sdpApi1.Enum
{
    /// <summary>
    /// The kinds of controller board; Any matches every kind in a connection filter.
    /// </summary>
    public enum SdpControllerType
    {
        Any,
        ADS7V1,
        ADS7V2,
        HADv6,
        HADv6FMC,
        SDPH1,
        SDPK1
    }
}
