using System.Drawing;

namespace PrinoVex.ExchangeArchive.Properties
{
    /// <summary>
    /// Status images shown in the report grid: blank placeholders of the grid's icon size.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Processing_bar { get { return new Bitmap(16, 16); } }
        internal static Bitmap Complete { get { return new Bitmap(16, 16); } }
        internal static Bitmap input_error { get { return new Bitmap(16, 16); } }
    }
}
