/*
 * Checks FileEncryptor's design-time behaviour: property setters, Container ownership and the
 * toolbox icon. An untouched instance serves as the reference for defaults, so the first test does
 * not depend on what those default values are.
 */
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using FileEncryption;
using Xunit;

public class FileEncryptorSetupTests
{
    [Fact]
    public void SettersKeepValidValuesAndFallBackToTheLoaderDefaults()
    {
        FileEncryptor defaults = new FileEncryptor();
        FileEncryptor encryptor = new FileEncryptor();

        encryptor.EncryptedFileExtension = ".enc";
        encryptor.DecryptedFileExtension = ".txt";
        encryptor.InitializationVector = "0123456789abcdef";
        Assert.Equal(".enc", encryptor.EncryptedFileExtension);
        Assert.Equal(".txt", encryptor.DecryptedFileExtension);
        Assert.Equal("0123456789abcdef", encryptor.InitializationVector);

        // Two-character extensions and a 17-character vector are not kept; each property reads
        // back as the untouched instance's default.
        encryptor.EncryptedFileExtension = ".e";
        encryptor.DecryptedFileExtension = ".d";
        encryptor.InitializationVector = "0123456789abcdef0";
        Assert.Equal(defaults.EncryptedFileExtension, encryptor.EncryptedFileExtension);
        Assert.Equal(defaults.DecryptedFileExtension, encryptor.DecryptedFileExtension);
        Assert.Equal(defaults.InitializationVector, encryptor.InitializationVector);

        // Setting 6 reads back as 2 while 0 is kept, so 6 lies outside the accepted range and 0
        // inside it.
        encryptor.PassPhraseStrength = 6;
        Assert.Equal(2, encryptor.PassPhraseStrength);
        encryptor.PassPhraseStrength = 0;
        Assert.Equal(0, encryptor.PassPhraseStrength);
    }

    [Fact]
    public void DesignerContainerHoldsAndDisposesTheComponent()
    {
        bool disposed = false;
        Container container = new Container();
        FileEncryptor encryptor = new FileEncryptor(container);
        // Only the Disposed event sets this flag, so it proves that disposing the container
        // reached the component.
        encryptor.Disposed += delegate { disposed = true; };

        Assert.Contains(encryptor, container.Components.Cast<IComponent>());
        container.Dispose();
        Assert.True(disposed);
    }

    [Fact]
    public void ToolboxBitmapLoadsAs16By16()
    {
        // The bitmap is found through the type's ToolboxBitmapAttribute, as a designer would find
        // it, and must be 16 by 16 pixels.
        ToolboxBitmapAttribute attribute = (ToolboxBitmapAttribute)TypeDescriptor.GetAttributes(typeof(FileEncryptor))[typeof(ToolboxBitmapAttribute)];
        Image image = attribute.GetImage(typeof(FileEncryptor));

        Assert.Equal(new Size(16, 16), image.Size);
    }
}
