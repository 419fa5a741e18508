using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALVEFEN.TelneDex
{
    /// <summary>
    /// How one cell is painted: BackBrush and TextFont, or ABbitmap in place of the text when
    /// UseIcon is set. Column is the index the column was built with.
    /// </summary>
    public class DataGridFormatCellEventArgs : EventArgs
    {
        public int Row;
        public int Column;
        public Brush BackBrush;
        public Font TextFont;
        public Bitmap ABbitmap;
        public bool UseIcon;

        public DataGridFormatCellEventArgs(int row, int column, Font textFont, Brush backBrush)
        {
            Row = row;
            Column = column;
            TextFont = textFont;
            BackBrush = backBrush;
        }
    }

    public class DataGridCellButtonClickEventArgs : EventArgs
    {
        public int Row;
        public int Column;

        public DataGridCellButtonClickEventArgs(int row, int column)
        {
            Row = row;
            Column = column;
        }
    }

    /// <summary>
    /// A text column whose cells are painted as the SetCellFormat handler chooses.
    /// </summary>
    public class DataGridFormattableTextBoxColumn : DataGridTextBoxColumn
    {
        private readonly int iColumn;

        public event FormatCellEventHandler SetCellFormat;
        public event DataGridCellButtonClickEventHandler CellButtonClicked;

        public DataGridFormattableTextBoxColumn(int column)
        {
            iColumn = column;
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
            Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            DataGridFormatCellEventArgs e = new DataGridFormatCellEventArgs(rowNum, iColumn,
                DataGridTableStyle.DataGrid.Font, backBrush);
            if (SetCellFormat != null)
                SetCellFormat(this, e);
            g.FillRectangle(e.BackBrush, bounds);
            if (e.UseIcon && e.ABbitmap != null)
            {
                g.DrawImage(e.ABbitmap, bounds.X + (bounds.Width - e.ABbitmap.Width) / 2,
                    bounds.Y + (bounds.Height - e.ABbitmap.Height) / 2);
            }
            else
            {
                object value = GetColumnValueAtRow(source, rowNum);
                g.DrawString(Convert.ToString(value), e.TextFont, foreBrush, bounds);
            }
        }

        /// <summary>
        /// Wired to the grid's MouseDown: a press on a cell of this column raises CellButtonClicked.
        /// </summary>
        public void HandleMouseDown(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hit = ((DataGrid)sender).HitTest(e.X, e.Y);
            if (hit.Type == DataGrid.HitTestType.Cell && hit.Column == iColumn && CellButtonClicked != null)
                CellButtonClicked(this, new DataGridCellButtonClickEventArgs(hit.Row, hit.Column));
        }

        /// <summary>
        /// The column's own handler for CellButtonClicked; the forms act on clicks in their grid's
        /// MouseUp, so there is nothing more to do here.
        /// </summary>
        public void HandleCellButtonClick(object sender, DataGridCellButtonClickEventArgs e)
        {
        }
    }
}
