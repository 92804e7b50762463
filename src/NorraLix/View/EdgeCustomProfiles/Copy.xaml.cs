using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles
{
    /// <summary>
    /// Saves a copy of the profile under a new name into another slot.
    /// </summary>
    public sealed partial class Copy : Page
    {
        public Copy()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The view model announces the save button's state under the name of its command, so the
        /// button reads it again on every change.
        /// </summary>
        private void OnDataContextChanged(FrameworkElement sender, DataContextChangedEventArgs args)
        {
            if (args.NewValue is ProfileDialogViewModel viewModel)
            {
                viewModel.PropertyChanged += (s, e) => SaveButton.IsEnabled = viewModel.IsOKButtonEnabled;
            }
        }

        private void OnProfileNameChanged(object sender, TextChangedEventArgs e)
        {
            ((ProfileDialogViewModel)DataContext).IsSupportedProfileName = REIPROFILE.IsNameValid(((TextBox)sender).Text);
        }
    }
}
