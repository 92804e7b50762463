/*
 * Shows an element only when its bound string is not empty.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace NorraLix.Converter
{
    public class StringLengthToVisibility : IValueConverter
    {
        public object Convert(object value, Type type, object parameter, string language)
        {
            // Only the empty string collapses the element. A null value does not equal
            // String.Empty, so it shows the element.
            if ((string)value != String.Empty)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type type, object parameter, string language)
        {
            return null;
        }
    }
}
