using System.ComponentModel;
using System.Security.Cryptography;
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;

namespace FileEncryption
{
	// SECTION 1. We define the class and constructor.

	[ToolboxBitmap (typeof (FileEncryptor), "keylock1.bmp")]
	public sealed partial class FileEncryptor : Component 
	{

        // SECTION 2. We define the public properties of the component.

        private string passPhrase;
        /// <summary>
        /// The salt, like the pass phrase, is a plain string and is replaced by a loader default
        /// when null.
        /// </summary>
        private string salt;
        private HashType hashAlgorithm;
        /// <summary>
        /// Holds at least three characters once set through the property, or the loader default.
        /// </summary>
        private string encryptedFileExtension;
        private string decryptedFileExtension;
        private string initializationVector;
        /// <summary>
        /// Values above 5 are reset to 2 by the setter; zero and negative values are kept as given.
        /// </summary>
        private int passPhraseStrength;

        // Starts the assembly resolver before the first FileEncryptor is created.
        static FileEncryptor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(AssemblyResolver).TypeHandle);
        }

        // default constructor
		public FileEncryptor()
		{
			// Cleared before InitializeComponent so Dispose only releases a container the designer
			// code creates.
			this.components = null;
			InitializeComponent();
            // The null checks keep any value that InitializeComponent may already have assigned
            // and fill only the gaps with loader defaults.
            if (this.PassPhrase == null)
                 this.PassPhrase=KeyMaterialLoader.GetString(584);
            if (this.Salt == null)
                this.Salt=KeyMaterialLoader.GetString(611);
            // The hash choice is always reset to the first option, even if designer code set
            // another.
            this.HashAlgorithm = HashType.HashOption0;
            // The backing fields are assigned directly here, so the length checks in the setters
            // are not applied to these defaults.
            if (this.decryptedFileExtension == null)
                 this.decryptedFileExtension=KeyMaterialLoader.GetString(8);
            if (this.encryptedFileExtension == null)
                this.encryptedFileExtension=KeyMaterialLoader.GetString(1);
            if (this.initializationVector == null)
                this.initializationVector=KeyMaterialLoader.GetString(15);
            // Matches the value the setter falls back to for out-of-range input.
            this.passPhraseStrength=2;
        }


        [Category("Encryption Options")]
        [Description("The secret pass phrase to use for encryption and decryption")]
        public string PassPhrase
		{
			get
			{
				return passPhrase;
			}

			set
			{
				passPhrase=value;

			}
		}


        [Category("Encryption Options")]
        [Description("The salt value used to foil hackers attempting to crack the encryption")]
        public string Salt
		{
			get
			{
				return salt;
			}

			set
			{
				salt=value;

			}
		}


        [Category("Encryption Options")]
        [Description("The type of HASH you want to use to aid RijndaelManaged transformations")]
        public HashType HashAlgorithm
		{
			get
			{
				return hashAlgorithm;
			}

			set
			{
				hashAlgorithm=value;

			}

		}

		[Category("File Defaults")]
        [Description("The default encrypted file extension")]
		public string EncryptedFileExtension
		{
			get
			{
				return encryptedFileExtension;
			}

			set
			{
				// Any value shorter than 3 characters is replaced by the default rather than rejected, so
				// the setter never throws.
				if (StringLength.Of(value) < 3)
					encryptedFileExtension = KeyMaterialLoader.GetString(1);
				else
					encryptedFileExtension = value;
			}
		}


		[Category("File Defaults")]
		[Description("The default decrypted file extension")]
		public string DecryptedFileExtension
		{
			get
			{
				return decryptedFileExtension;
			}

			set
			{
				// Uses the same threshold of 3 as the encrypted extension; too short a value
				// silently becomes the default.
				if (StringLength.Of(value) < 3)
					decryptedFileExtension = KeyMaterialLoader.GetString(8);
				else
					decryptedFileExtension = value;
			}
		}


        [Category("Encryption Options")]
        [Description("The initialization vector to use (must be 16 chars)")]
        public string InitializationVector
        {
            get
            {
                return initializationVector;
            }

            set
            {
				// Only exactly 16 characters are accepted; anything else, shorter or longer, falls
				// back to the default.
				if (StringLength.Of(value) != 16)
                    initializationVector = KeyMaterialLoader.GetString(15);
                else
                    initializationVector = value;
            }
        }

        [Category("Encryption Options")]
        [Description("The Pass Phrase strength (5 high, 1 low)")]
        public int PassPhraseStrength
        {
            get
            {
                return passPhraseStrength;
            }

            set
            {
                // Only the upper bound is checked; for example 7 becomes 2, while 0 or -1 are
                // stored unchanged.
                if (value > 5)
                    passPhraseStrength = 2;
                else
                    passPhraseStrength = value;
            }
        }


        // SECTION 3. We encrypt a file, writing it beside the original with the encrypted extension.
        public string EncryptFile(string fileName)
        {
            return TransformFile(fileName, EncryptedFileExtension, true);
        }


        // SECTION 4. We decrypt a file; a wrong key, salt or IV surfaces as a CryptoException.
        public string DecryptFile(string fileName)
        {
            try
            {
                return TransformFile(fileName, DecryptedFileExtension, false);
            }
            catch (CryptographicException e)
            {
                throw new CryptoException(e.Message);
            }
        }


        // SECTION 5. We run the file's bytes through the transform.
        private string TransformFile(string fileName, string extension, bool encrypt)
        {
            string outputFile = Path.ChangeExtension(fileName, extension);
            byte[] data = File.ReadAllBytes(fileName);
            using (ICryptoTransform transform = CreateTransform(encrypt))
            {
                File.WriteAllBytes(outputFile, transform.TransformFinalBlock(data, 0, data.Length));
            }
            return outputFile;
        }


        // SECTION 6. We build the Rijndael transform from the properties, for either direction.
        private static readonly string[] hashNames = { "MD5", "SHA1", "SHA256", "SHA512" };

        private ICryptoTransform CreateTransform(bool encrypt)
        {
            PasswordDeriveBytes password = new PasswordDeriveBytes(PassPhrase, Encoding.ASCII.GetBytes(Salt), hashNames[(int)HashAlgorithm], PassPhraseStrength);
            byte[] key = password.GetBytes(32);
            byte[] iv = Encoding.ASCII.GetBytes(InitializationVector);
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {
                return encrypt ? rijndael.CreateEncryptor(key, iv) : rijndael.CreateDecryptor(key, iv);
            }
        }



        // SECTION 9. We Cleanup after ourselves
		protected override void Dispose(bool disposing)
		{

			// Only a managed dispose releases the child container; the finalizer path must not
			// touch other managed objects.
			if(disposing && this.components != null)
			{
				this.components.Dispose();
			}
            
			base.Dispose(disposing);
		}

        private IContainer components = null;

        /// <summary>
        /// Registering with the container lets the designer dispose this component with its form,
        /// but this path skips the null-default setup of the parameterless constructor.
        /// </summary>
        public FileEncryptor(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public enum HashType
        {
            HashOption0, 
            HashOption1, 
            HashOption2, 
            HashOption3
        }

        private enum OptionState
        {
            Disabled, 
            Enabled
        }
    }
}
