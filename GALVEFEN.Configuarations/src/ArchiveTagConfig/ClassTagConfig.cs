/*
 * Exposes two fixed block values, a default configuration size and an identifier offset, as
 * read-only properties.
 */
namespace GALVEFEN.Configuarations.ArchiveTagConfig
{
    public class ClassTagConfig
    {
        /// <summary>
        /// Returns the constant below, so the property and constant always agree.
        /// </summary>
        public ushort cDefaultConfigSize
        {
            get { return DEFAULT_CONFIG_SIZE; }
        }

        /// <summary>
        /// 0x81 is offset 129 within the block.
        /// </summary>
        public int cIdLocation
        {
            get { return 0x81; }
        }

        public const ushort DEFAULT_CONFIG_SIZE = 0x0162;
    }
}
