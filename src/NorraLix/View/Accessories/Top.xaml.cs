using Microsoft.UI.Xaml.Controls;
using NorraLix.View.EdgeCustomProfiles.Dialog;
using System.CodeDom.Compiler;

namespace NorraLix.View.Accessories;

public sealed partial class Top : Page
{
    public Top()
    {
        // Builds the page's controls from Top.xaml; the start page has no code-behind logic of its
        // own.
        InitializeComponent();
    }
}
