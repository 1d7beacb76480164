using System.IO;
using System.Security.Cryptography;

namespace ZaltaVan.Core.Native
{
    // Files encrypted with machine-scope DPAPI: any account on this machine can read them back,
    // no other machine can.
    public static class EncryptedFile
    {
        public static byte[] ReadAllBytes(string path)
        {
            return ProtectedData.Unprotect(File.ReadAllBytes(path), null, DataProtectionScope.LocalMachine);
        }

        public static void WriteAllBytes(string path, byte[] bytes)
        {
            File.WriteAllBytes(path, ProtectedData.Protect(bytes, null, DataProtectionScope.LocalMachine));
        }
    }
}
