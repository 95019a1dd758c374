using System;
using Xunit;

namespace sdpApi1.Tests
{
    public class SdpEepromRecordTests
    {
        [Fact]
        public void Reads_records_in_a_row_moving_the_index_past_each()
        {
            byte[] des = { 1, 5, 0, 0xAA, 0xBB, 2, 4, 0, 0xCC };
            int index = 0;

            SdpEepromRecord first = new SdpEepromRecord(des, ref index);
            Assert.Equal(5, index);
            SdpEepromRecord second = new SdpEepromRecord(des, ref index);
            Assert.Equal(9, index);

            Assert.Equal(1, first.type);
            Assert.Equal(new byte[] { 0xAA, 0xBB }, first.data);
            Assert.Equal(2, second.type);
            Assert.Equal(new byte[] { 0xCC }, second.data);
        }
    }
}
