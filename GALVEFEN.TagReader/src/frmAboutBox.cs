/*
 * Builds a fixed-size dialog with one two-line label and an OK button that closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALVEFEN.TagReader
{
    /// <summary>
    /// Help > About: the program's name and version.
    /// </summary>
    public class frmAboutBox : Form
    {
        private Label lblProduct = new Label();
        private Button btnOk = new Button();

        public frmAboutBox()
        {
            // Application.ProductVersion comes from the assembly's version information; the
            // newline puts it on a second line, and the 48-pixel label height leaves room for both
            // lines.
            lblProduct.Text = "GALVEFEN Archive Tag Reader\nVersion " + Application.ProductVersion;
            lblProduct.Location = new Point(16, 16);
            lblProduct.Size = new Size(280, 48);
            btnOk.Text = "OK";
            btnOk.Location = new Point(110, 76);
            btnOk.Size = new Size(90, 30);
            btnOk.Click += new EventHandler(btnOk_Click);
            Controls.AddRange(new Control[] { lblProduct, btnOk });
            // Enter presses OK, so the box closes from the keyboard as well.
            AcceptButton = btnOk;
            ClientSize = new Size(310, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About GALVEFEN Archive Tag Reader";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
