/*
 * Shows a message picked by the Slot given to the constructor, loading one of three localized
 * strings; any other value leaves the text unchanged.
 */
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles.Dialog;

public sealed partial class SwitchingProfilesDialog : ContentDialog
{
    public SwitchingProfilesDialog(Slot slot)
    {
        // Must run first so textblockString exists before it is assigned.
        InitializeComponent();

        switch (slot)
        {
            case Slot.EDIT:
                this.textblockString.Text = "SwitchingProfilesDialog_SlotEdit".GetLocalized();
                break;
            case Slot.APPLY:
                this.textblockString.Text = "SwitchingProfilesDialog_SlotApply".GetLocalized();
                break;
            case Slot.SWITCH:
                this.textblockString.Text = "SwitchingProfilesDialog_SlotSwitch".GetLocalized();
                break;
        }
    }
}
