using System;
using System.IO;

/// <summary>
/// Static fields initialize in textual order, so every path below that uses AppFolderName,
/// ProfilesFileName, InstallerFileName or the other names must stay after those fields; moving a path
/// above them would combine a null name.
/// </summary>
internal static class AppPaths
{
    /// <summary>
    /// MarkerByte and LimitCount read the same ArrayStore entry, so they always hold the same
    /// number; changing one entry changes both.
    /// </summary>
    public static readonly byte MarkerByte = (byte)ArrayStore.GetInt(4);
    public static readonly byte SmallByteOne = (byte)ArrayStore.GetInt(47);
    public static readonly byte SmallByteTwo = (byte)ArrayStore.GetInt(100);
    public static readonly string InstallerUrlPath = StringResources.LookupString(57385);
    public static readonly string ProfilesFirmwareUrlPath = StringResources.LookupString(57567);
    public static readonly string SettingsFirmwareUrlPath = StringResources.LookupString(15475);
    public static readonly string DefaultsFirmwareUrlPath = StringResources.LookupString(15413);
    public static readonly string LedFirmwareUrlPath = StringResources.LookupString(11150);
    public static readonly string VersionsInfoUrlPath = StringResources.LookupString(11169);
    public static readonly string AppFolderName = StringResources.LookupString(865);
    public static readonly string ProfilesFileName = StringResources.LookupString(786);
    public static readonly string SettingsFileName = StringResources.LookupString(58134);
    public static readonly string DefaultsFileName = StringResources.LookupString(58149);
    public static readonly string LedFileName = StringResources.LookupString(20709);
    public static readonly string InstallerFileName = StringResources.LookupString(20979);
    public static readonly string AppSettingsFileName = StringResources.LookupString(8902);
    /// <summary>
    /// MinimumBtUpdateFwVersion and MinimumCount come from neighbouring ArrayStore entries but are separate
    /// values.
    /// </summary>
    public static readonly int MinimumBtUpdateFwVersion = ArrayStore.GetInt(244);
    public static readonly string UpdateServerUrl = StringResources.LookupString(15782);
    public static readonly string UserAgreementUrl = StringResources.LookupString(706);
    public static readonly string LearnMoreUrl = StringResources.LookupString(157);
    public static readonly string PairMultipleDevicesUrl = StringResources.LookupString(373);
    public static readonly string WebsiteUrl = StringResources.LookupString(15559);
    public static readonly string SupportPageUrl = StringResources.LookupString(15494);
    public static readonly string ProfileMenuSupportUrl = StringResources.LookupString(58037);
    public static readonly string ProfileEditorSupportUrl = StringResources.LookupString(58212);
    public static readonly string LabelKeyOne = StringResources.LookupString(32);
    public static readonly string LabelKeyTwo = StringResources.LookupString(230);
    public static readonly string TriggerDeadzoneSupportUrl = StringResources.LookupString(15547);
    public static readonly string VibrationTriggerIntensitySupportUrl = StringResources.LookupString(15835);
    public static readonly string ControllerSettingsSupportUrl = StringResources.LookupString(11191);

    /// <summary>
    /// InstallerPath uses its own special folder and folder name, unlike the paths below, which share
    /// one special folder and AppFolderName.
    /// </summary>
    public static readonly string InstallerPath = Path.Combine(
        Environment.GetFolderPath((Environment.SpecialFolder)ArrayStore.GetInt(41)),
        StringResources.LookupString(15471),
        InstallerFileName);

    /// <summary>
    /// The five paths below differ only in file name; a new file under the app folder should follow
    /// the same pattern.
    /// </summary>
    public static readonly string ProfilesPath = Path.Combine(
        Environment.GetFolderPath((Environment.SpecialFolder)ArrayStore.GetInt(63)), AppFolderName, ProfilesFileName);

    public static readonly string SettingsPath = Path.Combine(
        Environment.GetFolderPath((Environment.SpecialFolder)ArrayStore.GetInt(63)), AppFolderName, SettingsFileName);

    public static readonly string DefaultsPath = Path.Combine(
        Environment.GetFolderPath((Environment.SpecialFolder)ArrayStore.GetInt(63)), AppFolderName, DefaultsFileName);

    public static readonly string LedPath = Path.Combine(
        Environment.GetFolderPath((Environment.SpecialFolder)ArrayStore.GetInt(63)), AppFolderName, LedFileName);

    public static readonly string AppSettingsPath = Path.Combine(
        Environment.GetFolderPath((Environment.SpecialFolder)ArrayStore.GetInt(63)), AppFolderName, AppSettingsFileName);

    public static readonly int LimitCount = ArrayStore.GetInt(4);
    public static readonly int MinimumCount = ArrayStore.GetInt(245);
    public static readonly int MaximumCount = ArrayStore.GetInt(30);
    public static readonly int LowBatteryLevel = ArrayStore.GetInt(29);
    /// <summary>
    /// The profile format version that new profiles get and the highest one the app reads. It reads
    /// entry 1 cast to uint; a negative stored value would wrap to a large unsigned number.
    /// </summary>
    public static readonly uint DEFAULT_PROFILE_VERSION = (uint)ArrayStore.GetInt(1);
}
