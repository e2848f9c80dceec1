namespace MultiPlayer
{
    partial class SimpleAudioPlayer
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleAudioPlayer));
            this.imgs = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imgs
            // 
            this.imgs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgs.ImageStream")));
            this.imgs.TransparentColor = System.Drawing.Color.Transparent;
            this.imgs.Images.SetKeyName(0, "play.png");
            this.imgs.Images.SetKeyName(1, "stop.png");
            // 
            // SimpleAudioPlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Name = "SimpleAudioPlayer";
            this.Size = new System.Drawing.Size(99, 99);
            this.Load += new System.EventHandler(this.SimpleAudioPlayer_Load);
            this.Click += new System.EventHandler(this.btnPlay_Click);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imgs;
    }
}
