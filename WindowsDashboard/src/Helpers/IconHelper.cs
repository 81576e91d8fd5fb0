using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace WindowsDashboard.Helpers
{
    public static class IconHelper
    {
        /// <summary>
        /// Saves the file's associated icon as a PNG in tempImagePath, once per file path, and
        /// returns the PNG's path; "" when the file is missing or has no readable icon.
        /// </summary>
        public static string GetIcon(string tempImagePath, string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                return "";

            var iconPath = Path.Combine(tempImagePath, $"{(uint)filePath.ToLowerInvariant().GetHashCode():x8}.png");
            if (File.Exists(iconPath))
                return iconPath;

            try
            {
                Directory.CreateDirectory(tempImagePath);
                using (var icon = Icon.ExtractAssociatedIcon(filePath))
                using (var bitmap = icon.ToBitmap())
                {
                    bitmap.Save(iconPath, ImageFormat.Png);
                }
                return iconPath;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
