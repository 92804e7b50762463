/*
 * Code-behind for a page that sets its header and description text from localized strings when it
 * is constructed.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.ControllerSettings;

public sealed partial class Top : Page
{
    public Top()
    {
        this.InitializeComponent();
        DescriptionText.Text = LocalizedStrings.GetString("ControllerSettingsTopDescription");
        HeaderText.Text = LocalizedStrings.GetString("ControllerSettingsTopHeader");
    }
}
