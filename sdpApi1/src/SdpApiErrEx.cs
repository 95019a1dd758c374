/*
 * Wraps an SdpApiErr code in an exception, putting its numeric value into the message prefix and
 * keeping the enum value for callers to read through number.
 */
using System;
using sdpApi1.Enum;

namespace sdpApi1
{
    public class SdpApiErrEx : Exception
    {
        SdpApiErr apiError;

        /// <summary>
        /// Message is prefixed with the numeric code, for example "SDPERROR 5: text".
        /// </summary>
        internal SdpApiErrEx(SdpApiErr errCode, string message) : base("SDPERROR " + (int)errCode + ": " + message)
        {
            this.apiError = errCode;
        }

        /// <summary>
        /// Builds the same prefixed message but keeps the underlying failure as InnerException.
        /// </summary>
        internal SdpApiErrEx(SdpApiErr errCode, string message, Exception innerException) : base("SDPERROR " + (int)errCode + ": " + message, innerException) 
        {
            this.apiError = errCode;
        }

        public SdpApiErr number { get { return this.apiError; } }
    }
}
