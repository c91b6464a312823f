/*
 * Round-trip tests for FileEncryptor on real files in a fresh temporary folder. The constructor
 * creates the folder and fills a 1000-byte buffer from a Random seeded with 7, so each run writes
 * the same plaintext. Dispose, which xUnit calls after each test, deletes the folder and its
 * contents. NewEncryptor fixes the salt, vector and extensions, so encryptors compared within a
 * test differ only in passphrase, hash or strength.
 */
using System;
using System.IO;
using FileEncryption;
using Xunit;

public class FileEncryptorFileTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private readonly byte[] content = new byte[1000];

    public FileEncryptorFileTests()
    {
        Directory.CreateDirectory(folder);
        new Random(7).NextBytes(content);
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    private FileEncryptor NewEncryptor(string passPhrase)
    {
        FileEncryptor encryptor = new FileEncryptor();
        encryptor.PassPhrase = passPhrase;
        encryptor.Salt = "pinch of salt";
        encryptor.InitializationVector = "0123456789abcdef";
        encryptor.EncryptedFileExtension = ".enc";
        encryptor.DecryptedFileExtension = ".dec";
        return encryptor;
    }

    private string WritePlainFile()
    {
        string plainFile = Path.Combine(folder, "notes.txt");
        File.WriteAllBytes(plainFile, content);
        return plainFile;
    }

    private byte[] EncryptWith(FileEncryptor encryptor)
    {
        // Each call rewrites notes.txt, so every encryption compared in one test starts from
        // identical plaintext.
        return File.ReadAllBytes(encryptor.EncryptFile(WritePlainFile()));
    }

    [Fact]
    public void EncryptsAndDecryptsBackToTheSameBytes()
    {
        FileEncryptor encryptor = NewEncryptor("my pass phrase");

        string encryptedFile = encryptor.EncryptFile(WritePlainFile());
        // The output keeps the folder and base name and replaces .txt with the configured .enc
        // extension; decryption likewise yields notes.dec.
        Assert.Equal(Path.Combine(folder, "notes.enc"), encryptedFile);
        Assert.NotEqual(content, File.ReadAllBytes(encryptedFile));

        string decryptedFile = encryptor.DecryptFile(encryptedFile);
        Assert.Equal(Path.Combine(folder, "notes.dec"), decryptedFile);
        Assert.Equal(content, File.ReadAllBytes(decryptedFile));
    }

    [Fact]
    public void DecryptingWithAWrongPassPhraseThrowsCryptoException()
    {
        string encryptedFile = NewEncryptor("my pass phrase").EncryptFile(WritePlainFile());

        Assert.Throws<CryptoException>(() => NewEncryptor("not my pass phrase").DecryptFile(encryptedFile));
    }

    [Fact]
    public void HashAlgorithmAndStrengthReachTheKey()
    {
        byte[] defaultEncrypted = EncryptWith(NewEncryptor("my pass phrase"));

        FileEncryptor otherHash = NewEncryptor("my pass phrase");
        otherHash.HashAlgorithm = FileEncryptor.HashType.HashOption2;
        FileEncryptor otherStrength = NewEncryptor("my pass phrase");
        otherStrength.PassPhraseStrength = 5;

        // The input, salt and vector are the same here, so different ciphertexts show that the
        // hash choice and the strength each change the derived key.
        Assert.NotEqual(defaultEncrypted, EncryptWith(otherHash));
        Assert.NotEqual(defaultEncrypted, EncryptWith(otherStrength));
    }
}
