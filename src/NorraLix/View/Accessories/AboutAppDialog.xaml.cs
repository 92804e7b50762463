/*
 * Code-behind for the About dialog, a ContentDialog whose constructor only loads its XAML-defined
 * content.
 */
using Microsoft.UI.Xaml.Controls;
using NorraLix.View.EdgeCustomProfiles.Dialog;
using System.CodeDom.Compiler;
using Windows.ApplicationModel;
using Windows.Graphics;
using Windows.UI.ViewManagement;
using WinRT;

namespace NorraLix.View.Accessories;

public sealed partial class AboutAppDialog : ContentDialog
{
    public AboutAppDialog()
    {
        InitializeComponent();
    }
}
