/*
 * Holds a 16-bit version, zero by default, alongside a byte array.
 */
using System;

internal class FirmwareImage
{
    ushort version = 0x0000;
    byte[] binary;

    public ushort Version { get { return version; } set { version = value; } }
    public byte[] Binary { get { return binary; } set { binary = value; } }
}
