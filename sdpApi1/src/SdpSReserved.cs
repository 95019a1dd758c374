/*
 * Rejects the reserved command set on standard SDP devices: the license is checked once for the
 * type, and constructing an instance always throws an interface-not-supported warning.
 */
using System.IO.Ports;
using System.Management;
using System.ServiceModel;
using System.ComponentModel;

using sdpApi1.Enum;
using sdpApi1.Exceptions;

#pragma warning disable  //-- disable all warnings

//---------------------------------------------------------------------------
//---------------------------------------------------------------------------
namespace sdpApi1
{
    #region SdpSReserved  -- trap all SdpReserved commands for Standard-SDP

    [LicenseProvider(typeof(standardLicense.StandardLicenseProvider))] 
    class SdpSReserved : SdpReserved
    {
        //------------------- Constructors -------------------            
        static SdpSReserved()
        {
            LicenseManager.Validate(typeof(SdpSReserved));
        }

        internal SdpSReserved(SdpSBase sdp, string key) : base(sdp, key)   //-- constructor
        {
            // This runs after the base constructor has taken sdp and key, so callers get
            // SdpApiWarnEx instead of an object.
            throw new SdpApiWarnEx(SdpApiWarn.IfaceNotSupported, $"selectInterface");
        }
    }
    #endregion SdpSReserved
}
