using System;

namespace belbeTro.Encrypting
{
	/// <summary>
	/// Thrown when trying to encrypt or decrypt a file where the output
	/// file already exists and overwrite is set to false.
	/// </summary>
	public class DestFileExistsException : System.Exception
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DestFileExistsException() 
		{
		}
	}
	/// <summary>
	/// Thrown when an attempt is made to encrypt a file that doesn't exist.
	/// </summary>
	public class FileException : System.Exception
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public FileException()
		{
		}
	}

	/// <summary>
	/// Thrown when a wrong password is used to decrypt a file.
	/// </summary>
	public class PswdException : System.Exception
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public PswdException()
		{
		}
	}

	/// <summary>
	/// Throw when the logiqkey file is not an belbeTro logiqkey file.
	/// </summary>
	public class NotatypIQFileException : System.Exception
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public NotatypIQFileException()
		{
		}
	}
}
