using System;
using System.IO;
using System.Numerics;
using sdpApi1.Enum;

namespace sdpApi1
{
    /// <summary>
    /// The open connection to one board. Peripherals build their command headers here and move
    /// their data over the link, whatever Stream reaches the board; the library does not open it.
    /// </summary>
    public class SdpBase
    {
        /// <summary>
        /// Words in a command header; the QSPI header fills slots 0 to 10.
        /// </summary>
        const int HEADER_SIZE = 16;

        Stream link;

        public SdpBase(string uniqueDeviceId, SdpControllerType controllerType, Stream link)
        {
            UniqueDeviceId = uniqueDeviceId;
            ControllerType = controllerType;
            this.link = link;
        }

        #region Properties
        public string UniqueDeviceId { get; private set; }

        public SdpControllerType ControllerType { get; private set; }

        /// <summary>
        /// The largest transfer in bytes.
        /// </summary>
        public int MAX_PACKET_SIZE { get { return 65536; } }

        /// <summary>
        /// Lets the byte interfaces carry words wider than 8 bits.
        /// </summary>
        public bool UseUnsafeXferU8 { get; set; }
        #endregion

        #region Transfers
        /// <summary>
        /// A new zeroed command header.
        /// </summary>
        public uint[] createHeader()
        {
            return new uint[HEADER_SIZE];
        }

        /// <summary>
        /// Writes the elements to the board, little-endian.
        /// </summary>
        public void xferTo<T>(T[] writeData) where T : IBinaryInteger<T>
        {
            int size = T.Zero.GetByteCount();
            byte[] bytes = new byte[writeData.Length * size];
            for (int i = 0; i < writeData.Length; i++)
            {
                writeData[i].WriteLittleEndian(bytes, i * size);
            }
            link.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Reads exactly count elements, little-endian, from the board.
        /// </summary>
        public void xferFrom<T>(int count, out T[] readData) where T : IBinaryInteger<T>
        {
            int size = T.Zero.GetByteCount();
            byte[] bytes = new byte[count * size];
            link.ReadExactly(bytes, 0, bytes.Length);
            readData = new T[count];
            for (int i = 0; i < count; i++)
            {
                readData[i] = T.ReadLittleEndian(new ReadOnlySpan<byte>(bytes, i * size, size), true);
            }
        }
        #endregion
    }
}
