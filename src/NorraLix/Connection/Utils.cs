namespace NorraLix.Connection
{
    internal static class Utils
    {
        public static string GetResourceText(string key) => LocalizedStrings.GetString(key);

        public static string GetModeName(ControllerProfile profile) => profile.ProfileName;
    }
}
