/*
 * Reverse of the opacity mapping: true dims to 0.2 and false shows at 1.0. The value must be a
 * boxed bool, and converting back returns null.
 */
using Microsoft.UI.Xaml.Data;
using System;

namespace NorraLix.Converter
{
    public class BoolToOpacityInverse : IValueConverter
    {
        public object Convert(object value, Type type, object parameter, string language)
        {
            if ((bool)value)
            {
                return 0.2;
            }

            return 1.0;
        }

        public object ConvertBack(object value, Type type, object parameter, string language)
        {
            return null;
        }
    }
}
