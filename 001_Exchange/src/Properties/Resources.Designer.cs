namespace Exchange.Properties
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
                    resourceMan = new System.Resources.ResourceManager("Exchange.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap DataWire_logo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DataWire_logo"); }
        }

        internal static System.Drawing.Bitmap FullScreen24
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FullScreen24"); }
        }

        internal static System.Drawing.Bitmap FullScreen241
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FullScreen241"); }
        }

        internal static System.Drawing.Bitmap _161
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_161"); }
        }

        internal static System.Drawing.Bitmap _241
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_241"); }
        }

        internal static System.Drawing.Bitmap add_client
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("add_client"); }
        }

        internal static System.Drawing.Bitmap alert_3d_new_copy
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("alert_3d_new_copy"); }
        }

        internal static System.Drawing.Bitmap arrow_1301
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_1301"); }
        }

        internal static System.Drawing.Bitmap arrow_UP
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_UP"); }
        }

        internal static System.Drawing.Bitmap arrow_left_green_48
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_left_green_48"); }
        }

        internal static System.Drawing.Bitmap arrow_right_green_48
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_right_green_48"); }
        }

        internal static System.Drawing.Bitmap color2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("color2"); }
        }

        internal static System.Drawing.Bitmap header
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("header"); }
        }

        internal static System.Drawing.Bitmap minimize
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("minimize"); }
        }

        internal static System.Drawing.Bitmap rename_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rename_small"); }
        }

        internal static System.Drawing.Bitmap timeandsale21
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("timeandsale21"); }
        }
    }
}
