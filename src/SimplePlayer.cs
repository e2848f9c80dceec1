/*
 * Base control that stores a media path. Assigning MediaFile saves the path and then calls the
 * virtual SetMediaFile hook, which subclasses override to load or display the file.
 */
using System.Windows.Forms;

namespace MultiPlayer
{
    public class SimplePlayer:UserControl
    {
        protected string _mediaFile = @"c:\635\pb.avi";

        public SimplePlayer()
            : base()
        {
        }

        public string MediaFile
        {
            get { return _mediaFile; }
            set 
            {
                _mediaFile = value;
                SetMediaFile();
            }
        }

        protected virtual void SetMediaFile()
        { }
    }
}
