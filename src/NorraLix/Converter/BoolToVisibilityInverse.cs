/*
 * Maps a bool binding value the reverse way from BoolToVisibility: false gives Visible and true
 * gives Collapsed.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;


namespace NorraLix.Converter;

public class BoolToVisibilityInverse : IValueConverter
{
    public object Convert(object value, Type type, object parameter, string language)
    {
        // Negating first lets the same branch below treat false as visible.
        var isVisible = !(bool)value;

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
