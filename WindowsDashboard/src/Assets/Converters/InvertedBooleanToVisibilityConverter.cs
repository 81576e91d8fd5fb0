/*
 * Shows an element when a bound flag is false and collapses it when the flag is true. It can be
 * written directly in XAML as a markup extension.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace WindowsDashboard.Assets.Converters
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class InvertedBooleanToVisibilityConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns Collapsed rather than Hidden, so a true value also frees the element's
            // layout space.
            return !(bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hidden and Collapsed both convert back to true.
            return (Visibility)value != Visibility.Visible;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning itself lets XAML use the converter inline without declaring it as a
            // resource first.
            return this;
        }
    }
}
