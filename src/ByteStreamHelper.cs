using System;
using System.IO;
using System.Security;
using Microsoft.Win32;

namespace FileEncryption
{
	internal sealed class ByteStreamHelper
	{
		static readonly object syncRoot;

		private static readonly int maxValue = Int32.MaxValue;
		private static readonly int minValue = Int32.MinValue;

		private static readonly MemoryStream firstBuffer=null;
		private static readonly MemoryStream secondBuffer=null;

		static ByteStreamHelper()
		{
			// Both buffers start empty with zero capacity and grow on demand.
			firstBuffer = new MemoryStream(0);
			secondBuffer = new MemoryStream(0);
			// Created in the static constructor so every caller locks on the same single instance.
			syncRoot = new object();
		}

		/// <summary>
		/// All the bytes of the stream; an empty array for a null stream.
		/// </summary>
		internal static byte[] ReadAllBytes(Stream stream)
		{
			if (stream == null)
				return new byte[0];

			lock (syncRoot)
			{
				firstBuffer.SetLength(0);
				stream.CopyTo(firstBuffer);
				return firstBuffer.ToArray();
			}
		}
	}
}
