/*
 * Shows MediaFile in a docked WebBrowser. Setting the path navigates to it, and disposal releases
 * the browser while ignoring any error it raises.
 */
using System;
using System.Windows.Forms;

namespace MultiPlayer
{
    public partial class SimpleHtmlPlayer : SimplePlayer
    {
        public SimpleHtmlPlayer()
            : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            ReleaseResource();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void SetMediaFile()
        {
            base.SetMediaFile();
            // Navigation runs after the base hook on every MediaFile assignment.
            this.browerMain.Navigate(_mediaFile);
        }

        public void ReleaseResource()
        {
            try
            {
                this.browerMain.Dispose();
            }
            catch (Exception) { }
        }
    }
}
