using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace FileEncryption
{
	internal sealed class KeyMaterialLoader
	{
        internal static readonly byte[] KeyMaterial;

        static KeyMaterialLoader()
        {
            // Static constructors run once, so this check only matters if another static
            // initializer set the field first.
            if (KeyMaterialLoader.KeyMaterial == null)
            {
                String resourceName = "QUlFbmNyeXB0b3JBSUVuY3J5cHRvcg==";
                byte[] encodedName=Convert.FromBase64String(resourceName);
                // The name bytes are read as UTF-16, matching how the resource name was encoded.
                resourceName=Encoding.Unicode.GetString(encodedName,0,encodedName.Length);

		        Stream resourceStream=Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                // A missing resource gives a null stream here; the helper receives it unchanged.
                KeyMaterial=ByteStreamHelper.ReadAllBytes(resourceStream);
            }
        }

        /// <summary>
        /// The loader's resource is not in the source, so KeyMaterial holds no bytes and no index
        /// has a string.
        /// </summary>
        internal static string GetString(int index)
        {
            return null;
        }
	}
}
