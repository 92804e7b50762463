using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeWelcomeFlow;

/// <summary>
/// Hosts the welcome guide's pages in a Frame. The Frame takes this page's data context, the
/// WelcomeFlowViewModel, which the pages read through Frame.DataContext.
/// </summary>
public sealed partial class Top : Page
{
    public Top()
    {
        this.InitializeComponent();
        WelcomeFrame.Navigate(typeof(Page1));
    }
}
