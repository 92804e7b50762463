// Stand-in for the CommunityToolkit.WinUI package, which the package registry here does not serve:
// only the members the app calls (string.GetLocalized, DependencyObject.FindDescendants).
using System.Collections.Generic;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Microsoft.Windows.ApplicationModel.Resources;

namespace CommunityToolkit.WinUI;

public static class StringExtensions
{
    /// <summary>Reads the resource of that key from the app's resources (Strings/*/Resources.resw).</summary>
    public static string GetLocalized(this string resourceKey) => new ResourceLoader().GetString(resourceKey);
}

public static class DependencyObjectExtensions
{
    /// <summary>Every element below this one in the visual tree, depth first.</summary>
    public static IEnumerable<DependencyObject> FindDescendants(this DependencyObject element)
    {
        int count = VisualTreeHelper.GetChildrenCount(element);
        for (int i = 0; i < count; i++)
        {
            var child = VisualTreeHelper.GetChild(element, i);
            yield return child;
            foreach (var descendant in child.FindDescendants())
                yield return descendant;
        }
    }
}
