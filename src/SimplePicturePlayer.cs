/*
 * Shows an image file in a PictureBox scaled to fit the control without distortion and centred on
 * the spare axis. Setting MediaFile disposes the previous image, loads the new one and lays it
 * out; every resize lays it out again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MultiPlayer
{
    public partial class SimplePicturePlayer : SimplePlayer
    {
        public SimplePicturePlayer()
            : base()
        {
            InitializeComponent();
        }

        protected override void SetMediaFile()
        {
            base.SetMediaFile();
            // The old image is disposed before the new one replaces it.
            ReleaseResource();
            picMain.Image = Image.FromFile(_mediaFile);
            
            ReLocate();
        }

        private void ReLocate()
        {
            if (picMain.Image == null)
            {
                return;
            }

            Size size = picMain.Image.Size;
            // If the image is wider in proportion than the control, it is fitted to the width.
            // Example: a 200x100 control and a 400x100 image give width 200, height 100*200/400 =
            // 50 and top 25. Otherwise a 100x200 image gives height 100, width 50 and left 75.
            if ((float)size.Width / (float)size.Height > (float)this.Width / (float)this.Height)
            {
                // 较扁，按照宽
                picMain.Width = this.Width;
                picMain.Left = 0;
                picMain.Height = size.Height * this.Width / size.Width;
                picMain.Top = (this.Height - picMain.Height) / 2;
            }
            else
            {
                picMain.Height = this.Height;
                picMain.Top = 0;
                picMain.Width = size.Width * picMain.Height / size.Height;
                picMain.Left = ( this.Width - picMain.Width) / 2;
            }
        }

        private void ReleaseResource()
        {
            if (picMain.Image != null)
            {
                picMain.Image.Dispose();
                picMain.Image = null;
            }
        }

        private void SimplePicturePlayer_Resize(object sender, EventArgs e)
        {
            ReLocate();
        }
    }
}
