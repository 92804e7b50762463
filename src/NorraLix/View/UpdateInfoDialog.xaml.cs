/*
 * A content dialog whose XAML layout is loaded when it is constructed.
 */
using Microsoft.UI.Xaml.Controls;
namespace NorraLix.View;

public sealed partial class UpdateInfoDialog : ContentDialog
{
    public UpdateInfoDialog()
    {
        this.InitializeComponent();
    }
}
