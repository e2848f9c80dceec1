namespace MultiPlayer.Properties
{
    /// <summary>
    /// Typed access to Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("MultiPlayer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Shown while playing.
        /// </summary>
        internal static System.Drawing.Bitmap Speaker1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Speaker1"); }
        }

        /// <summary>
        /// Shown while waiting or pausing.
        /// </summary>
        internal static System.Drawing.Bitmap Speaker2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Speaker2"); }
        }
    }
}
