namespace ZBookContainer.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>The resources of Properties/Resources.resx.</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ZBookContainer.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap exit_2
        {
            get { return (Bitmap)ResourceManager.GetObject("exit_2"); }
        }
    }
}
