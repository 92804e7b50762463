using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

/// <summary>
/// Shows the element only in the app-update state named by the converter parameter; every other
/// state collapses it.
/// </summary>
internal class UpdateStatusToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if ((UpdateStatus)value == Enum.Parse<UpdateStatus>((string)parameter))
        {
            return Visibility.Visible;
        }
        else
        {
            return Visibility.Collapsed;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotSupportedException();
    }
}
