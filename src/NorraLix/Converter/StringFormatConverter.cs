/*
 * Formats the bound value using the binding's ConverterParameter as a composite format string.
 */
using Microsoft.UI.Xaml.Data;
using System;

namespace NorraLix.Converter
{
    public sealed class StringFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // A null value stays null, and a missing parameter returns the value unformatted. A
            // parameter such as "{0} %" turns 5 into "5 %".
            if (value == null)
            {
                return null;
            }

            if (parameter == null)
            {
                return value;
            }

            return String.Format((string)parameter, value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
