/*
 * Lets the user rename a profile: ProfileName starts as the given name, is shown fully selected
 * when the text box loads, and is refreshed on each edit. Each edit enables the primary button
 * only for non-blank text that ProfileNameValidator accepts, opening the teaching tip otherwise,
 * and caps the stored name at 48 characters.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles.Dialog;

public sealed partial class RenameDialog : ContentDialog
{
    public string ProfileName;

    public RenameDialog(string originalName)
    {
        ProfileName = originalName;

        // ProfileName is set first, so the Loaded handler has a value to copy into the text box.
        InitializeComponent();
    }

    private void OnProfileNameLoaded(object sender, RoutedEventArgs e)
    {
        if (sender is not TextBox t)
            return;

        t.Text = ProfileName;
        t.SelectionStart = 0;
        t.SelectionLength = t.Text.Length;
    }

    private void OnProfileNameInput(object sender, TextChangedEventArgs e)
    {
        if (sender is not TextBox t)
            return;

        var text = t.Text;

        if (string.IsNullOrWhiteSpace(text))
        {
            IsPrimaryButtonEnabled = false;
            return;
        }

        //! Detects whether the text entered is invalid (existing profile and invalid characters)
        if (!ProfileNameValidator.IsNameValid(text))
        {
            TeachingTip.IsOpen = true;
            IsPrimaryButtonEnabled = false;
        }
        else
        {
            TeachingTip.IsOpen = false;
            IsPrimaryButtonEnabled = true;
        }

        //! Prevent user from putting in as many characters as they'd like. Currently set to 48 characters long
        ProfileName = text.Length > 48 ? text[..48] : text;

        if (text.Length <= 48)
            return;

        // Rewriting Text moves the caret, so it is restored: a caret at 30 stays at 30, one at 50
        // goes to the end, 48.
        var caret = t.SelectionStart;
        t.Text = ProfileName;

        if (caret >= 48)
        {
            t.SelectionStart = t.Text.Length;
            return;
        }

        t.SelectionStart = caret;
    }
}
