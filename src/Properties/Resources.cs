/*
 * Exposes the copy, print and save images as Bitmap properties; each get asks one shared
 * ResourceManager for the named object in the embedded resource set and casts it to Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace ZENRIVEX.Properties
{
    /// <summary>
    /// The program's images, read from the embedded ZENRIVEX.Properties.Resources.resources.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceMan = new ResourceManager("ZENRIVEX.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap copy_40x40 { get { return (Bitmap)resourceMan.GetObject("copy_40x40"); } }
        internal static Bitmap print_40x40 { get { return (Bitmap)resourceMan.GetObject("print_40x40"); } }
        internal static Bitmap save_40x40 { get { return (Bitmap)resourceMan.GetObject("save_40x40"); } }
    }
}
