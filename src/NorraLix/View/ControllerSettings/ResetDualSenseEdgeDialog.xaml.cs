/*
 * Code-behind for a reset confirmation dialog that fills its two text blocks with localized
 * wording as soon as it is built.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.ControllerSettings;

public sealed partial class ResetDualSenseEdgeDialog : ContentDialog
{
    public ResetDualSenseEdgeDialog()
    {
        // InitializeComponent must run first, because ResetNote and ResetDescription only exist
        // after it.
        this.InitializeComponent();
        ResetNote.Text = LocalizedStrings.GetString("ResetDualSenseEdgeDialogDirectlySettingsInControllerProfileDescription");
        ResetDescription.Text = LocalizedStrings.GetString("ResetDualSenseEdgeDialogAndRemoveAllProfilesDescription");
    }
}
