/*
 * Chooses each section's top page by looking up the bound model's runtime type. It then creates a
 * new instance of that page and gives it the model as its DataContext.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections.Generic;

internal class TopPageConverter : IValueConverter
{
    /// <summary>
    /// Each page type must be a Page with a public parameterless constructor for
    /// Activator.CreateInstance. A model type not listed here yields no page type.
    /// </summary>
    private static readonly Dictionary<Type, Type> _dictionary = new Dictionary<Type, Type>()
    {
        { typeof(WelcomeFlowViewModel), typeof(NorraLix.View.EdgeWelcomeFlow.Top) },
        { typeof(AccessoriesViewModel), typeof(NorraLix.View.Accessories.Top) },
        { typeof(ProfileSlotEditor), typeof(NorraLix.View.EdgeCustomProfiles.Top) },
        { typeof(EdgeResetViewModel), typeof(NorraLix.View.ControllerSettings.Top) },
        { typeof(DataCollection), typeof(NorraLix.View.DataYouProvide.Top) },
    };

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        _dictionary.TryGetValue(value.GetType(), out var type);
        var page = (Page)Activator.CreateInstance(type);
        page.DataContext = value;
        return page;
    }

    /// <summary>
    /// Pages are only produced from models, and the reverse direction is unsupported.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, string language) { throw new NotSupportedException(); }
}
