namespace NorraLix.Resource.Internationalization.EdgeCustomProfiles.Editor.Component.VibrationTriggerIntensity
{
    /// <summary>
    /// Text of the vibration and trigger-effect intensity editor page.
    /// </summary>
    internal static class VibrationTriggerIntensity1
    {
        public static string Description => LocalizedStrings.GetString("VibrationTriggerIntensity_Description");
    }
}
