/*
 * A speaker-icon control that plays one audio file through DirectX AudioVideoPlayback and is
 * driven by clicks on the control itself. The path comes from MediaFile or LoadMediaFile. The
 * audio is loaded only by LoadMediaFile or, lazily, by the first click when nothing is loaded.
 * PlayAudio advances a string state of waiting, playing or pausing, and DealStatus maps that state
 * to the background image. One timer either ends a time-limited range or ticks every second.
 * ReleaseResource stops the timer and disposes the clip when the control is disposed.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;
using MultiPlayer.Properties;
using LogLib;

namespace MultiPlayer
{
    /// <summary>
    /// 此控件只能播放音频文件，不能播放视频文件
    /// </summary>
    public partial class SimpleAudioPlayer : SimplePlayer
    {
        /// <summary>
        /// One timer serves both modes. In range mode its single tick ends playback after PlayLenth
        /// milliseconds; otherwise it ticks every second into RefreshState. Play swaps which
        /// handler is attached.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public Audio MyMedia;
        private double starttime;

        /// <summary>
        /// Range playback runs only when both StartTime and PlayLenth are above zero; see Play.
        /// </summary>
        public double StartTime
        {
            get { return starttime; }
            set { starttime = value; }
        }
        private int playlenth;  //播放时长

        /// <summary>
        /// Used directly as the timer interval, so it is in milliseconds.
        /// </summary>
        public int PlayLenth
        {
            get { return playlenth; }
            set { playlenth = value; }
        }  

        protected override void Dispose(bool disposing)
        {
            // ReleaseResource runs even when disposing is false, so the timer is stopped and the
            // clip disposed on either path.
            ReleaseResource();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public bool IsCirclePlay
        {
            get { return iscircleplay; }
            set { iscircleplay = value; }
        }

        private bool iscircleplay = false;

        /// <summary>
        /// Cleared only when the path is null or names no existing file; Play refuses to start
        /// while it is false.
        /// </summary>
        bool mfilecanuse = true;
        /// <summary>
        /// Any other string, which the public Type setter allows, makes DealStatus keep the current
        /// image and PlayAudio do nothing.
        /// </summary>
        string type = "waiting";    //waiting, playing, pausing

        public SimpleAudioPlayer():base()
        {
            InitializeComponent();
        }

        private void SimpleAudioPlayer_Load(object sender, EventArgs e)
        {
            DealStatus();
        }

        /// <summary>
        /// 根据音频播放器的状态，自动加载背景图片。
        /// </summary>
        private void DealStatus()
        {
            // Waiting and pausing share Speaker2; only playing shows Speaker1.
            switch (type)
            {
                case "waiting":
                this.BackgroundImage = Resources.Speaker2;
                break;

                case "playing":
                this.BackgroundImage = Resources.Speaker1;
                break;

                case "pausing":
                this.BackgroundImage = Resources.Speaker2;
                break;

                default:
                break;
            }
        }

        public bool LoadMediaFile(string mediaFile)
        {
            _mediaFile = mediaFile;
            return LoadMediaFile();
        }

        private bool LoadMediaFile()
        {
            // Reset first so that a later valid file re-enables playback after an earlier missing
            // one.
            mfilecanuse = true;
            try
            {
                // An existing clip is stopped and disposed before the new path is checked, so a
                // missing new file still leaves the old clip released; MyMedia then keeps pointing
                // to the disposed object.
                if (MyMedia != null && !MyMedia.Disposed)
                {

                    if (MyMedia.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running
                        || MyMedia.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Paused)
                    {
                        MyMedia.Stop();
                    }

                    MyMedia.Dispose();
                }


                // A null or missing path returns false here, and Play then does nothing because
                // mfilecanuse is false.
                if (_mediaFile == null || !System.IO.File.Exists(_mediaFile))
                {
                    mfilecanuse = false;
                    return false;
                }
            }
            catch (Exception dx)
            {
                // A failure while releasing the old clip is only logged; loading the new file
                // still goes ahead.
                LogUtil.WriteLog("DX 初始化异常信息：" + dx.ToString());
            } 
            
            try
            {
                MyMedia = new Audio(_mediaFile);


                // Ending drives the loop-or-stop behaviour in MyMedia_Ending.
                MyMedia.Ending += new EventHandler(MyMedia_Ending);
                // Ready rewinds to the start and returns the control to the waiting state with its
                // image.
                Ready();
            }
            catch (Microsoft.DirectX.DirectXException dx)
            {
                // DirectX errors are only logged, while any other error is shown in a message box;
                // both report false.
                LogUtil.WriteLog("DX 异常信息：" + dx.ToString());
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("音频/视频文件" + _mediaFile + "出错：\r\n" + ex.ToString());
                return false;
            }
            return true;
        }

        private void Ready()
        {
            MyMedia.CurrentPosition = 0;
            type = "waiting";
            DealStatus();
        }

        private void ResetPosition()
        {
            MyMedia.CurrentPosition = 0;
        }
        protected override void SetMediaFile()
        {
            base.SetMediaFile();
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public void Play()
        {
            if (MyMedia != null && mfilecanuse)
            {
                // Both handlers are detached first, so repeated Play calls, including a resume
                // after pausing, leave at most one handler on the timer.
                timer.Tick -= new EventHandler(timer_Tick);
                timer.Tick -= new EventHandler(timer_TickRangeEnd);
                // Range mode: every Play call, a resume included, seeks back to StartTime, and the
                // one-shot timer stops playback later. Example: StartTime 5 and PlayLenth 3000
                // seek to position 5 and stop three seconds later.
                if (StartTime > 0 && PlayLenth >0 )
                {
                    
                    MyMedia.CurrentPosition = StartTime;
                    MyMedia.Play();
                    
                    timer.Interval = PlayLenth;
                    timer.Start();
                    timer.Tick += new EventHandler(timer_TickRangeEnd);
                }
                else
                {
                    // Without a range, playback continues from the current position and the
                    // one-second tick only calls RefreshState.
                    MyMedia.Play();
                    timer.Interval = 1000;
                    timer.Start();
                    timer.Tick += new EventHandler(timer_Tick);
                }
            }
        }

        public void Play(double dstartTime, int Length)
        {
            // When no undisposed clip is loaded, nothing happens and the range is not stored.
            if (MyMedia != null && !MyMedia.Disposed)
            {
                StartTime = dstartTime;
                PlayLenth = Length;
                this.Play();
            }
        }


        /// <summary>
        /// 如果指定了播放长度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void timer_TickRangeEnd(object sender, EventArgs e)
        {
            
            try
            {
                MyMedia.Stop();
            }
            catch (Exception) { }
            
            // The timer is stopped so that this handler runs once per range.
            type = "waiting";
            timer.Stop();
            DealStatus();
        }

        #region Timer Tick Event

        void timer_Tick(object sender, EventArgs e)
        {
            RefreshState();
        }

        private void RefreshState()
        {
        }
        #endregion
        #region ButtonItem Click Event

        public void Pause()
        {
            // Only a running clip is paused, but the timer is stopped regardless, which also
            // cancels a pending range end.
            if (MyMedia != null && !MyMedia.Disposed && MyMedia.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running)
            {
                MyMedia.Pause();
            }
            timer.Stop();
        }

        #endregion
        void MyMedia_Ending(object sender, EventArgs e)
        {
            // Looping only rewinds to position 0; the timer and state stay as they are.
            if (iscircleplay)
            {
                ResetPosition();
            }
            else
            {
                // Otherwise the clip is stopped and rewound, and the control returns to waiting.
                MyMedia.Stop();
                timer.Stop();
                Ready();
            }
        }
        private void btnPlay_Click(object sender, EventArgs e)
        {
            // The control's own Click is wired here, so the first click loads the file lazily.
            // Later clicks reuse the loaded clip, because assigning MediaFile does not reload it.
            if (MyMedia == null)
            {
                LoadMediaFile();
            }
            PlayAudio();
        }

        public void PlayAudio()
        {
            // Click cycle: waiting to playing, playing to pausing, pausing to playing. Stop, a
            // range end or the clip's end returns the state to waiting.
            switch (type)
            {
                case "waiting":
                    type = "playing";
                    Play();
                    break;
                case "playing":
                    type = "pausing";
                    Pause();
                    break;
                case "pausing":
                    type = "playing";
                    Play();
                    break;
                default:
                    break;
            }
            DealStatus();

        }

        private void ReleaseResource()
        {
            // Each release step has its own try, so a failure stopping the timer still lets the
            // clip be disposed.
            try
            {
                if (timer != null)
                {
                    timer.Stop();
                }
            }
            catch (Exception tex)
            {
                LogUtil.WriteLog("SimpleAudioPlayer释放资源出现错误：" + tex.ToString());
            }

            try
            {
                if (MyMedia != null && !MyMedia.Disposed)
                {
                    if (MyMedia.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running
                         || MyMedia.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Paused)
                    {
                        MyMedia.Stop();
                    }
                    MyMedia.Dispose();
                    // Nulling MyMedia makes a later click load the file again.
                    MyMedia = null;
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog("SimpleAudioPlayer释放资源出现错误：" + ex.ToString());
            }
        }

        public void Stop()
        {
            // Pause stops a running clip and the timer; the clip is then rewound to 0 and the
            // waiting image shown. With no clip loaded, only the pause step runs.
            this.Pause();
            if (MyMedia != null && !MyMedia.Disposed)
            {
                MyMedia.CurrentPosition = 0;//停止媒体
                timer.Stop();
                type = "waiting";
                DealStatus();
            }
        }
    }
}
