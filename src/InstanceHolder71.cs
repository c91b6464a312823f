using System;

namespace FileEncryption
{
	internal sealed class InstanceHolder71
	{
		/// <summary>
		/// The score the setters compare with their thresholds: the string's length, 0 for null.
		/// </summary>
		internal static int fv(string value)
		{
			return value == null ? 0 : value.Length;
		}
	}
}
