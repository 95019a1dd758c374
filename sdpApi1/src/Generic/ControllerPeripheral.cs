using System;

namespace sdpApi1.Generic
{
    /// <summary>
    /// Base of every peripheral of a controller board.
    /// </summary>
    public abstract class ControllerPeripheral
    {
        /// <summary>
        /// The connection to the board the peripheral sends its commands over.
        /// </summary>
        protected SdpBase sdp;
    }
}
