/// <summary>
/// Text of the leave-with-unsaved-changes dialog of the profile editors; each key is its property name.
/// </summary>
internal static class ExplorerResources
{
    public static string SwitchingTabsCTitle => LocalizedStrings.GetString(nameof(SwitchingTabsCTitle));

    public static string SwitchingTabsCContent => LocalizedStrings.GetString(nameof(SwitchingTabsCContent));

    public static string CancelSwitchingTabsCPrimaryButtonText => LocalizedStrings.GetString(nameof(CancelSwitchingTabsCPrimaryButtonText));

    public static string CancelSwitchingTabsCSecondaryButtonText => LocalizedStrings.GetString(nameof(CancelSwitchingTabsCSecondaryButtonText));
}
