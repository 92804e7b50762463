using System.Collections.Generic;
using NorraLix.DualSenseEdgeProfile;
using NorraLix.Model;
using Xunit;

namespace NorraLix.Tests;

public class ErrorTests
{
    [Fact]
    public void EachErrorCodeGivesItsOwnMessageAndAnUnknownCodeNone()
    {
        // One entry per line of the table: a code that shared another's value would drop a message.
        Assert.Equal(56, Error.ErrorDictionary.Count);
        Assert.Equal(StringResources.LookupString(16970), Error.ErrorDictionary[ErrorCodes.ErrorCode02]);
        Assert.Equal(StringResources.LookupString(9940), Error.ErrorDictionary[LibFWupdater.HEADER_CMAC_CHECK_ERROR]);
        Assert.Equal(StringResources.LookupString(16191), Error.ErrorDictionary[LibFWupdater.VERIFY_REPORT_ERROR]);
        Assert.Equal(StringResources.LookupString(15369), Error.ErrorDictionary[LibDualSenseEdgeProfile.GET_EDGE_PROFILE_EMPTY_SLOT_ERROR]);

        // 0 is success, which has no message.
        Assert.Throws<KeyNotFoundException>(() => Error.ErrorDictionary[0]);
    }
}
