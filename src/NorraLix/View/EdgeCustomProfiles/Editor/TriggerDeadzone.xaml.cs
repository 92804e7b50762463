/*
 * Sets the trigger deadzone page's six labels from localized resource strings and keeps its number
 * boxes at whole numbers, putting back the previous value when a box is left empty.
 */
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles.Editor
{
    public sealed partial class TriggerDeadzone : Page
    {
        public TriggerDeadzone()
        {
            // The named text blocks exist only after this call, so the labels are set afterwards.
            this.InitializeComponent();

            DZL_IN_TextBlock.Text = StringResources.LookupString(25685).GetLocalized();
            DZR_IN_TextBlock.Text = StringResources.LookupString(25876).GetLocalized();
            LINMT_IN_TextBlock.Text = StringResources.LookupString(26548).GetLocalized();
            RINMT_IN_TextBlock.Text = StringResources.LookupString(26012).GetLocalized();
            DZL_OUT_TextBlock.Text = StringResources.LookupString(27206).GetLocalized();
            DZR_OUT_TextBlock.Text = StringResources.LookupString(25725).GetLocalized();
        }

        private void NumberBox_ValueChanged(NumberBox sender, NumberBoxValueChangedEventArgs args)
        {
            if (sender != null)
            {
                // A cleared NumberBox reports NaN, so the old value is restored.
                if (double.IsNaN(sender.Value))
                {
                    sender.Value = args.OldValue;
                    return;
                }
                else
                {
                    // The cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
                    sender.Value = (int)(args.NewValue);
                }
            }
        }
    }
}
