/*
 * Backs the profile-creation page: it holds the typed name, a Next-button flag and two commands.
 * Next passes ProfileName to the editor's ShowSlotAssignment, and Back runs an exit dialog. Two
 * static predicates test names against regex patterns built from localized resources.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.UI.Xaml;
using NorraLix;
using NorraLix.Common;
using NorraLix.View;
using Microsoft.UI.Xaml.Controls;

internal class CreateProfileViewModel : ProfileTopViewModelBase
{
    private string _profileName;
    public string ProfileName { get => _profileName; set => _profileName = value; }

    private bool isNextButtonEnabled;
    public bool IsNextButtonEnabled { get => isNextButtonEnabled; set => SetField(ref isNextButtonEnabled, value); }

    public CreateProfileViewModel(ProfileSlotEditor editor)
        : base(editor)
    {
        // Leaving asks first, as the exit dialog below does; going on takes the name to the slot
        // page.
        _back = new RelayCommand(ConfirmExitAction);
        // ProfileName is read when the command runs, so the latest name is passed.
        _next = new RelayCommand(() => editor.ShowSlotAssignment(ProfileName));
    }

    /// <summary>
    /// The pattern is rebuilt on every call by formatting a localized template with two looked-up
    /// values.
    /// </summary>
    internal static readonly Func<string, bool> IsValidProfileName = name =>
        Regex.IsMatch(name, string.Format(LocalizedStrings.GetString(StringResources.LookupString(28438)), StringResources.LookupString(28464), StringResources.LookupString(28474)));

    internal static readonly Func<string, bool> IsReservedProfileName = name =>
        Regex.IsMatch(name, string.Format(LocalizedStrings.GetString(StringResources.LookupString(28643)), StringResources.LookupString(29378), StringResources.LookupString(16811)));

    /// <summary>
    /// A field initializer runs before the constructor body, so the constructor can already wrap
    /// this in Back.
    /// </summary>
    private readonly Action ConfirmExitAction = async () =>
    {
        ContentDialog welcomePageExitDialog = new ContentDialog();
        welcomePageExitDialog.Content = LocalizedStrings.GetString(Context.Localization_WelcomeFlow_Dialog_ExitWelcomeDialog_Info);
        welcomePageExitDialog.PrimaryButtonText = LocalizedStrings.GetString(Context.Localization_WelcomeFlow_Dialog_ExitWelcomeDialog_PrimaryButtonText);
        welcomePageExitDialog.SecondaryButtonText = LocalizedStrings.GetString(Context.Localization_WelcomeFlow_Dialog_ExitWelcomeDialog_SecondaryButtonText);
        welcomePageExitDialog.Title = LocalizedStrings.GetString(StringResources.LookupString(28597));
        // WinUI 3 needs XamlRoot set before ShowAsync.
        welcomePageExitDialog.XamlRoot = App.MainWindow.Content.XamlRoot;
        welcomePageExitDialog.PrimaryButtonStyle = (Style)Application.Current.Resources[ResourceKey.Name_Style_ExitWelcomeDialog];

        // Any result but Secondary, including None when dismissed without a button, switches the
        // main view model to its post-answer view.
        if (await welcomePageExitDialog.ShowAsync() != ContentDialogResult.Secondary)
        {
            (Application.Current.Resources[StringResources.LookupString(27737)] as MainViewModel).ShowPostAnswer();
        }
    };

    private readonly RelayCommand _back;
    public RelayCommand Back { get => _back; }

    private readonly RelayCommand _next;
    public RelayCommand Next { get => _next; }
}
