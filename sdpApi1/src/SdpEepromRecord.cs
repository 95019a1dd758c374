/*
 * Parses one record at index: a type byte, then a little-endian 16-bit length that counts the 3
 * header bytes, then the data. Index then moves past the record.
 */
using System;

namespace sdpApi1
{
    public class SdpEepromRecord
    {
        public int type;
        public byte[] data;
        public SdpEepromRecord(byte[] des, ref int index)
        {
            type = des[index];
            int length = des[index + 1] + (des[index + 2] << 8);
            data = new byte[length - 3];

            Array.Copy(des, index + 3, data, 0, data.Length);
            index += length;
        }
    }
}
