/*
 * Shows a dialog whose two text elements display the error code and message given to the
 * constructor.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
namespace NorraLix.View;

public sealed partial class CommonErrorDialog : ContentDialog
{
    public CommonErrorDialog(string errorCode, string errorMessage)
    {
        this.InitializeComponent();
        errorCodeText.Text = errorCode;
        errormsgText.Text = errorMessage;
    }
}
