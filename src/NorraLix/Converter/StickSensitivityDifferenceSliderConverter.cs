/*
 * Maps a slider value to an offset centred on 20.
 */
using Microsoft.UI.Xaml.Data;
using System;

namespace NorraLix.Converter
{
    public class StickSensitivityDifferenceSliderConverter : IValueConverter
    {
        public object Convert(object value, Type type, object parameter, string language)
        {
            // For example, 20 gives 0, 40 gives 1 and 0 gives -1.
            return ((double)value - 20) / 20;
        }

        public object ConvertBack(object value, Type type, object parameter, string language)
        {
            return null;
        }
    }
}
