// Cuts a profile name that the user types to the byte length its page allows.
using System.Text;

internal static class ProfileNameBuilder
{
    /// <summary>
    /// Cuts characters from the end until the text fits in maxBytes, keeping surrogate pairs whole.
    /// </summary>
    public static string Truncate(string text, int maxBytes)
    {
        while (Encoding.UTF8.GetByteCount(text) > maxBytes)
        {
            text = text[..^(char.IsLowSurrogate(text[^1]) ? 2 : 1)];
        }
        return text;
    }
}
