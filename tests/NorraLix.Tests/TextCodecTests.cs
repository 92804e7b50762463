using System;
using Xunit;

namespace NorraLix.Tests;

public class TextCodecTests
{
    [Fact]
    public void TextDecodesToTwelveCodeUnitsAndDeviceBytesEncodeToText()
    {
        var id = TextCodec.DecodeFromText("Edge");

        Assert.Equal(new ushort[] { 'E', 'd', 'g', 'e', 0, 0, 0, 0, 0, 0, 0, 0 }, id);
        // The device holds one byte per entry, two entries to a character, NUL-padded.
        Assert.Equal("Ed", TextCodec.EncodeToText(new ushort[] { 'E', 0, 'd', 0, 0, 0 }));
        Assert.Null(TextCodec.EncodeToText(null));
    }

    [Fact]
    public void ValuesOutsideTheDeviceFormatThrow()
    {
        Assert.Throws<IndexOutOfRangeException>(() => TextCodec.DecodeFromText("Thirteen char"));
        Assert.Throws<OverflowException>(() => TextCodec.EncodeToText(new ushort[] { 256 }));
    }

    [Fact]
    public void GuidBytesFormatAndParseBack()
    {
        var bytes = TextCodec.NewGuidBytes();

        Assert.Equal(TextCodec.ParseGuid(bytes).ToString(), TextCodec.FormatGuid(bytes));
    }
}
