/*
 * Tests that the form starts with its menu, sends pictures and HTML pages to the right players,
 * fits pictures by aspect ratio and keeps one player at a time.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MultiPlayer.Tests
{
    public class FormTests
    {
        private readonly string _folder = TestUtil.NewFolder();

        [Fact]
        public void StartShowsTheWindowWithItsOpenMenu()
        {
            using (Form1 form = TestUtil.ShowForm())
            {
                Assert.True(form.Visible);
                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                Assert.Equal("&Open...", file.DropDownItems[0].Text);
            }
        }

        [Fact]
        public void PictureFitsByAspectCentredAndAgainOnResize()
        {
            // A 400 by 200 picture in a 100 by 100 player scales by 100 / 400 = 0.25 to 100 by 50,
            // and is centred vertically at (100 - 50) / 2 = 25.
            string png = TestUtil.Png(_folder, "wide.png", 400, 200);
            using (SimplePicturePlayer player = new SimplePicturePlayer())
            {
                player.Size = new Size(100, 100);
                player.MediaFile = png;
                Assert.Equal(new Rectangle(0, 25, 100, 50), player.Controls[0].Bounds);
            }

            string tall = TestUtil.Png(_folder, "tall.png", 100, 400);
            using (Form1 form = TestUtil.ShowForm())
            {
                form.OpenFile(tall);
                SimplePlayer player = TestUtil.Player(form);
                Control picture = player.Controls[0];
                Assert.Equal(DockStyle.Fill, player.Dock);
                // A 100 by 400 picture fills the height, so its width is a quarter of that height,
                // and it is centred across.
                Assert.Equal(new Rectangle((player.Width - picture.Width) / 2, 0, player.Height / 4, player.Height), picture.Bounds);

                int before = player.Height;
                form.Height += 100;
                // DoEvents lets the layout after the resize run before the fit is checked again.
                Application.DoEvents();
                Assert.NotEqual(before, player.Height);
                Assert.Equal(new Rectangle((player.Width - picture.Width) / 2, 0, player.Height / 4, player.Height), picture.Bounds);
            }
        }

        [Fact]
        public void HtmlPageGoesToTheHtmlPlayer()
        {
            string page = Path.Combine(_folder, "page.html");
            File.WriteAllText(page, "<html><body>page</body></html>");
            using (Form1 form = TestUtil.ShowForm())
            {
                form.OpenFile(page);
                SimplePlayer player = TestUtil.Player(form);
                Assert.IsType<SimpleHtmlPlayer>(player);
                Assert.Equal(DockStyle.Fill, player.Dock);
                // The HTML player keeps the path exactly as given.
                Assert.Equal(page, player.MediaFile);
                Assert.IsType<WebBrowser>(player.Controls[0]);
            }
        }

        [Fact]
        public void AnotherFileReplacesAndDisposesThePlayerBefore()
        {
            string page = Path.Combine(_folder, "page.htm");
            File.WriteAllText(page, "<html></html>");
            using (Form1 form = TestUtil.ShowForm())
            {
                form.OpenFile(page);
                SimplePlayer html = TestUtil.Player(form);
                Control browser = html.Controls[0];

                // The upper-case extension still counts as a picture, and both the old player and
                // its browser are disposed.
                form.OpenFile(TestUtil.Png(_folder, "next.PNG", 20, 20));
                Assert.True(html.IsDisposed);
                Assert.True(browser.IsDisposed);
                Assert.IsType<SimplePicturePlayer>(TestUtil.Player(form));

                // A .txt file is ignored, so the picture player stays.
                form.OpenFile(Path.Combine(_folder, "notes.txt"));
                Assert.IsType<SimplePicturePlayer>(TestUtil.Player(form));
            }
        }
    }
}
