using System;
using Xunit;

namespace sdpApi1.Tests
{
    public class FirmwareRevTests
    {
        /// <summary>
        /// Four revisions, then the 20 date and time characters two to a word, low byte first.
        /// </summary>
        static ushort[] Words(int major, int processorRev, string dateTime)
        {
            ushort[] words = new ushort[14];
            words[0] = (ushort)major;
            words[1] = 2;
            words[2] = 3;
            words[3] = (ushort)processorRev;
            for (int i = 0; i < dateTime.Length; i++)
            {
                words[4 + i / 2] |= (ushort)(dateTime[i] << (8 * (i % 2)));
            }
            return words;
        }

        [Fact]
        public void Decodes_revisions_date_and_time()
        {
            FirmwareRev rev = new FirmwareRev(Words(1, 4, "Jan 02 2024\0" + "12:34:56"));

            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { rev.iMajorRev, rev.iMinorRev, rev.iHostCodeRev, rev.iBlackFinCodeRev });
            Assert.Equal("Jan 02 2024", rev.sDate);
            Assert.Equal("12:34:56", rev.sTime);
        }

        [Fact]
        public void Equals_compares_processor_revision_date_and_time_only()
        {
            FirmwareRev rev = new FirmwareRev(Words(1, 4, "Jan 02 2024\0" + "12:34:56"));

            Assert.True(rev.Equals(new FirmwareRev(Words(9, 4, "Jan 02 2024\0" + "12:34:56"))));
            Assert.False(rev.Equals(new FirmwareRev(Words(1, 5, "Jan 02 2024\0" + "12:34:56"))));
            Assert.False(rev.Equals(new FirmwareRev(Words(1, 4, "Jan 02 2024\0" + "12:34:57"))));
            Assert.False(rev.Equals("Jan 02 2024"));
        }
    }
}
