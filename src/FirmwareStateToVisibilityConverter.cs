/*
 * Shows a bound element only while the firmware update state is ConnectionCompleted, and collapses
 * it for every other state.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using NorraLix;
using System;

internal class FirmwareStateToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // The value is unboxed as FwUpdateState, so the binding source must supply that enum.
        if ((FwUpdateState)value == FwUpdateState.ConnectionCompleted)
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
