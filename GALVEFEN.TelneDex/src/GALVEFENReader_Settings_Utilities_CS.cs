/*
 * Declares event-handler delegate signatures, each taking the sender and a typed event-arguments
 * object.
 */
namespace GALVEFEN.TelneDex
{
    public delegate void DataGridCellButtonClickEventHandler(object sender, DataGridCellButtonClickEventArgs e);
    public delegate void FormatCellEventHandler(object sender, DataGridFormatCellEventArgs e);

    /// <summary>
    /// These three share one signature, so one method can handle down, move and up.
    /// </summary>
    public delegate void HrsButtonDownEventHandler(object sender, HrsButtonEventArgs e);
    public delegate void HrsButtonMoveEventHandler(object sender, HrsButtonEventArgs e);
    public delegate void HrsButtonUpEventHandler(object sender, HrsButtonEventArgs e);
}
