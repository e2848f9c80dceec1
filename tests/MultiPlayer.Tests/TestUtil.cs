/*
 * Helpers that write the media files the tests need, show the form, find controls, imitate user
 * input through protected event methods and pump the message loop until a condition holds. The
 * assembly attribute runs the tests one after another, never in parallel.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MultiPlayer.Tests
{
    /// <summary>
    /// Files the tests write for themselves, and the user's actions on the controls.
    /// </summary>
    static class TestUtil
    {
        public static string NewFolder()
        {
            // A GUID without dashes names the folder, so every call gets a new one under the temp
            // path.
            string folder = Path.Combine(Path.GetTempPath(), "MultiPlayerTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Png(string folder, string name, int width, int height)
        {
            string file = Path.Combine(folder, name);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                // A new Bitmap saved as PNG gives a blank picture of the given size.
                bitmap.Save(file, ImageFormat.Png);
            }
            return file;
        }

        public static string Wav(string folder, double seconds)
        {
            // Always named sound.wav, so a second call in the same folder overwrites the first.
            string file = Path.Combine(folder, "sound.wav");
            // 8000 samples a second of 16 bits in one channel take 16000 bytes a second; 0.1
            // seconds gives 1600 bytes of zeros, which is silence.
            byte[] silence = new byte[(int)(seconds * 16000)];
            using (WaveFileWriter writer = new WaveFileWriter(file, new WaveFormat(8000, 16, 1)))
            {
                writer.Write(silence, 0, silence.Length);
            }
            return file;
        }

        public static Form1 ShowForm()
        {
            Form1 form = new Form1();
            form.Show();
            // DoEvents lets the form finish showing before tests use it.
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants, and throws if no control has the name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static SimplePlayer Player(Form1 form)
        {
            Panel area = Find<Panel>(form, "pnlPlayer");
            // Fails unless pnlPlayer holds exactly one control, which is then returned as the
            // player.
            Assert.Single(area.Controls);
            return (SimplePlayer)area.Controls[0];
        }

        /// <summary>
        /// Raises a control's event as a user's action would, through its protected On... method.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up on Control, so only its own protected On... methods that
            // take one argument work; Invoke still dispatches to a control's override.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        public static void Mouse(Control control, string method, Point point)
        {
            // A single left-button click with no wheel delta, at the given point.
            Raise(control, method, new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
        }

        /// <summary>
        /// Runs the message loop, so that timers tick, until the condition holds or time runs out.
        /// </summary>
        public static void PumpUntil(Func<bool> condition, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Returns at once if the condition already holds, and returns without failing on
            // timeout, so callers assert afterwards.
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        public static Bitmap Paint(Control control)
        {
            // Bitmap needs a positive size, so an empty control gives a 1 by 1 bitmap;
            // DrawToBitmap runs the control's Paint handlers.
            Bitmap bitmap = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height));
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            return bitmap;
        }

        public static Point Centre(Rectangle rect)
        {
            // Uses integer division: a rectangle at (10, 20) of size 31 by 11 gives (25, 25).
            return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }
    }
}
