/*
 * Defines a fixed palette of eighteen named colours. System.Windows.Media.Color is a struct built
 * at run time, so the colours are static readonly fields rather than const. Color.FromRgb sets
 * alpha to 255, so every shade is fully opaque; a translucent version needs Color.FromArgb.
 */
using System.Windows.Media;

namespace WindowsDashboard.Assets.Constants
{
    public static class PalletteConstants
    {
        // Shades
        public static readonly Color ColorLime = Color.FromRgb(164, 196, 0);
        /// <summary>
        /// Channels run from 0 to 255. ColorBlue, for example, has no red, 122 green and 204 blue.
        /// </summary>
        public static readonly Color ColorGreen = Color.FromRgb(96, 169, 23);
        public static readonly Color ColorEmerald = Color.FromRgb(0, 138, 0);
        public static readonly Color ColorTeal = Color.FromRgb(0, 171, 169);
        public static readonly Color ColorBlue = Color.FromRgb(0, 122, 204);
        public static readonly Color ColorIndigo = Color.FromRgb(106, 0, 255);
        public static readonly Color ColorViolet = Color.FromRgb(170,0, 255);
        public static readonly Color ColorMagenta = Color.FromRgb(216, 0, 115);
        public static readonly Color ColorCrimson = Color.FromRgb(162, 0, 37);
        public static readonly Color ColorRed = Color.FromRgb(229, 20, 0);
        public static readonly Color ColorOrange = Color.FromRgb(202, 81, 0);
        public static readonly Color ColorAmber = Color.FromRgb(240, 163, 10);
        public static readonly Color ColorYellow = Color.FromRgb(227, 200, 0);
        public static readonly Color ColorBrown = Color.FromRgb(130, 90, 44);
        public static readonly Color ColorOlive = Color.FromRgb(109, 135, 100);
        public static readonly Color ColorSteel = Color.FromRgb(100, 118, 135);
        public static readonly Color ColorMauve = Color.FromRgb(118, 96, 138);
        public static readonly Color ColorTaupe = Color.FromRgb(135, 121, 78);
    }
}
