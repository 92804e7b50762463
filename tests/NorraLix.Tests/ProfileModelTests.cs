using System;
using Xunit;

namespace NorraLix.Tests;

public class ProfileModelTests
{
    [Fact]
    public void ProfileNamesFillTheControllerBlockAndReadBackWhole()
    {
        var block = ProfileNameUtility.GetNameFromReservedOne("Race \u00e9");
        var full = new string('x', 0x28);

        Assert.Equal(0x28, block.Length);
        Assert.Equal("Race \u00e9", ProfileNameUtility.GetReservedOneFromName(block));
        Assert.Equal(full, ProfileNameUtility.GetReservedOneFromName(ProfileNameUtility.GetNameFromReservedOne(full)));
        Assert.Throws<ArgumentException>(() => ProfileNameUtility.GetNameFromReservedOne(full + "x"));
    }
}
