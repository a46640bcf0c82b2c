/*
 * Shows one bitmap in a white picture box that fills the window; Zoom scaling keeps the image's
 * aspect ratio, and SetBmp supplies the image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FMReaderRO
{
    /// <summary>
    /// Shows a logo bitmap, scaled to the window, in a modal dialog.
    /// </summary>
    public class FormBmp : Form
    {
        private PictureBox pictureBox;

        public FormBmp()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pictureBox = new PictureBox();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = Color.White;
            this.pictureBox.Dock = DockStyle.Fill;
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // FormBmp
            // 
            this.ClientSize = new Size(320, 256);
            this.Controls.Add(this.pictureBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBmp";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Logo";
            this.ResumeLayout(false);
        }

        public void SetBmp(Bitmap bmp)
        {
            pictureBox.Image = bmp;
        }
    }
}
