using System;

namespace sdpApi1
{
    /// <summary>
    /// Byte order of the data a peripheral moves; sent to the board in the command header.
    /// </summary>
    public enum Endian
    {
        LittleEndian = 0,
        BigEndian = 1
    }
}
