using System.Drawing;

namespace PrinoVex.ExchangeArchive.Properties
{
    /// <summary>
    /// Status images shown in the report grid, of the grid's icon size: grey while running, green when
    /// signed in or done, red for an error (such as a refused sign-in).
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Processing_bar { get { return filled(Color.Gray); } }
        internal static Bitmap Complete { get { return filled(Color.Green); } }
        internal static Bitmap input_error { get { return filled(Color.Red); } }

        private static Bitmap filled(Color color)
        {
            Bitmap image = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(color);
            }
            return image;
        }
    }
}
