/*
 * User control that opens the address in its Url property with the system launcher when clicked.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using Windows.System;

namespace NorraLix.View.Custom;

public sealed partial class SupportButton : UserControl
{
    public string Url { get; set; }

    public SupportButton()
    {
        this.InitializeComponent();
    }

    private async void SupportButton_Click(object sender, RoutedEventArgs e)
    {
        // A click with no Url set does nothing. A non-null Url must be an absolute URI string, or
        // the Uri constructor rejects it.
        if (Url is not null)
        {
            await Launcher.LaunchUriAsync(new Uri(Url));
        }
    }
}
