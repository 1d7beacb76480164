/*
 * Stand-in for ZaltaVan.Core.Native.EncryptedFile (ZaltaVan.Core/src/Native/EncryptedFile.cs),
 * which encrypts with Windows DPAPI in machine scope. DPAPI is a Windows host service and can't be
 * had here, so this class, compiled instead of it on other systems, encrypts with AES-GCM under a
 * machine key: 32 random bytes created on first use in /var/lib/zaltavan/machine.key, readable by
 * its owner (root, who runs the service) alone. File layout: nonce (12) | tag (16) | ciphertext.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace ZaltaVan.Core.Native
{
    public static class EncryptedFile
    {
        private const string KeyFolder = "/var/lib/zaltavan";
        private static readonly string KeyPath = Path.Combine(KeyFolder, "machine.key");
        private const int NonceSize = 12;
        private const int TagSize = 16;

        public static byte[] ReadAllBytes(string path)
        {
            var data = File.ReadAllBytes(path);
            var plain = new byte[data.Length - NonceSize - TagSize];
            using var aes = new AesGcm(MachineKey(), TagSize);
            aes.Decrypt(data.AsSpan(0, NonceSize), data.AsSpan(NonceSize + TagSize), data.AsSpan(NonceSize, TagSize), plain);
            return plain;
        }

        public static void WriteAllBytes(string path, byte[] bytes)
        {
            var data = new byte[NonceSize + TagSize + bytes.Length];
            RandomNumberGenerator.Fill(data.AsSpan(0, NonceSize));
            using var aes = new AesGcm(MachineKey(), TagSize);
            aes.Encrypt(data.AsSpan(0, NonceSize), bytes, data.AsSpan(NonceSize + TagSize), data.AsSpan(NonceSize, TagSize));
            File.WriteAllBytes(path, data);
        }

        private static byte[] MachineKey()
        {
            if (!File.Exists(KeyPath))
            {
                // Written to a private temporary file, then moved into place, so a concurrent
                // first use never reads a partial key; the loser of that race keeps the winner's key.
                Directory.CreateDirectory(KeyFolder, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
                var temp = KeyPath + "." + Guid.NewGuid().ToString("N");
                var options = new FileStreamOptions { Mode = FileMode.CreateNew, Access = FileAccess.Write, UnixCreateMode = UnixFileMode.UserRead | UnixFileMode.UserWrite };
                using (var stream = new FileStream(temp, options))
                {
                    stream.Write(RandomNumberGenerator.GetBytes(32));
                }

                try
                {
                    File.Move(temp, KeyPath, false);
                }
                catch (IOException)
                {
                    File.Delete(temp);
                }
            }

            return File.ReadAllBytes(KeyPath);
        }
    }
}
