namespace TimeSell.Properties
{
    /// <summary>
    /// The images the forms read by name, from Resources.resx.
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
                    resourceMan = new System.Resources.ResourceManager("TimeSell.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap _161
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_161"); }
        }

        internal static System.Drawing.Bitmap _241
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_241"); }
        }

        internal static System.Drawing.Bitmap giphy
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("giphy"); }
        }
    }
}
