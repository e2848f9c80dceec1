/*
 * Tests the audio player's click cycle, end-of-file handling, ranged play, stop, failing loads and
 * dispose, using silent WAV files written for each test. The player's state is read three ways:
 * its Type string, the State of its MyMedia object, and a pixel of its background image, which
 * switches between two speaker images.
 */
using System;
using System.Drawing;
using System.IO;
using Microsoft.DirectX.AudioVideoPlayback;
using Xunit;

namespace MultiPlayer.Tests
{
    public class AudioTests
    {
        /// <summary>
        /// Expected ARGB of pixel (1, 1) of the background image while playing, and while waiting
        /// or pausing.
        /// </summary>
        private static readonly int Playing = Color.FromArgb(0x3C, 0xB3, 0x71).ToArgb();
        private static readonly int Waiting = Color.FromArgb(0xA9, 0xA9, 0xA9).ToArgb();

        /// <summary>
        /// xUnit builds a new instance per test, so every test writes into its own fresh folder.
        /// </summary>
        private readonly string _folder = TestUtil.NewFolder();

        private static int Speaker(SimpleAudioPlayer player)
        {
            return ((Bitmap)player.BackgroundImage).GetPixel(1, 1).ToArgb();
        }

        private static void Click(SimpleAudioPlayer player)
        {
            TestUtil.Raise(player, "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void ClickLoadsThenTogglesPlayingAndPausing()
        {
            using (Form1 form = TestUtil.ShowForm())
            {
                form.OpenFile(TestUtil.Wav(_folder, 5));
                SimpleAudioPlayer player = (SimpleAudioPlayer)TestUtil.Player(form);
                // Setting the file loads nothing yet; the first click loads the media and starts
                // it.
                Assert.Null(player.MyMedia);
                Assert.Equal(Waiting, Speaker(player));

                Click(player);
                Assert.Equal("playing", player.Type);
                Assert.Equal(StateFlags.Running, player.MyMedia.State);
                Assert.Equal(Playing, Speaker(player));

                // Each click after the first toggles between playing and pausing.
                Click(player);
                Assert.Equal("pausing", player.Type);
                Assert.Equal(StateFlags.Paused, player.MyMedia.State);
                Assert.Equal(Waiting, Speaker(player));

                Click(player);
                Assert.Equal("playing", player.Type);
                Assert.Equal(StateFlags.Running, player.MyMedia.State);
            }
        }

        [Fact]
        public void EndOfFileStopsOrRewindsInCirclePlay()
        {
            using (SimpleAudioPlayer player = new SimpleAudioPlayer())
            {
                // A 0.1 second file ends well inside the 3000 ms the loop waits.
                player.MediaFile = TestUtil.Wav(_folder, 0.1);
                Click(player);
                TestUtil.PumpUntil(() => player.Type == "waiting", 3000);
                Assert.Equal("waiting", player.Type);
                // Without circle play, the end stops the media and the player goes back to
                // waiting.
                Assert.Equal(StateFlags.Stopped, player.MyMedia.State);
                Assert.Equal(Waiting, Speaker(player));

                player.IsCirclePlay = true;
                bool ended = false;
                // The handler is attached to the media already loaded, so this only passes if the
                // next click plays the same Audio object rather than loading a new one.
                player.MyMedia.Ending += (sender, e) => ended = true;
                Click(player);
                TestUtil.PumpUntil(() => ended, 3000);
                Assert.True(ended);
                // In circle play the end rewinds to near zero and keeps running.
                Assert.True(player.MyMedia.CurrentPosition < 0.05);
                Assert.Equal(StateFlags.Running, player.MyMedia.State);
                Assert.Equal("playing", player.Type);
            }
        }

        [Fact]
        public void PlayRangeSeeksAndStopsAfterItsLength()
        {
            using (SimpleAudioPlayer player = new SimpleAudioPlayer())
            {
                Assert.True(player.LoadMediaFile(TestUtil.Wav(_folder, 2)));
                player.Play(1.0, 150);
                // The range starts by seeking to 1.0 seconds.
                Assert.InRange(player.MyMedia.CurrentPosition, 1.0, 1.1);
                Assert.Equal(StateFlags.Running, player.MyMedia.State);

                TestUtil.PumpUntil(() => player.MyMedia.State != StateFlags.Running, 3000);
                Assert.Equal(StateFlags.Stopped, player.MyMedia.State);
                Assert.Equal("waiting", player.Type);

                // A later normal play is not cut short by the range's stop.
                player.Play(0, 0);
                // Waits 1300 ms, less than the 2 second file, so only a stop left over from the
                // range could end the play in that time.
                TestUtil.PumpUntil(() => player.MyMedia.State != StateFlags.Running, 1300);
                Assert.Equal(StateFlags.Running, player.MyMedia.State);
            }
        }

        [Fact]
        public void StopRewindsAndWaits()
        {
            using (SimpleAudioPlayer player = new SimpleAudioPlayer())
            {
                player.MediaFile = TestUtil.Wav(_folder, 2);
                Click(player);
                // A condition that never holds makes this pump for the full 100 ms, letting
                // playback advance.
                TestUtil.PumpUntil(() => false, 100);
                Assert.True(player.MyMedia.CurrentPosition > 0);

                player.Stop();
                Assert.Equal(0, player.MyMedia.CurrentPosition);
                Assert.NotEqual(StateFlags.Running, player.MyMedia.State);
                Assert.Equal("waiting", player.Type);
                Assert.Equal(Waiting, Speaker(player));
            }
        }

        [Fact]
        public void MissingFileIsRefusedAndUnreadableOneIsLogged()
        {
            using (SimpleAudioPlayer player = new SimpleAudioPlayer())
            {
                Assert.True(player.LoadMediaFile(TestUtil.Wav(_folder, 1)));
                Audio loaded = player.MyMedia;
                // A missing file is refused and also disposes the media loaded before, so the Play
                // that follows cannot start it.
                Assert.False(player.LoadMediaFile(Path.Combine(_folder, "missing.wav")));
                player.Play();
                Assert.True(loaded.Disposed);
                Assert.NotEqual(StateFlags.Running, loaded.State);

                string noise = Path.Combine(_folder, "noise.wav");
                File.WriteAllText(noise, "not a wave file");
                string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MultiPlayer.log");
                // The log is deleted first, so the check only sees what this load writes.
                File.Delete(log);
                Assert.False(player.LoadMediaFile(noise));
                Assert.Contains("DirectXException", File.ReadAllText(log));
            }
        }

        [Fact]
        public void DisposeReleasesTheMedia()
        {
            // Not wrapped in using, since Dispose is the step under test.
            SimpleAudioPlayer player = new SimpleAudioPlayer();
            player.MediaFile = TestUtil.Wav(_folder, 2);
            Click(player);
            Audio media = player.MyMedia;

            player.Dispose();
            Assert.Null(player.MyMedia);
            // Dispose drops MyMedia and disposes the Audio it held, leaving that Audio stopped.
            Assert.True(media.Disposed);
            Assert.Equal(StateFlags.Stopped, media.State);
        }
    }
}
