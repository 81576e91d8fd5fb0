/*
 * Maps a toolbar area kind to a Style from the application's resources for a WPF binding. The
 * event-filter area gets the ToolBarEventsArea style, and Search or any other value gets
 * ToolBarSearchArea.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using WindowsDashboard.Modules.Base.Models;

namespace WindowsDashboard.Assets.Converters
{
    public class ToolBarAreaStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws if the value is null or not a ToolBarAreaType.
            var areaType = (ToolBarAreaType)value;
            
            var app = Application.Current;
            // FindResource throws if the key is absent. The "as Style" cast yields null if the
            // resource is another type, and that null is what Convert returns.
            var result = app.FindResource("ToolBarSearchArea") as Style;

            switch (areaType)
            {
                case ToolBarAreaType.Search:
                    result = app.FindResource("ToolBarSearchArea") as Style;
                    break;
                
                case ToolBarAreaType.EventFilter:
                    result = app.FindResource("ToolBarEventsArea") as Style;
                    break;
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
