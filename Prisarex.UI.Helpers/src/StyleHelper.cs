/*
 * Adds resource dictionaries to the running application's resources, and pulls an image URI out of
 * an Image-targeted style by reading its setters' Value through reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Prisarex.UI.Helpers
{
    public static class StyleHelper
    {
        #region Methods
        /// <summary>
        /// The path is read as a relative URI, and Application.Current must already exist.
        /// </summary>
        public static void LoadDictionary(string path)
        {
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary()
            {
                Source = new Uri(path, UriKind.Relative)
            });
        }

        public static Uri GetUriFromImageStyle(Style iconStyle)
        {
            Uri iconUri = null;

            // A null style, a style for another type or one with no setters returns null instead
            // of throwing.
            if (iconStyle == null
                || iconStyle.TargetType != typeof(System.Windows.Controls.Image)
                || !iconStyle.Setters.Any())
            {
                return null;
            }

            PropertyInfo pi;
            Object value;
            foreach (SetterBase item in iconStyle.Setters)
            {
                // SetterBase has no Value member, so reflection reads it from the concrete setter
                // class.
                pi = item.GetType().GetProperty("Value");
                if (pi == null)
                    continue;
                value = pi.GetValue(item, null);
                // Only values whose type derives directly from BitmapFrame count.
                if (value == null || value.GetType().BaseType != typeof(System.Windows.Media.Imaging.BitmapFrame))
                    continue;
                // The loop has no break, so the last matching setter decides the result.
                iconUri = new Uri(value.ToString());
            }
            return iconUri;
        }
        #endregion Methods
    }
}
