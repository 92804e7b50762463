/*
 * Text helpers: resource lookup with escapes expanded, a per-grapheme test for disallowed
 * characters, width-limited truncation by grapheme, and linear mapping of doubles between ranges.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Windows.ApplicationModel.Resources;

internal static class TextUtilities
{
    /// <summary>
    /// ArrayStore indexes whose values are compared with a character's UnicodeCategory.
    /// </summary>
    private static readonly int[] SpecialCategoryIndexes = { 50, 53, 52, 29, 30, 63, 48, 49, 64 };

    private static ResourceLoader resourceLoader = new ResourceLoader();

    public static string GetLocalizedString(string key)
    {
        // Regex.Unescape turns escape sequences stored in the resource text into real characters
        // and throws on a malformed escape.
        return Regex.Unescape(resourceLoader.GetString(key));
    }

    public static bool ContainsSpecialCharacters(string text)
    {
        // Empty text, or text that cannot be enumerated, returns this starting value unchanged.
        bool result = ArrayStore.GetInt(0) != 0;
        if (text.Length == 0)
        {
            return result;
        }

        TextElementEnumerator enumerator;
        try
        {
            enumerator = StringInfo.GetTextElementEnumerator(text);
            enumerator.Reset();
        }
        catch (Exception)
        {
            return result;
        }

        enumerator.Reset();
        while (enumerator.MoveNext())
        {
            string element = enumerator.GetTextElement();
            // A listed first code unit exempts the whole element; others are tested by category,
            // which char.GetUnicodeCategory reads across a surrogate pair.
            if (IsAllowedCharacter(element[0]))
            {
                continue;
            }

            UnicodeCategory category = char.GetUnicodeCategory(element, 0);
            if (IsSpecialCategory(category))
            {
                result = true;
            }
            else if (ArrayStore.GetInt(271) < element[0] && element[0] < ArrayStore.GetInt(272))
            {
                result = true;
            }
        }
        return result;
    }

    private static bool IsAllowedCharacter(char character)
    {
        // Allowed characters are ArrayStore entries 246 to 270 inclusive, scanned linearly.
        for (int index = 246; index <= 270; index++)
        {
            if (character == ArrayStore.GetInt(index))
            {
                return true;
            }
        }
        return false;
    }

    private static bool IsSpecialCategory(UnicodeCategory category)
    {
        foreach (int index in SpecialCategoryIndexes)
        {
            if ((int)category == ArrayStore.GetInt(index))
            {
                return true;
            }
        }
        return false;
    }

    public static string TruncateToWidth(string text, int maxWidth)
    {
        StringBuilder builder = new StringBuilder();
        if (text.Length != 0)
        {
            TextElementEnumerator enumerator;
            try
            {
                enumerator = StringInfo.GetTextElementEnumerator(text);
                enumerator.Reset();
            }
            catch (Exception)
            {
                return builder.ToString();
            }

            int width = ArrayStore.GetInt(0);
            while (enumerator.MoveNext())
            {
                string element = enumerator.GetTextElement();
                // Each element adds its UTF-16 length times entry 2, so a surrogate pair costs
                // twice a single character; elements that pass maxWidth are skipped, not appended.
                width += element.Length * ArrayStore.GetInt(2);
                if (width > maxWidth)
                {
                    continue;
                }
                builder.Append(element);
            }
        }
        return builder.ToString();
    }

    public static double InverseLerp(this double value, double min, double max)
    {
        // Not clamped: 5 in 0..10 gives 0.5, 15 gives 1.5, and equal bounds divide by zero, giving
        // infinity or NaN.
        return (value - min) / (max - min);
    }

    public static double Remap(this double value, double fromMin, double fromMax, double toMin, double toMax)
    {
        // Example: 5 from 0..10 to 100..200 gives t = 0.5, then 100 + 0.5 × 100 = 150.
        double t = value.InverseLerp(fromMin, fromMax);
        return toMin + t * (toMax - toMin);
    }
}
