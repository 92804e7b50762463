/*
 * Maps a bound boolean to opacity: fully opaque for true and 0.2 for false, to dim a control.
 * Converting back returns null.
 */
using Microsoft.UI.Xaml.Data;
using System;

namespace NorraLix.Converter
{
    public class BoolToOpacity : IValueConverter
    {
        public object Convert(object value, Type type, object parameter, string language)
        {
            if ((bool)value)
            {
                return 1.0;
            }

            return 0.2;
        }

        public object ConvertBack(object value, Type type, object parameter, string language)
        {
            return null;
        }
    }
}
