/*
 * Supplies a welcome page with three localized info strings and a command that opens
 * AppPaths.WebsiteUrl through the system launcher.
 */
using System;
using Windows.System;
using NorraLix.Common;

internal class WebsiteLinksViewModel
{
    public string Info1 { get => info1; }
    public string Info2 { get => info2; }
    public string Info3 { get => info3; }

    /// <summary>
    /// Looked up once, when the view model is created.
    /// </summary>
    private readonly string info1 = LocalizedStrings.GetString(Context.Localization_EdgeCustomProfileWelcomePage_Info1);
    private readonly string info2 = LocalizedStrings.GetString(Context.Localization_EdgeCustomProfileWelcomePage_Info2);
    private readonly string info3 = LocalizedStrings.GetString(Context.Localization_EdgeCustomProfileWelcomePage_Info3);

    /// <summary>
    /// Set by a field initializer, so it exists before the constructor wraps it in GoToWebsite.
    /// </summary>
    private readonly Action GoToWebsiteAction = async () =>
    {
        await Launcher.LaunchUriAsync(new Uri(AppPaths.WebsiteUrl));
    };

    private readonly RelayCommand _goToWebsite;
    public RelayCommand GoToWebsite { get => _goToWebsite; }

    public WebsiteLinksViewModel()
    {
        _goToWebsite = new RelayCommand(GoToWebsiteAction);
    }
}
