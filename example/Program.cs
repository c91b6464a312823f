/*
 * Encrypts or decrypts one file from the command line and prints the path of the file it writes.
 * The FileEncryptor is added to a Container, so leaving the using block disposes it. Every option
 * is set before the single EncryptFile or DecryptFile call.
 */
using System;
using System.ComponentModel;
using FileEncryption;

// Uses FileEncryptor the way a form's designer code does: inside a container that disposes it.
static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 3 || (args[0] != "encrypt" && args[0] != "decrypt"))
        {
            Console.WriteLine("usage: Example.exe encrypt|decrypt FILE PASSPHRASE");
            return 2;
        }

        using (Container components = new Container())
        {
            FileEncryptor fileEncryptor = new FileEncryptor(components);
            fileEncryptor.PassPhrase = args[2];
            fileEncryptor.Salt = "example salt";
            // This is exactly sixteen characters, which the setter keeps; the setup tests show
            // that a 17-character vector reverts to the default.
            fileEncryptor.InitializationVector = "16 chars exactly";
            fileEncryptor.PassPhraseStrength = 2;
            fileEncryptor.EncryptedFileExtension = ".encrypted";
            fileEncryptor.DecryptedFileExtension = ".decrypted";

            try
            {
                Console.WriteLine(args[0] == "encrypt" ? fileEncryptor.EncryptFile(args[1]) : fileEncryptor.DecryptFile(args[1]));
                return 0;
            }
            catch (CryptoException e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
