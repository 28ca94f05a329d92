namespace Esb.Properties
{
    /// <summary>
    /// The program's own images (Properties/Resources.resx).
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
                    resourceMan = new System.Resources.ResourceManager("Esb.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap tigersplash
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tigersplash"); }
        }

        internal static System.Drawing.Bitmap close_32x32
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close_32x32"); }
        }
    }
}
