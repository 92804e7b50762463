using System;

/// <summary>
/// Converts a profile name between the app's text and the fixed block of 0x28 UTF-16 code units
/// that ProfileData holds, NUL-padded.
/// </summary>
internal static class ProfileNameUtility
{
    /// <summary>
    /// A name longer than the block is cut to it, keeping a surrogate pair whole.
    /// </summary>
    public static ushort[] ToNameBlock(string name)
    {
        ushort[] block = new ushort[0x28];
        name = name.Length > block.Length ? name[..(char.IsHighSurrogate(name[block.Length - 1]) ? block.Length - 1 : block.Length)] : name;
        Array.ConvertAll(name.ToCharArray(), c => (ushort)c).CopyTo(block, 0);
        return block;
    }

    /// <summary>
    /// The text ends at the first NUL.
    /// </summary>
    public static string FromNameBlock(ushort[] block)
    {
        string name = new(Array.ConvertAll(block, c => (char)c));
        int end = name.IndexOf('\0');
        return end < 0 ? name : name[..end];
    }
}
