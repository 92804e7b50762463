using Microsoft.Windows.ApplicationModel.Resources;

/// <summary>
/// The app's text by resource key, read from Strings/&lt;language&gt;/Resources.resw through the
/// Windows resource loader. GetString does the work; the other names are the forms the callers use.
/// </summary>
internal static class LocalizedStrings
{
    private static readonly ResourceLoader resourceLoader = new ResourceLoader();

    public static string GetString(string key) => resourceLoader.GetString(key);

    public static string Get(string key) => GetString(key);

    public static string GetValue(string key) => GetString(key);

    public static string GetLocalized(string key) => GetString(key);

    public static string GetLocalizations(string key) => GetString(key);

    public static string Localize(string key) => GetString(key);

    public static string Loc(this string key) => GetString(key);

    public static string ResW(this string key) => GetString(key);
}
