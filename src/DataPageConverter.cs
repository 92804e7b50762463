/*
 * Turns a bound view-model into a new page chosen by the model's runtime type, and sets the model
 * as that page's data context. Conversion only goes one way.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections.Generic;

internal class DataPageConverter : IValueConverter
{
    private static readonly Dictionary<Type, Type> _pageTypes = new Dictionary<Type, Type>()
    {
        { typeof(AboutDeviceDataDisplayModel), typeof(NorraLix.View.DataYouProvide.DataYouProvide) },
        { typeof(AboutDeviceDataDisplayOKModel), typeof(NorraLix.View.DataYouProvide.AboutDeviceData) },
    };

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // The lookup uses the exact runtime type of value, so a derived type does not match a
        // registered base type.
        _pageTypes.TryGetValue(value.GetType(), out var type);
        // A new page is built on every conversion.
        var page = (Page)Activator.CreateInstance(type);
        page.DataContext = value;
        return page;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language) { throw new NotSupportedException(); }
}
