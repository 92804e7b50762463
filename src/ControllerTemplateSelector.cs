/*
 * Chooses the XAML template for each item in a controller list from the item's runtime type.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

internal class ControllerTemplateSelector : DataTemplateSelector
{
    #region Properties
    public DataTemplate DualSense
    {
        get;
        set;
    }

    public DataTemplate DualSenseEdge
    {
        get;
        set;
    }

    public DataTemplate AddController
    {
        get;
        set;
    }

    public DataTemplate Placeholder
    {
        get;
        set;
    }
    #endregion

    protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
    {
        // The tests run in order and the first match wins; any other type, and null, falls through
        // to Placeholder.
        return item is DualSenseItem
             ? DualSense
             : item is DualSenseEdgeItem
             ? DualSenseEdge
             : item is HowToConnectPanel
             ? AddController
             : Placeholder;
    }
}
