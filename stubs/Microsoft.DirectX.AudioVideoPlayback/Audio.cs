// Stand-in for Managed DirectX's AudioVideoPlayback, which is Windows-only and served by no
// registry. It makes no sound: it keeps the playback state and a clock, reads the length of a
// WAV file through NAudio, and raises Ending on the UI thread when the clock reaches that length.
using System;
using System.Diagnostics;
using System.Windows.Forms;
using NAudio.Wave;

namespace Microsoft.DirectX
{
    /// <summary>
    /// Audio tracks position as a saved offset plus a stopwatch: CurrentPosition adds the two and
    /// caps the sum at the file length. Pause folds the elapsed time into the offset and Stop
    /// zeroes it. While the audio is running, a 20 ms timer compares the position against that
    /// length.
    /// </summary>
    public class DirectXException : Exception
    {
        public DirectXException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}

namespace Microsoft.DirectX.AudioVideoPlayback
{
    public enum StateFlags
    {
        Stopped,
        Paused,
        Running
    }

    public class Audio : IDisposable
    {
        private readonly double _length;
        private readonly Timer _clock = new Timer();
        private readonly Stopwatch _watch = new Stopwatch();
        private double _position;

        public event EventHandler Ending;

        public Audio(string fileName)
        {
            try
            {
                using (WaveFileReader reader = new WaveFileReader(fileName))
                {
                    _length = reader.TotalTime.TotalSeconds;
                }
            }
            catch (Exception ex)
            {
                throw new DirectXException("Cannot open " + fileName, ex);
            }
            _clock.Interval = 20;
            _clock.Tick += new EventHandler(Clock_Tick);
        }

        public StateFlags State
        {
            get { return _state; }
        }
        private StateFlags _state = StateFlags.Stopped;

        public bool Disposed
        {
            get { return _disposed; }
        }
        private bool _disposed = false;

        /// <summary>
        /// Seconds from the start of the file.
        /// </summary>
        public double CurrentPosition
        {
            get { return Math.Min(_length, _position + _watch.Elapsed.TotalSeconds); }
            set
            {
                _position = value;
                if (_watch.IsRunning)
                {
                    _watch.Restart();
                }
                else
                {
                    _watch.Reset();
                }
            }
        }

        public void Play()
        {
            _state = StateFlags.Running;
            _watch.Start();
            _clock.Start();
        }

        public void Pause()
        {
            _position = CurrentPosition;
            _watch.Reset();
            _clock.Stop();
            _state = StateFlags.Paused;
        }

        public void Stop()
        {
            _position = 0;
            _watch.Reset();
            _clock.Stop();
            _state = StateFlags.Stopped;
        }

        public void Dispose()
        {
            Stop();
            _clock.Dispose();
            _disposed = true;
        }

        private void Clock_Tick(object sender, EventArgs e)
        {
            if (CurrentPosition >= _length && Ending != null)
            {
                Ending(this, EventArgs.Empty);
            }
        }
    }
}
