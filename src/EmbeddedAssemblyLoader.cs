using System;
using System.IO;
using System.Reflection;

namespace FileEncryption
{
	internal sealed class EmbeddedAssemblyLoader
	{
		/// <summary>
		/// Loads the assembly carried as the named manifest resource of this assembly; null when
		/// there is no name or no such resource.
		/// </summary>
		internal static Assembly Load(string resourceName)
		{
			if (resourceName == null)
				return null;

			using (Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
			{
				if (resourceStream == null)
					return null;
				return Assembly.Load(ByteStreamHelper.ReadAllBytes(resourceStream));
			}
		}
	}
}
