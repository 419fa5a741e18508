/*
 * Holds the settings for one measurement as public fields, in two matching sets marked A and B,
 * with no logic of its own.
 */
using System;
using System.Windows.Forms;

namespace GALVEFEN.TagReader
{
    public class Measurement
    {
        public Configuarations.ArchiveTagConfig.tSTATIC_CONFIG Schedules;
        public bool bEdit;
        public int iStartA;
        public int iEndDurA;
        public int iStartB;
        public int iEndDurB;
        public int iMeasurementNumber;
        public int iSelectedOnOffIndexA;
        public int iSelectedOnOffIndexB;
        public Configuarations.ArchiveTagConfig.tBits bMeasOnHourA;
        public Configuarations.ArchiveTagConfig.tBits bMeasOnHourB;
        public UInt16 usMeasIntA, usMeasIntB;
        public string Text;
        /// <summary>
        /// Sets nothing, so each field keeps its type's default, such as zero, false or null, until
        /// a caller assigns it.
        /// </summary>
        public Measurement() {}
    };
}
