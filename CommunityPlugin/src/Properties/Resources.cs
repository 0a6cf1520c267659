namespace CommunityPlugin.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Stark typisierte Ressourcen des Plugins (Resources.resx).
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The manager is created on first use and then reused. Its base name must match the
        /// embedded resource name, or the lookups below fail.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("CommunityPlugin.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Null means lookups use the current UI culture, which is the ResourceManager default.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// A name that is not in the resources yields null.
        /// </summary>
        internal static Bitmap delete { get { return (Bitmap)ResourceManager.GetObject("delete", Culture); } }
        internal static Bitmap leer { get { return (Bitmap)ResourceManager.GetObject("leer", Culture); } }
        internal static Bitmap move_down { get { return (Bitmap)ResourceManager.GetObject("move_down", Culture); } }
        internal static Bitmap move_right { get { return (Bitmap)ResourceManager.GetObject("move_right", Culture); } }
        internal static Bitmap move_up { get { return (Bitmap)ResourceManager.GetObject("move_up", Culture); } }
        internal static Bitmap strich { get { return (Bitmap)ResourceManager.GetObject("strich", Culture); } }
        internal static string String { get { return ResourceManager.GetString("String", Culture); } }
    }
}
