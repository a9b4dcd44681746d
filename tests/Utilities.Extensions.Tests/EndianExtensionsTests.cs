/*
 * Checks the endian-aware BinaryReader extensions by reading a big-endian int, a big-endian double
 * and a little-endian int from one byte array.
 */
using System.IO;
using Xunit;

namespace Utilities.Extensions.Tests
{
    public class EndianExtensionsTests
    {
        [Fact]
        public void ReadsBigAndLittleEndianNumbers()
        {
            var bytes = new byte[]
            {
                0xFF, 0xFF, 0xFF, 0xFE,
                0xC0, 0x5E, 0xDD, 0x2F, 0x1A, 0x9F, 0xBE, 0x77,
                0x02, 0x01, 0x00, 0x00,
            };

            using (var br = new BinaryReader(new MemoryStream(bytes)))
            {
                // The reads move one reader through the array in order, taking 4, then 8, then 4
                // bytes, so each value's position depends on the reads before it.
                Assert.Equal(-2, br.ReadInt32(EndianType.BigEndian));
                Assert.Equal(-123.456, br.ReadDouble(EndianType.BigEndian));
                Assert.Equal(258, br.ReadInt32(EndianType.LittleEndian));
            }
        }
    }
}
