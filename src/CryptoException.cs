using System;

namespace FileEncryption
{
	public sealed class CryptoException : ApplicationException
	{
		/// <summary>
		/// The default message comes from the loader rather than from the base class.
		/// </summary>
		public CryptoException() {message=KeyMaterialLoader.GetString(636);}
		public CryptoException(string text) {message=text;}
		/// <summary>
		/// Overridden so the stored text is returned instead of the base message.
		/// </summary>
		public override string Message {get{return message;}}
		private string message;
	}
}
