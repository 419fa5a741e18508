using System;
using System.Windows.Forms;

namespace GALVEFEN.TelneDex
{
    /// <summary>
    /// Hr is the hour of the button under the pointer; StartTime is the hour where the press began.
    /// </summary>
    public class HrsButtonEventArgs : EventArgs
    {
        public int Hr;
        public int StartTime;

        public HrsButtonEventArgs(int hr, int startTime)
        {
            Hr = hr;
            StartTime = startTime;
        }
    }

    /// <summary>
    /// A row of hour buttons, 0 to 23, that reports a press, a drag across the row and a release.
    /// </summary>
    public class HrsButtonArray : System.Collections.CollectionBase
    {
        private const int BUTTON_WIDTH = 19;
        private int iStartHr;

        public event HrsButtonDownEventHandler ButtonDown;
        public event HrsButtonMoveEventHandler ButtonMove;
        public event HrsButtonUpEventHandler ButtonUp;

        /// <summary>
        /// Built with its host form; the form adds each button to the group box that holds the row.
        /// </summary>
        public HrsButtonArray(Form host)
        {
        }

        public Button this[int Index]
        {
            get { return (Button)List[Index]; }
        }

        /// <summary>
        /// Adds the next hour's button; its index in the array is its hour and its caption.
        /// </summary>
        public Button AddNewButton()
        {
            Button aButton = new Button();
            int iHr = Count;
            List.Add(aButton);
            aButton.Text = iHr.ToString();
            aButton.Font = new System.Drawing.Font("Arial", 6.75F);
            aButton.Size = new System.Drawing.Size(BUTTON_WIDTH, 18);
            aButton.Location = new System.Drawing.Point(2 + iHr * BUTTON_WIDTH, 11);
            aButton.MouseDown += new MouseEventHandler(Button_MouseDown);
            aButton.MouseMove += new MouseEventHandler(Button_MouseMove);
            aButton.MouseUp += new MouseEventHandler(Button_MouseUp);
            return aButton;
        }

        /// <summary>
        /// The pressed button keeps the mouse, so the hour under the pointer is the button whose real
        /// bounds (the form may have scaled them) hold the pointer's x, measured from the pressed
        /// button, held to 0..23.
        /// </summary>
        private int HourAt(object sender, MouseEventArgs e)
        {
            int iX = ((Button)sender).Left + e.X;
            int iHr = 0;
            while (iHr < Count - 1 && iX >= this[iHr + 1].Left)
                iHr++;
            return iHr;
        }

        private void Button_MouseDown(object sender, MouseEventArgs e)
        {
            iStartHr = List.IndexOf(sender);
            if (ButtonDown != null)
                ButtonDown(this, new HrsButtonEventArgs(iStartHr, iStartHr));
        }

        private void Button_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && ButtonMove != null)
                ButtonMove(this, new HrsButtonEventArgs(HourAt(sender, e), iStartHr));
        }

        private void Button_MouseUp(object sender, MouseEventArgs e)
        {
            if (ButtonUp != null)
                ButtonUp(this, new HrsButtonEventArgs(HourAt(sender, e), iStartHr));
        }
    }
}
