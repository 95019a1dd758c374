/*
 * Exception that exposes its base ErrorCode as an SdpI2cErr enum value through number.
 */
using System;

namespace sdpApi1.Exceptions
{
	[Serializable]
	public class SdpI2cErrEx : SdpException
	{
        public Enum.SdpI2cErr number => (Enum.SdpI2cErr)base.ErrorCode;
	}
}
