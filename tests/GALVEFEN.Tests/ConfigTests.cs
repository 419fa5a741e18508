/*
 * Checks that each configuration block survives a write into a MemoryStream and a read back
 * through its stream constructor. Also checks that short streams and streams that cannot grow
 * raise exceptions to the caller, and how tBits numbers its bits.
 */
using System;
using System.IO;
using GALVEFEN.Configuarations.ArchiveTagConfig;
using Xunit;

namespace GALVEFEN.Tests
{
    /// <summary>The configuration blocks the translators and screens read.</summary>
    public class ConfigTests
    {
        [Fact]
        public void Delta_config_written_reads_back_through_its_stream_constructor()
        {
            var written = new tDELTA_CONFIG();
            var stream = new MemoryStream();
            written.WriteFile(stream);
            // A default delta block writes 27 bytes.
            Assert.Equal(27, stream.Length);
            Assert.Equal(197, stream.ToArray()[1]);
            var read = new tDELTA_CONFIG(stream);
            Assert.Equal(2, read.iConfigType);
            Assert.Equal(written.Clock, read.Clock);
        }

        [Fact]
        public void Static_config_written_reads_back_through_its_stream_constructor()
        {
            var written = new tSTATIC_CONFIG();
            // TagId comes back as the decimal text of this ID.
            written.usID_B1 = 4660;
            written.ucTagType_B51 = 25;
            written.bSensors_B50.ucByte[0] = 0x12;
            written.bMortality = false;
            // Only hour 17 is cleared; the check on hour 16 below shows the other hours of a new
            // block are set.
            written.bMeas3OnHourB.Set(17, false);
            written.usMeas2IntA = 900;
            var stream = new MemoryStream();
            written.WriteFile(stream);

            var read = new tSTATIC_CONFIG(stream);
            Assert.Equal("4660", read.TagId);
            Assert.Equal(25, read.iTagType);
            Assert.Equal(0x12, read.bSensors_B50.ucByte[0]);
            Assert.False(read.bMortality);
            Assert.False(read.bMeas3OnHourB[17]);
            Assert.True(read.bMeas3OnHourB[16]);
            Assert.Equal(900, read.usMeas2IntA);

            // Written again, the block is the same bytes (the study elevation, 20, among them).
            var again = new MemoryStream();
            read.WriteFile(again);
            Assert.Equal(stream.ToArray(), again.ToArray());
        }

        [Fact]
        public void Config_blocks_hand_read_and_write_failures_to_the_caller()
        {
            // Twenty bytes is fewer than the 27 a delta block needs, so reading ends early.
            var shortStream = new MemoryStream(new byte[20]);
            Assert.Throws<EndOfStreamException>(() => new tDELTA_CONFIG(shortStream));
            Assert.Throws<EndOfStreamException>(() => new tSTATIC_CONFIG(new MemoryStream(new byte[100])));
            Assert.True(shortStream.CanRead, "the caller's stream stays open");
            // A MemoryStream built over a fixed array cannot grow, so writing more than 100 bytes
            // into it raises NotSupportedException.
            Assert.Throws<NotSupportedException>(() => new tSTATIC_CONFIG().WriteFile(new MemoryStream(new byte[100])));
        }

        [Fact]
        public void Bits_set_get_and_index_count_from_the_low_bit_of_each_byte()
        {
            // Bits count from the low bit of byte 0 upward: bit 10 is bit 2 of byte 1, which is
            // 0x04.
            var bits = new tBits(2, 0x00);
            bits.Set((int)tBits.BitDef.b0, true);
            bits.Set(10, true);
            Assert.Equal(new byte[] { 0x01, 0x04 }, bits.ucByte);
            Assert.True(bits.Get(10));
            Assert.True(bits[0]);
            Assert.False(bits[1]);

            // Clearing bit 7 of 0xFF leaves 0x7F.
            bits = new tBits(1, 0xFF);
            bits.Set((int)tBits.BitDef.b7, false);
            Assert.Equal(0x7F, bits.ucByte[0]);
            Assert.False(bits[7]);
            Assert.True(bits[6]);
        }
    }
}
