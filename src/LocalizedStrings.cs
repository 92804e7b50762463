using Microsoft.Windows.ApplicationModel.Resources;

/// <summary>
/// The app's text by resource key, read from Strings/&lt;language&gt;/Resources.resw through the
/// Windows resource loader.
/// </summary>
internal static class LocalizedStrings
{
    private static readonly ResourceLoader resourceLoader = new ResourceLoader();

    public static string GetString(string key) => resourceLoader.GetString(key);
}
