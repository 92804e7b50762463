/*
 * Holds the resource keys of the welcome flow's texts as compile-time constants: the exit-welcome
 * dialog's message and its two button captions, and three info texts of the welcome page.
 */
namespace NorraLix.Common
{
    /// <summary>
    /// Resource keys of the welcome-flow texts, read through LocalizedStrings.
    /// </summary>
    internal static class Context
    {
        /// <summary>
        /// Each value is its constant's name without the Localization_ prefix.
        /// </summary>
        public const string Localization_WelcomeFlow_Dialog_ExitWelcomeDialog_Info = "WelcomeFlow_Dialog_ExitWelcomeDialog_Info";
        public const string Localization_WelcomeFlow_Dialog_ExitWelcomeDialog_PrimaryButtonText = "WelcomeFlow_Dialog_ExitWelcomeDialog_PrimaryButtonText";
        public const string Localization_WelcomeFlow_Dialog_ExitWelcomeDialog_SecondaryButtonText = "WelcomeFlow_Dialog_ExitWelcomeDialog_SecondaryButtonText";
        public const string Localization_EdgeCustomProfileWelcomePage_Info1 = "EdgeCustomProfileWelcomePage_Info1";
        public const string Localization_EdgeCustomProfileWelcomePage_Info2 = "EdgeCustomProfileWelcomePage_Info2";
        public const string Localization_EdgeCustomProfileWelcomePage_Info3 = "EdgeCustomProfileWelcomePage_Info3";
    }
}
