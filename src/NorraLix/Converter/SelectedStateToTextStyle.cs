/*
 * Picks the emphasised text style for a selected item and the plain padded style otherwise.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace NorraLix.Converter
{
    public class SelectedStateToTextStyle : IValueConverter
    {
        public object Convert(object value, Type type, object parameter, string language)
        {
            // Both styles are read from application resources on each conversion, so they must be
            // defined there under these keys.
            if ((bool)value)
                return (Style)Application.Current.Resources["TextBlockEmphasisPaddingTextBlockStyle"];
            else
                return (Style)Application.Current.Resources["TextBlockPaddingTextBlockStyle"];
        }

        public object ConvertBack(object value, Type type, object parameter, string language)
        {
            return null;
        }
    }
}
