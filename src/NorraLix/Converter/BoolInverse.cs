/*
 * Negates a bound boolean, for example to enable a control while a flag is false. Converting back
 * returns null.
 */
using System;
using Microsoft.UI.Xaml.Data;

namespace NorraLix.Converter
{
    public class BoolInverse : IValueConverter
    {
        public object Convert(object value, Type type, object parameter, string language)
        {
            return (bool)value == false;
        }

        public object ConvertBack(object value, Type type, object parameter, string language)
        {
            return null;
        }
    }
}
