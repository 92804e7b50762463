/*
 * Validates the profile name typed into a text box. Empty or whitespace-only text disables the
 * view model's next button, and whitespace-only text also opens an info bar. Non-empty text is
 * passed with a byte limit from ArrayStore to ProfileNameBuilder.Truncate, then stored in the view
 * model and written back into the box. Focusing the box reloads the stored name and selects all of
 * it.
 */
using System.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles
{
    public sealed partial class Create : Page
    {
        public Create()
        {
            this.InitializeComponent();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            string text = textBox.Text;
            if (string.IsNullOrEmpty(text))
            {
                // Empty text closes the info bar and returns here, so no truncation or caret
                // handling runs.
                _currentProfileInfoBar.IsOpen = false;
                (this.DataContext as CreateProfileViewModel).IsNextButtonEnabled = false;
                return;
            }

            if (string.IsNullOrWhiteSpace(text))
            {
                _currentProfileInfoBar.IsOpen = true;
                (this.DataContext as CreateProfileViewModel).IsNextButtonEnabled = false;
            }
            else
            {
                _currentProfileInfoBar.IsOpen = false;
                (this.DataContext as CreateProfileViewModel).IsNextButtonEnabled = true;
            }

            int byteCount = Encoding.UTF8.GetByteCount(text);
            int maxBytes = ArrayStore.GetInt(112);

            // The caret position is saved before Text is reassigned so that it can be restored
            // afterwards.
            int selectionStart = textBox.SelectionStart;
            (this.DataContext as CreateProfileViewModel).ProfileName = ProfileNameBuilder.Truncate(text, maxBytes);
            textBox.Text = (this.DataContext as CreateProfileViewModel).ProfileName;

            if (maxBytes >= byteCount)
            {
                return;
            }

            // At or past this threshold from ArrayStore the caret moves to the end of the
            // shortened text; otherwise it returns to where it was.
            if (selectionStart >= ArrayStore.GetInt(41))
            {
                textBox.SelectionStart = textBox.Text.Length;
                return;
            }

            textBox.SelectionStart = selectionStart;
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            textBox.Text = (this.DataContext as CreateProfileViewModel).ProfileName;
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }
    }
}
