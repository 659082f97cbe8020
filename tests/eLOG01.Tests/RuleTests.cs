using System.Collections.Generic;
using Xunit;

namespace eLOG01.Tests
{
    /// <summary>
    /// The rules under the jobs: the request frames, the status words' decoding, and InterData's
    /// events.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void RequestFramesCarryTheirLayoutAndTheCrcLowByteFirst()
        {
            Assert.Equal(new byte[] { 0xF8, 0x45, 0x00, 0x01, 0x01, 0xF8, 0x89, 0xBE }, dataConvertor.requestReadSerialPortAndSlaveID());
            Assert.Equal(new byte[] { 0xBE, 0x89 }, CheckData.CRC16_C(new byte[] { 0xF8, 0x45, 0x00, 0x01, 0x01, 0xF8 }));
            Assert.Equal(new byte[] { 0x07, 0x46, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x40, 0x3B }, dataConvertor.requestReadDataLogCount(7));
            // The start number is split big-endian: 0x01020304.
            Assert.Equal(new byte[] { 0x07, 0x47, 0x00, 0x01, 0x02, 0x03, 0x04, 0x00, 0x00, 0x00, 0x01, 0x7D, 0xA1 }, dataConvertor.requestReadDataLog(7, 16909060, 1));
        }

        /// <summary>
        /// Slots: 0 array, 1 charge, 2 battery, 3 load, 4 controller.
        /// </summary>
        [Theory]
        // Array: bit 13 before 11, 11 before 12, 12 before 10, then the two high bits, else
        // by the charge index.
        [InlineData(0, 0x2800, 0, 0, 0, 2)]
        [InlineData(0, 0x1800, 0, 0, 0, 3)]
        [InlineData(0, 0x1400, 0, 0, 0, 4)]
        [InlineData(0, 0x0400, 0, 0, 0, 5)]
        [InlineData(0, 0xC000, 0, 0, 0, 8)]
        [InlineData(0, 0x0004, 0, 0, 0, 0)]
        [InlineData(0, 0x0000, 0, 0, 0, 1)]
        // Charge: bits 2-3.
        [InlineData(0, 0x000C, 0, 0, 1, 3)]
        // Battery: bit 8 with a level, the battery level before the load level, bit 8 alone.
        [InlineData(0x0103, 0, 0, 0, 2, 7)]
        [InlineData(0x0023, 0, 0, 0, 2, 3)]
        [InlineData(0x0020, 0, 0, 0, 2, 6)]
        [InlineData(0x0100, 0, 0, 0, 2, 0)]
        // Load: without the gate bit 1, bit 0 picks on or off; with it, the faults in order,
        // then the two loops, the second one winning.
        [InlineData(0, 0, 0x0001, 0, 3, 0)]
        [InlineData(0, 0, 0x0000, 0, 3, 1)]
        [InlineData(0, 0x0180, 0x0002, 0, 3, 3)]
        [InlineData(0, 0, 0x0802, 0, 3, 3)]
        [InlineData(0, 0x0280, 0x0002, 0, 3, 4)]
        [InlineData(0, 0x0220, 0x0002, 0, 3, 5)]
        [InlineData(0, 0x0020, 0x0002, 0, 3, 12)]
        [InlineData(0, 0, 0x3002, 0, 3, 2)]
        [InlineData(0, 0, 0x1022, 0, 3, 7)]
        [InlineData(0, 0, 0x0212, 0, 3, 10)]
        [InlineData(0, 0, 0x0002, 0, 3, 0)]
        // Controller: bit 15 before bit 6, else the fourth word.
        [InlineData(0x8000, 0x0040, 0, 1, 4, 2)]
        [InlineData(0, 0x0040, 0, 1, 4, 3)]
        [InlineData(0, 0, 0, 1, 4, 1)]
        public void StatusWordsDecodeIntoTableIndexes(int word0, int word1, int word2, int word3, int slot, int index)
        {
            int[] indexes = dataConvertor.UshortsToStatusIndexes(new ushort[] { (ushort)word0, (ushort)word1, (ushort)word2, (ushort)word3 });
            Assert.Equal(index, indexes[slot]);
        }

        [Fact]
        public void SettersStoreThenRaiseOnlyOnAChangeAndOnlyToSubscribedHandlers()
        {
            InterData data = new InterData();
            List<string> seen = new List<string>();
            DoubleDirtyHandler handler = delegate(double value) { seen.Add(value + "/" + data.Kd); };
            data.KdDirty += handler;
            data.Kd = 3;
            data.Kd = 3;
            data.KdDirty -= handler;
            data.Kd = 4;
            Assert.Equal(new[] { "3/3" }, seen);
            Assert.Equal(4, data.Kd);
        }
    }
}
