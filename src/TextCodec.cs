using System;
using System.Collections.Generic;
using System.Text;

internal class TextCodec
{
    /// <summary>
    /// Ushort Array To String
    /// </summary>
    /// <param name="ID">Values to convert</param>
    /// <returns>Text for DualSense Controller</returns>
    public static string EncodeToText(ushort[] ID)
    {
        if (ID is null)
        {
            return null;
        }

        List<byte> bytes = [];
        foreach (var item in ID)
        {
            // Each value is one UTF-16 code unit, as DecodeFromText makes it, so it adds two bytes.
            bytes.AddRange(BitConverter.GetBytes(item));
        }
        // Each ushort becomes one UTF-16 code unit; trailing NUL characters are trimmed.
        return Encoding.Unicode.GetString(bytes.ToArray()).TrimEnd('\0');
    }


    /// <summary>
    /// String To Ushort Array
    /// </summary>

    public static ushort[] DecodeFromText(string text)
    {
        var bytes = Encoding.Unicode.GetBytes(text);

        // The result always holds 12 values; unused slots stay zero.
        ushort[] ID = new ushort[12];
        // One value per UTF-16 code unit; text longer than 12 code units overflows the array and
        // throws IndexOutOfRangeException.
        for (var i = 0; i < bytes.Length / 2; i++)
        {
            ID[i] = BitConverter.ToUInt16(bytes, i * 2);
        }

        return ID;
    }

    /// <summary>
    /// Generating UUID as Bytes
    /// </summary>
    /// <returns>UUID as Bytes</returns>
    public static byte[] NewGuidBytes()
    {
        return Guid.NewGuid().ToByteArray();
    }

    /// <summary>
    /// Generating Hex UUID as String
    /// </summary>
    /// <returns>UUID as String</returns>
    public static string FormatGuid(byte[] bytes)
    {
        return new Guid(bytes).ToString();
    }

    /// <summary>
    /// Generating UUID from Bytes
    /// </summary>
    /// <returns>UUID</returns>
    public static Guid ParseGuid(byte[] bytes)
    {
        return new Guid(bytes);
    }


    /// <summary>
    /// Milliseconds since the Unix epoch in UTC, with the fractional part truncated.
    /// </summary>
    public static ulong CurrentUnixTime()
    {
        TimeSpan timeSpan = DateTime.UtcNow - DateTime.UnixEpoch;
        return (ulong)timeSpan.TotalMilliseconds;
    }

    public static int ScaleToIndex(byte item)
    {
        // Inverse of ScaleFromIndex; both use the same ArrayStore divisor so a value round-trips
        // to the nearest step.
        return (int)Math.Round(item / ArrayStore.GetDouble(26), MidpointRounding.AwayFromZero);
    }

    public static byte ScaleFromIndex(int percent)
    {
        return (byte)Math.Round(percent * ArrayStore.GetDouble(26), MidpointRounding.AwayFromZero);
    }


}
