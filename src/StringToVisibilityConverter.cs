/*
 * One-way WPF binding converter that collapses an element when its bound string is null or empty
 * and shows it otherwise.
 */
namespace NetworkDesignTool
{
    using System;
    using System.Windows;
    using System.Windows.Data;

    public class StringToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Casts directly, so a bound value that is neither null nor a string throws
            // InvalidCastException instead of being treated as text.
            if (string.IsNullOrEmpty((string)value))
            {
                // Collapsed rather than Hidden, so the element takes no layout space.
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
