namespace GALVEFEN.Configuarations.ArchiveTagConfig
{
    public class ClassTagConfig
    {
        public ushort cDefaultConfigSize
        {
            get { return 0x0162; }
        }

        /// <summary>
        /// 0x81 is offset 129 within the block.
        /// </summary>
        public int cIdLocation
        {
            get { return 0x81; }
        }

        /// <summary>
        /// Same 0x0162 (354) as cDefaultConfigSize; change both together.
        /// </summary>
        public const ushort DEFAULT_CONFIG_SIZE = 0x0162;
    }
}
