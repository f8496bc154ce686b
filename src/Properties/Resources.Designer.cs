// Strongly typed access to Properties/Resources.resx.
namespace POS.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null) resourceMan = new ResourceManager("POS.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap Get(string name) { return (Bitmap)ResourceManager.GetObject(name, Culture); }

        internal static Bitmap _13 { get { return Get("_13"); } }
        internal static Bitmap adjustment { get { return Get("adjustment"); } }
        internal static Bitmap auto_width { get { return Get("auto_width"); } }
        internal static Bitmap BTN_FA_ADD { get { return Get("BTN_FA_ADD"); } }
        internal static Bitmap close { get { return Get("close"); } }
        internal static Bitmap Group { get { return Get("Group"); } }
        internal static Bitmap navAttemperReport_SmallImage { get { return Get("navAttemperReport_SmallImage"); } }
        internal static Bitmap Select { get { return Get("Select"); } }
        internal static Bitmap Set2 { get { return Get("Set2"); } }
        internal static Bitmap skin { get { return Get("skin"); } }
    }
}
