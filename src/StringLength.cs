using System;

namespace FileEncryption
{
	internal sealed class StringLength
	{
		/// <summary>
		/// The string's length, 0 for null, which the setters compare with their thresholds.
		/// </summary>
		internal static int Of(string value)
		{
			return value == null ? 0 : value.Length;
		}
	}
}
