namespace GALVEFEN.TagReader
{
    /// <summary>
    /// The offload data option saved by frmOffloadOptions. Zero is left for "no option configured".
    /// </summary>
    public enum eOffloadOptions { Raw = 1, Calibrated, NonCalibrated }
}
