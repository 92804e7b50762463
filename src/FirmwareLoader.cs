/*
 * Decrypts four files into FirmwareImage slots when the class is first used and records a 16-bit
 * version for each. LoadImage maps a kind to a file path, decrypts the whole file into memory,
 * stores the bytes and builds the version from two bytes of the result. Any failure leaves that
 * slot's Version at 0.
 */
using NorraLix;
using System;
using System.IO;
using System.Linq;

internal static class FirmwareLoader
{
    /// <summary>
    /// Indexed by (int)kind, so each kind passed to LoadImage must cast to 0 through 3.
    /// </summary>
    public static FirmwareImage[] Slots;
    static FirmwareLoader()
    {
        Slots = new FirmwareImage[]
        {
            new FirmwareImage(),
            new FirmwareImage(),
            new FirmwareImage(),
            new FirmwareImage(),
        };

        // Each load stands alone, so a failed slot gets Version 0 and the next load still runs.
        LoadImage(ControllerKind.Slot1);
        LoadImage(ControllerKind.Slot2);
        LoadImage(ControllerKind.Slot3);
        LoadImage(ControllerKind.Slot4);
    }
    /// <summary>
    ///  ファイルを読み込み、バージョンを取得する
    /// </summary>
    public static void LoadImage(ControllerKind kind)
    {
        try
        {
            // A kind outside the switch keeps this empty path, FileStream then throws, and the
            // catch sets Version 0.
            string path = "";

            switch (kind)
            {
                case ControllerKind.Slot1: path = AppPaths.ProfilesPath; break;
                case ControllerKind.Slot2: path = AppPaths.SettingsPath; break;
                case ControllerKind.Slot3: path = AppPaths.DefaultsPath; break;
                case ControllerKind.Slot4: path = AppPaths.LedPath; break;
            }

            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (BinaryReader binaryReader = new BinaryReader(fileStream))
            using (MemoryStream output = new MemoryStream())
            {

                Decrypt.DecryptBytesWithAES(binaryReader, output);

                // Binary is stored before the version is read, so data too short for the two
                // indexes keeps its bytes but ends with Version 0.
                Slots[(int)kind].Binary = output.ToArray();

                // One byte is shifted left by an ArrayStore amount and the other byte is added.
                // The cast and += keep only the low 16 bits.
                UInt16 version  = (UInt16)(Slots[(int)kind].Binary[ArrayStore.GetInt(152)] << ArrayStore.GetInt(44));
                       version += Slots[(int)kind].Binary[ArrayStore.GetInt(151)];

                Slots[(int)kind].Version = version;

            }
        }
        catch
        {
            Slots[(int)kind].Version = 0;
        }
    }
}
