/*
 * Maps an integer binding value to Visible when it equals ArrayStore.GetInt(37), and to Collapsed
 * otherwise.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;


namespace NorraLix.Converter;

public class BatteryLevelToVisibilityFull : IValueConverter
{
    public object Convert(object value, Type type, object parameter, string language)
    {
        // Unboxing requires a boxed int, so a null or a value of another type throws.
        if ((int)value == ArrayStore.GetInt(37))
        {
            return Visibility.Visible;
        }
        
        return Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type type, object parameter, string language)
    {
        return null;
    }
}
