/*
 * Wraps an SdpApiWarn code in an exception whose message carries the code's integer value, and
 * exposes the code through number.
 */
using System;
using sdpApi1.Enum;

namespace sdpApi1
{
    public class SdpApiWarnEx : Exception
    {
        SdpApiWarn apiWarning;

        /// <summary>
        /// For example, code 5 with message "x" gives "SDPERROR 5: x".
        /// </summary>
        internal SdpApiWarnEx(SdpApiWarn errCode, string message) : base("SDPERROR " + (int)errCode + ": " + message)
        {
            this.apiWarning = errCode;
        }

        internal SdpApiWarnEx(SdpApiWarn errCode, string message, Exception innerException) : base("SDPERROR " + (int)errCode + ": " + message, innerException) 
        {
            this.apiWarning = errCode;
        }
        
        public SdpApiWarn number { get { return this.apiWarning; } }
    }
}
