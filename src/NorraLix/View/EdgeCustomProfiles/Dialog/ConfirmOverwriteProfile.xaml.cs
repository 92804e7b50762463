/*
 * A content dialog whose code-behind only loads its markup; callers show it and read the result.
 */
using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles.Dialog
{
    /// <summary>
    /// 是否覆寫檔案的對話框
    /// </summary>
    public sealed partial class ConfirmOverwriteProfile : ContentDialog
    {
        public ConfirmOverwriteProfile()
        {
            // Builds the dialog's content from the paired XAML.
            this.InitializeComponent();
        }
    }
}
