/*
 * Maps a bool binding value to Visible when true and to Collapsed when false.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;


namespace NorraLix.Converter;

public class BoolToVisibility : IValueConverter
{
    public object Convert(object value, Type type, object parameter, string language)
    {
        // Unboxing throws on a null or a non-bool value.
        var isVisible = (bool)value;

        if (isVisible)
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
