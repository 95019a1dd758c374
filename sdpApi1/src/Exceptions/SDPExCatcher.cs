using System;
using System.Diagnostics;
using sdpApi1.Enum;

namespace sdpApi1.Exceptions
{
    /// <summary>
    /// Reports errors through Trace instead of throwing them, so the caller goes on with the
    /// values it had and gets the error code back as a negative number.
    /// </summary>
    internal static class SDPExCatcher
    {
        internal static int reportError(string uniqueDeviceId, SdpApiErr error, string message)
        {
            SdpApiErrEx ex = new SdpApiErrEx(error, message);
            Trace.TraceError("{0}: {1}", uniqueDeviceId, ex.Message);
            return -(int)error;
        }

        internal static int handleException(Exception ex)
        {
            Trace.TraceError("{0}", ex.Message);
            SdpApiErrEx apiError = ex as SdpApiErrEx;
            return -(int)(apiError != null ? apiError.number : SdpApiErr.GeneralError);
        }
    }
}
