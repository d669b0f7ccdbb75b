/*
 * The images and icons the program takes from Properties.Resources (read as GALNOTIA.Properties.Resources and
 * M4.Properties.Resources). Menu and button images are blank 16x16 placeholders; the two status icons are a green
 * and a red dot, since the status bar tells connected from disconnected by them.
 */
using System.Drawing;

namespace GALNOTIA.Properties
{
    internal static class Resources
    {
        public static readonly Image Copy = new Bitmap(16, 16), Delete = new Bitmap(16, 16), Favorite = new Bitmap(16, 16),
            Filter = new Bitmap(16, 16), Gray = new Bitmap(16, 16), Green = new Bitmap(16, 16), Refresh = new Bitmap(16, 16),
            Search = new Bitmap(16, 16), Settings = new Bitmap(16, 16), Web = new Bitmap(16, 16);
        public static readonly Icon green1 = Dot(Color.LimeGreen), Red = Dot(Color.Red);

        static Icon Dot(Color color)
        {
            using (var bitmap = new Bitmap(16, 16))
            {
                using (var g = Graphics.FromImage(bitmap))
                using (var brush = new SolidBrush(color))
                    g.FillEllipse(brush, 3, 3, 10, 10);
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }
    }
}

namespace M4.Properties
{
    internal static class Resources
    {
        public static Icon green1 => GALNOTIA.Properties.Resources.green1;
        public static Icon Red => GALNOTIA.Properties.Resources.Red;
    }
}
