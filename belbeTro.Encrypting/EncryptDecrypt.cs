namespace belbeTro.Encrypting
{
	/// <summary>
	/// A class supporting AES file encryption and decryption for belbeTro logIQKey files.
    /// Note: do not encrypt keys that are received from the logIQKey server. Encryption is not required for communciation with the server,
    /// and the encryption and decryption are not guaranteed to be an exact byte-by-byte match. Instead, self-manage the
    /// encryption and decryption outside the server communication scheme.
	/// </summary>

	public partial class EncryptDecrypt
	{
        
        /// <summary>
        /// Tell savethread using EncryptDecrypt class to abort encrypting or decrypting a file
        /// </summary>
        public static bool threadAbort;
				
	}
}
