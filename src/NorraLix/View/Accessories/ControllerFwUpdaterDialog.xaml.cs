/*
 * Code-behind for the firmware-updater dialog. Its constructor loads the XAML layout, then picks
 * the power-supply message for the controller type.
 */
using Microsoft.UI.Xaml.Controls;
using NorraLix.View.EdgeCustomProfiles.Dialog;
using System.CodeDom.Compiler;
using Windows.UI;
using Windows.UI.ViewManagement;
using WinRT;

namespace NorraLix.View.Accessories;

public sealed partial class ControllerFwUpdaterDialog : ContentDialog
{
    public ControllerFwUpdaterDialog(bool isDualSenseEdge)
    {
        InitializeComponent();

        // An Edge controller gets its own localized power-supply message; every other controller
        // shows the general one.
        if (isDualSenseEdge)
        {
            LbRequiredPowerSupply.Text = LocalizedStrings.GetString("AcceptsPowerSupplyMsgWithDSE");
        }
        else
        {
            LbRequiredPowerSupply.Text = LocalizedStrings.GetString("AcceptsPowerSupplyMsg");
        }
    }
}
