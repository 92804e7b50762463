/*
 * Code-behind for the how-to-connect dialog, which loads its XAML and fills two labels with
 * localized strings.
 */
using Microsoft.UI.Xaml.Controls;
using NorraLix.View.EdgeCustomProfiles.Dialog;
using System.CodeDom.Compiler;
using Windows.ApplicationModel;
using Windows.Foundation;
using Windows.Graphics;
using Windows.UI.ViewManagement;
using WinRT;

namespace NorraLix.View.Accessories;

public sealed partial class HowToConnectDialog : ContentDialog
{
    public HowToConnectDialog()
    {
        InitializeComponent();
        // The labels are set after InitializeComponent, because the named controls exist only once
        // the XAML is loaded.
        LbHowToConnectTitle.Text = LocalizedStrings.GetString("HowToUseThis");
        LbSpecialThanks.Text = LocalizedStrings.GetString("SpecialThanksTo");
    }
}
