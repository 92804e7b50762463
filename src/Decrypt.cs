using System.IO;
using System.Security.Cryptography;

/// <summary>
/// Reads an encrypted firmware image: the AES key (32 bytes) and IV (16 bytes) at its head, then
/// the image itself, AES-CBC with PKCS7 padding, to the end of the file.
/// </summary>
internal static class Decrypt
{
    /// <summary>
    /// Writes the decrypted image to output. A head too short for the key or IV, or a wrong length
    /// or padding, throws a CryptographicException.
    /// </summary>
    public static void DecryptBytesWithAES(BinaryReader reader, Stream output)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = reader.ReadBytes(32);
            aes.IV = reader.ReadBytes(16);

            using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, aes.CreateDecryptor(), CryptoStreamMode.Read, true))
            {
                cryptoStream.CopyTo(output);
            }
        }
    }
}
