/*
 * Checks that FirmwareLoader.LoadImage decrypts a stored image into its slot and reads its version
 * from it, and that a missing, short or truncated file puts the slot's version back to zero. Each
 * test writes the file with WriteEncrypted, loads it and reads FirmwareLoader.Slots.
 */
using System.IO;
using System.Security.Cryptography;
using Xunit;

namespace NorraLix.Tests;

public class FirmwareImageTests
{
    /// <summary>
    /// An image with its version bytes at the offsets FirmwareLoader reads (from the table), and
    /// the version they give.
    /// </summary>
    private static byte[] ImageWithVersion(out ushort version)
    {
        var image = new byte[ArrayStore.GetInt(152) + 8];
        image[ArrayStore.GetInt(152)] = 1;
        image[ArrayStore.GetInt(151)] = 2;
        // The byte set to 1 is shifted by the table's shift count and the byte set to 2 is added
        // as is, so the expected version is those two bytes put together.
        version = (ushort)((1 << ArrayStore.GetInt(44)) + 2);
        return image;
    }

    /// <summary>Writes an image in the format Decrypt reads: key, IV, then AES-CBC.</summary>
    private static void WriteEncrypted(string path, byte[] image)
    {
        using var aes = Aes.Create();
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using var file = File.Create(path);
        file.Write(aes.Key);
        file.Write(aes.IV);
        file.Write(aes.EncryptCbc(image, aes.IV));
    }

    [Fact]
    public void DownloadedImageLoadsDecryptedWithItsVersion()
    {
        var image = ImageWithVersion(out var version);
        WriteEncrypted(AppPaths.ProfilesPath, image);

        FirmwareLoader.LoadImage(ControllerKind.Slot1);

        Assert.Equal(version, FirmwareLoader.Slots[0].Version);
        Assert.Equal(image, FirmwareLoader.Slots[0].Binary);
    }

    [Fact]
    public void MissingShortOrTruncatedImageResetsTheVersionToZero()
    {
        var image = ImageWithVersion(out var version);
        var path = AppPaths.SettingsPath;
        // The second breakage cuts the image just before the offset of its first version byte; the
        // third cuts the file to 20 bytes, inside the key written first.
        var breakages = new System.Action[]
        {
            () => File.Delete(path),
            () => WriteEncrypted(path, image[..ArrayStore.GetInt(152)]),
            () => File.WriteAllBytes(path, File.ReadAllBytes(path)[..20]),
        };

        foreach (var breakImage in breakages)
        {
            // A good image is loaded first, so the zero asserted below comes from the breakage and
            // not from an earlier state.
            WriteEncrypted(path, image);
            FirmwareLoader.LoadImage(ControllerKind.Slot2);
            Assert.Equal(version, FirmwareLoader.Slots[1].Version);

            breakImage();
            FirmwareLoader.LoadImage(ControllerKind.Slot2);

            Assert.Equal(0, FirmwareLoader.Slots[1].Version);
        }
    }
}
