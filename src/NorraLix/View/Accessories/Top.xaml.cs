using Microsoft.UI.Xaml.Controls;
using NorraLix.View.EdgeCustomProfiles.Dialog;
using System.CodeDom.Compiler;
using System.Linq;

namespace NorraLix.View.Accessories;

public sealed partial class Top : Page
{
    public Top()
    {
        // Builds the page's controls from Top.xaml.
        InitializeComponent();
    }

    /// <summary>
    /// The Edge panel the user selects in the list is the one that tells of its profile switches.
    /// </summary>
    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        foreach (DualSenseEdgeItem item in e.RemovedItems.Concat(e.AddedItems).OfType<DualSenseEdgeItem>())
        {
            item.IsSelected = e.AddedItems.Contains(item);
        }
    }
}
