/*
 * Casts the inherited ErrorCode to SdpApiErr; the cast does not reject values that name no defined
 * member.
 */
using System;
using System.ServiceModel;
using sdpApi1.Exceptions;

using sdpApi1.Enum;

namespace sdpApi1.Exceptions {
	[Serializable]
	public class SdpApiErrEx : SdpException {
		public SdpApiErr number { get { return (SdpApiErr)ErrorCode; } }
	}
}
