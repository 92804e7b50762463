/*
 * Holds three shared brightness choices, each with a localized label, built once in the static
 * constructor, and maps a brightness value back to its choice.
 */
using System.Collections.Generic;

internal static class BrightnessOptions
{
    public static BrightnessOption PrimaryOption;
    public static BrightnessOption SecondaryOption;
    public static BrightnessOption TertiaryOption;
    public static List<BrightnessOption> AllOptions;

    /// <summary>
    /// Compares against the same ArrayStore entries the constructor used, so each option's own
    /// brightness maps back to it; any unmatched value yields TertiaryOption.
    /// </summary>
    public static BrightnessOption GetOption(LedBrightness brightness)
    {
        if ((int)brightness == ArrayStore.GetInt(2))
        {
            return PrimaryOption;
        }
        if ((int)brightness == ArrayStore.GetInt(1))
        {
            return SecondaryOption;
        }
        return TertiaryOption;
    }

    /// <summary>
    /// Runs before any member is first used, so GetOption and AllOptions see the fields filled.
    /// </summary>
    static BrightnessOptions()
    {
        PrimaryOption = new BrightnessOption((LedBrightness)ArrayStore.GetInt(2), LocalizedStrings.GetString(StringResources.LookupString(23142)));
        SecondaryOption = new BrightnessOption((LedBrightness)ArrayStore.GetInt(1), LocalizedStrings.GetString(StringResources.LookupString(23255)));
        TertiaryOption = new BrightnessOption((LedBrightness)ArrayStore.GetInt(0), LocalizedStrings.GetString(StringResources.LookupString(23095)));
        AllOptions = new List<BrightnessOption> { PrimaryOption, SecondaryOption, TertiaryOption };
    }
}
