/*
 * Builds a slider thumb tooltip by appending the TestController.Deadzone text to the bound value
 * cast to int.
 */
using Microsoft.UI.Xaml.Data;
using System;
using NorraLix.View.EdgeCustomProfiles;

namespace NorraLix.Converter
{
    public class DeadzoneSliderThumbTooltipConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // For example, 15 gives "15" followed by the Deadzone string.
            return $"{(int)value}{TestController.Deadzone}";
        }

        public object ConvertBack(object value, Type type, object parameter, string language)
        {
            // NOOP
            return null;
        }
    }
}
