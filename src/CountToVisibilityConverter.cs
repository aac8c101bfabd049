/*
 * Converts a count to a Visibility for one-way bindings, showing the element only when the count
 * is positive.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace NetworkDesignTool
{
    public class CountToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast needs a boxed int; for example, 0 gives Collapsed and 3 gives
            // Visible.
            var intVal = (int)value;

            if (intVal > 0)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
