namespace MultiPlayer
{
    partial class SimpleHtmlPlayer
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.browerMain = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // browerMain
            // 
            this.browerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browerMain.Location = new System.Drawing.Point(0, 0);
            this.browerMain.MinimumSize = new System.Drawing.Size(20, 20);
            this.browerMain.Name = "browerMain";
            this.browerMain.Size = new System.Drawing.Size(482, 330);
            this.browerMain.TabIndex = 0;
            this.browerMain.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // SimpleHtmlPlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.browerMain);
            this.Name = "SimpleHtmlPlayer";
            this.Size = new System.Drawing.Size(482, 330);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser browerMain;
    }
}
