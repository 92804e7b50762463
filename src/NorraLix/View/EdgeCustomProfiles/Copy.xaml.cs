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
        /// The button reads the view model's save state again on every change it announces, which
        /// also covers a slot that the controller locks while the page is open.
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
            ((ProfileDialogViewModel)DataContext).IsSupportedProfileName = ProfileNameValidator.IsNameValid(((TextBox)sender).Text);
        }
    }
}
