/*
 * A content dialog with no code-behind logic; its content and buttons come from markup.
 */
using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles.Dialog
{
    /// <summary>
    /// DeleteDialog
    /// </summary>
    public sealed partial class DeleteDialog : ContentDialog
    {
        public DeleteDialog()
        {
            // Loads the paired XAML into this dialog.
            this.InitializeComponent();
        }
    }
}
