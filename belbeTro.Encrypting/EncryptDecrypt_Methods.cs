using System;
using System.IO;
using System.Threading;
using System.Security.Cryptography;


namespace belbeTro.Encrypting
{

	public partial class EncryptDecrypt
	{
        /// <summary>
        /// A delegate that is used to handle the PercentCompleteChanged event
        /// </summary>
        /// <param name="sender">instance that raised the event</param>
        /// <param name="eda">attached EncryptDecryptArgs</param>
        public delegate void PercentCompleteChangedHandler(object sender, EncryptDecryptArgs eda);

        /// <summary>
        /// Fires when the percentage complete changes.
        /// </summary>
        public event PercentCompleteChangedHandler Change;

        private System.IO.FileStream fsReader;
        private System.IO.FileStream fsWriter;
        private CryptoStream cStream;
        private CryptoStream cStream2;

        

        /// <summary>
        /// Opens the file and positions it after the plain signature prefix, so the decryptor sees
        /// only ciphertext. Throws FileException when the file does not exist.
        /// </summary>
        private System.IO.FileStream InitializeRead(string fileToDecryptName)
        {
            System.IO.FileStream fileStream = null;

            try
            {
                if (File.Exists(fileToDecryptName))
                {
                    // The skip length must equal what InitializeWrite puts in front of the
                    // ciphertext: the UTF-8 byte count of the signature.
                    fileStream = System.IO.File.OpenRead(fileToDecryptName);

                    // Move past non-encrypted part
                    fileStream.Position = System.Text.Encoding.UTF8.GetBytes(EncryptDecryptInfo.signature).Length;
                    
                    return fileStream;
                }
                else
                {
                    throw new FileException();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the signature in plain UTF-8 and returns the stream positioned after it. The
        /// caller wraps it in a CryptoStream afterwards, so only later bytes are encrypted.
        /// </summary>
        private System.IO.FileStream InitializeWrite(string filename)
        {
            System.IO.FileStream fileStream = null;

            try
            {
                fileStream = System.IO.File.Open(filename, FileMode.OpenOrCreate, FileAccess.Write);

                // write not encrypted text
                fileStream.Write(System.Text.Encoding.UTF8.GetBytes(EncryptDecryptInfo.signature), 
                                0, System.Text.Encoding.UTF8.GetBytes(EncryptDecryptInfo.signature).Length);
                
                return fileStream;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Encrypts a file and saves it to specified destination.
        /// </summary>
        /// <param name="fileToEncrypt">full name of file</param>
        /// <param name="password">string password</param>
        /// <param name="ToFile">the name of the output file. The directory must exist.</param>
        /// <param name="overwrite">if true, overwrite the output file if it already exists.</param>
        public void EncryptFile(string password, string fileToEncrypt, string ToFile, bool overwrite)
        {
            // Both checks run before any file is opened, so a missing source or a refused
            // overwrite leaves the destination untouched.
            try
            {
                if (!File.Exists(fileToEncrypt))
                {
                    throw new FileException();
                }

                if (File.Exists(ToFile) && !overwrite)
                {
                    throw new DestFileExistsException();
                }

                EncryptFileAES(password, fileToEncrypt, ToFile);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Decrypts a file and saves it to specified destination.
        /// </summary>
        /// <param name="fileToDecrypt">string of full file name to decrypt</param>
        /// <param name="password">string containing password</param>
        /// <param name="ToFile">the name of the output file. The directory must exist.</param>
        /// <param name="overwrite">if true, overwrite the output file if it already exists.</param>
        public void DecryptFile(string password, string fileToDecrypt, string ToFile, bool overwrite)
        {
            try
            {
                if (!File.Exists(fileToDecrypt))
                {
                    throw new FileException();
                }

                if (File.Exists(ToFile) && !overwrite)
                {
                    throw new DestFileExistsException();
                }

                DecryptFileAES(password, fileToDecrypt, ToFile);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Computes the MD5 hash of the supplied data.
        /// </summary>
        /// <param name="input">byte array</param>
        /// <returns>byte array</returns>
        static byte[] ComputeMD5Hash(byte[] input)
        {
            // MD5 output is always 16 bytes, so any password, of any length, yields a 128-bit AES
            // key.
            System.Security.Cryptography.MD5 md5 =
                    System.Security.Cryptography.MD5.Create();
            return md5.ComputeHash(input);
        }

        /// <summary>
        /// Closes the open streams
        /// </summary>
        public void CloseStreams()
        {
            // cStream is closed before fsWriter, which it wraps. A CryptographicException ends the
            // closing and is swallowed; Dispose is called afterwards on every path.
            try
            {
                if (cStream != null)
                    cStream.Close();
                if (fsWriter != null)
                    fsWriter.Close();
                if (fsReader != null)
                    fsReader.Close();
                if (cStream2 != null)
                    cStream2.Close();
            }
            catch (System.Security.Cryptography.CryptographicException) { }
        }

        /// <summary>
        /// Disposes the open streams
        /// </summary>
        public void Dispose()
        {
            // Called after CloseStreams and again from finally blocks, so it runs on streams that
            // are already closed.
            try
            {
                if (cStream != null)
                    cStream.Dispose();
                if (fsWriter != null)
                    fsWriter.Dispose();
                if (fsReader != null)
                    fsReader.Dispose();
                if (cStream2 != null)
                    cStream2.Dispose();
            }
            catch (System.Security.Cryptography.CryptographicException) { }
        }

        /// <summary>
        /// File.Move fails when the target exists, so the destination is deleted first. Callers
        /// check overwrite consent before this.
        /// </summary>
        private void MoveFile(string sourceFile, string destFile)
        {
            if (System.IO.File.Exists(destFile))
                System.IO.File.Delete(destFile);
            System.IO.File.Move(sourceFile, destFile);
        }

        /// <summary>
        /// Does nothing when the file is gone, as after MoveFile, so it can be called on every exit
        /// path.
        /// </summary>
        private void DestroyFile(string sourceFile)
        {
            if (System.IO.File.Exists(sourceFile))
                System.IO.File.Delete(sourceFile);
        }

        /// <summary>
        /// Encrypts a string and returns the resulting encrypted string. Note: do not encrypt strings that are received from 
        /// the license, as the encryption and decryption results are not guaranteed to be an exact match. Encrypt and decrypt
        /// strings you create because encryption is not required by the logIQKey server.
        /// </summary>
        /// <param name="password">string</param>
        /// <param name="StringToEncrypt">string containing one or more characters</param>
        /// <returns>encrypted string returned in Unicode format (UTF16)</returns>

		public static string EncryptString(string password, string StringToEncrypt)
		{
			byte[] iv;
			byte[] secretKey;
            
            string returnStr="";
			try
			{
				// Initialization vector.
				// It could be any value or generated using a random number generator.
				iv = System.Text.Encoding.ASCII.GetBytes("1234567890123456");
				// Characters outside ASCII are replaced by '?' by this encoding before hashing, so
				// passwords differing only in such characters give the same key.
				secretKey = System.Text.Encoding.ASCII.GetBytes(password);
				secretKey = ComputeMD5Hash(secretKey);
								
				// Create a new Rijndael object.
				RijndaelManaged aesAlg = new RijndaelManaged();
				aesAlg.Mode = CipherMode.CBC;

				ICryptoTransform encryptor = aesAlg.CreateEncryptor(secretKey, iv);
				
				// Encrypt the string.
				MemoryStream msEncrypt = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(StringToEncrypt));
				MemoryStream outms = new MemoryStream();
				CryptoStream csEncrypt = new CryptoStream(outms, encryptor, CryptoStreamMode.Write);

                byte[] inms = new byte[msEncrypt.Length];
				msEncrypt.Read(inms, 0, (int)msEncrypt.Length);
				csEncrypt.Write(inms, 0, (int)msEncrypt.Length);
				// Pads the last block, so outms always holds a multiple of 16 bytes, 16 even for
				// an empty string. A 3-character string is 6 UTF-16 bytes and encrypts to 16.
				csEncrypt.FlushFinalBlock();

                if (msEncrypt!=null)
                    msEncrypt.Close();

                byte[] outValBytes = new byte[outms.Length];

				outms.Position = 0;
				outms.Read(outValBytes,0,(int)outms.Length);

				// copy the bytes into UTF-16 chars as they are: a decoder would replace the pairs that are not valid text
				char[] outValChars = new char[outValBytes.Length / 2];
				// The byte count is a multiple of 16, hence even, so halving it drops no byte: 16
				// bytes give 8 chars.
				Buffer.BlockCopy(outValBytes, 0, outValChars, 0, outValBytes.Length);
				returnStr = new string(outValChars);

				if (csEncrypt != null)
					csEncrypt.Close();
			}
			catch(Exception e)
			{
				throw e;
			}

			return returnStr;
		}

        /// <summary>
        /// Decrypts an encryted string and returns the result. Note: do not encrypt strings that are received from 
        /// the license, as the encryption and decryption results are not guaranteed to be an exact match. Encrypt and decrypt
        /// strings you create because encryption is not required by the logIQKey server.
        /// </summary>
        /// <param name="password">string</param>
        /// <param name="StringToDecrypt">encrypted string returned from EncryptString</param>
        /// <returns>decrypted string</returns>
		public static string DecryptString(string password, string StringToDecrypt)
		{
			byte[] iv;
			byte[] secretKey;
            string returnStr="";

			try
			{
                iv = System.Text.Encoding.ASCII.GetBytes("1234567890123456");
                secretKey = System.Text.Encoding.ASCII.GetBytes(password);
                secretKey = ComputeMD5Hash(secretKey);
								
				// Create a new Rijndael object.
				RijndaelManaged aesAlg = new RijndaelManaged();
				aesAlg.Mode = CipherMode.CBC;

				ICryptoTransform decryptor = aesAlg.CreateDecryptor(secretKey, iv);
				
				// Decrypt the string.
				byte[] inValBytes = new byte[StringToDecrypt.Length * 2];
				// Reverses the char copy in EncryptString: each char gives back its two bytes in
				// the same order, so 8 chars give 16 bytes.
				Buffer.BlockCopy(StringToDecrypt.ToCharArray(), 0, inValBytes, 0, inValBytes.Length);
				MemoryStream msDecrypt = new MemoryStream(inValBytes);
				MemoryStream outms = new MemoryStream();
				CryptoStream csDecrypt = new CryptoStream(outms, decryptor, CryptoStreamMode.Write);

                byte[] inms = new byte[msDecrypt.Length];
				msDecrypt.Read(inms, 0, (int)msDecrypt.Length);
				csDecrypt.Write(inms, 0, (int)msDecrypt.Length);
				// The padding is checked here. A wrong password can make it fail with
				// CryptographicException, which is rethrown below as PswdException.
				csDecrypt.FlushFinalBlock();

				byte[] outValBytes = new byte[outms.Length];

				outms.Position = 0;
				outms.Read(outValBytes, 0, (int)outms.Length);

				// The plaintext bytes are UTF-16, as EncryptString encoded them.
				returnStr = System.Text.Encoding.Unicode.GetString(outValBytes);			
			}
			catch (CryptographicException)
			{
                throw new PswdException();
			}
			catch(Exception e)
			{
				throw e;
			}
			
            return returnStr;
		}
 
        /// <summary>
        /// Writes to a GUID-named .llkey.tmp file and moves it over the destination only after the
        /// last block is flushed. An aborted or failing run therefore never replaces the
        /// destination.
        /// </summary>
        private void EncryptFileAES(string password, string fileToEncryptName, string fileToWriteName)
        {
            try
            {
                // Initialization vector.
                // It could be any value or generated using a random number generator.
                
                FileInfo dirInfo = new FileInfo(fileToWriteName);

                // The work file sits in the destination's directory, so the final move stays
                // inside that directory.
                string workFile = dirInfo.Directory.FullName + System.IO.Path.DirectorySeparatorChar 
                    + Guid.NewGuid().ToString() + ".llkey.tmp";
                EncryptDecryptArgs eda = new EncryptDecryptArgs(0f);


                byte[] iv = System.Text.Encoding.ASCII.GetBytes("1234567890123456");
                byte[] secretKey = System.Text.Encoding.ASCII.GetBytes(password);
                secretKey = ComputeMD5Hash(secretKey);


                // Create a new Rijndael object.
                RijndaelManaged aesAlg = new RijndaelManaged();
                aesAlg.Mode = CipherMode.CBC;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(secretKey, iv);

                fsReader = System.IO.File.OpenRead(fileToEncryptName);

                // The signature goes into the work file unencrypted, before cStream is created
                // over the same stream.
                fsWriter = InitializeWrite(workFile);

                cStream = new CryptoStream(fsWriter, encryptor, CryptoStreamMode.Write);

                FileInfo fi = new FileInfo(fileToEncryptName);

                // For an empty source fsLen is 0 and percentPerByte becomes infinity. The loop
                // body never runs then, so the value is never used.
                long fsLen = fi.Length;

                // compute percentage of the stream length that is read per byte read
                // this allows for reliable percentage reporting compared to reading the
                // entire stream per buffer
                float percentPerByte = 100f / fsLen;

                // the number of bytes to read in each buffer. Change this based on
                // the size of the binary file to tune for performance.
                int buflen = 1;

                // This gives about 1000 progress steps. A 5,000,000-byte file reads 5000 bytes per
                // step; a file of 1000 bytes or fewer reads 1 byte per step.
                if (fsLen <= 1000)
                    buflen = 1;
                else
                 buflen = (int)(fsLen / 1000);

                long bytesRead = 0;

                // Encrypt the streams

                System.Threading.Thread.BeginCriticalRegion();

                // ReadByte returns -1 at end of file. One byte is read ahead so the outer loop
                // knows whether input remains.
                int buf = fsReader.ReadByte();

                while (buf != -1)
                {
                    bytesRead = 0;

                    while ((buf != -1) && (bytesRead < buflen))
                    {
                        bytesRead++;
                        cStream.WriteByte((byte)buf);
                        buf = fsReader.ReadByte();
                    }

                    // The flag is checked only between chunks, so stopping lags by up to buflen
                    // bytes. An abort deletes the work file, leaves the destination as it was, and
                    // clears the static flag for the next run.
                    if (EncryptDecrypt.threadAbort)
                    {
                        CloseStreams();
                        this.Dispose();
                        DestroyFile(workFile);
                        EncryptDecrypt.threadAbort = false;
                        return;
                    }
                    // for large files, get reliable percent completion by multiply percentage per bytes lengtht by the number of bytes read to get the full progress update.
                    eda.PercentComplete += percentPerByte * bytesRead;

                    // A running total of exactly 100 is not reported here. The single 100 report
                    // is sent after the file has been moved.
                    if (eda.PercentComplete != 100 && Change != null) Change(this, eda);

                }

                // Pads and writes the last block; until this call, up to 16 bytes stay buffered
                // inside cStream.
                cStream.FlushFinalBlock();

                System.Threading.Thread.EndCriticalRegion();

                CloseStreams();

                dirInfo = null;
                fi = null;

                // The destination is replaced only now, after every ciphertext byte has reached
                // the closed work file.
                MoveFile(workFile, fileToWriteName);

                DestroyFile(workFile);



                System.Threading.Thread.Sleep(130);

                // Reported after the move, so a handler that sees 100 finds the destination
                // already in place.
                eda.PercentComplete = 100;

                if (Change != null)
                    Change(this, eda);

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                this.Dispose();
            }
        }

        /// <summary>
        /// Mirrors EncryptFileAES: it checks the signature, skips it, decrypts the rest into a work
        /// file, then moves that file onto the destination.
        /// </summary>
        private void DecryptFileAES(string password, string fileToDecryptName, string fileToWriteName)
        {
            // Declared outside the try so the CryptographicException handler can delete the work
            // file.
            string workFile = "";
            try
            {
                
                FileInfo dirInfo = new FileInfo(fileToWriteName);
                // create temp file
                workFile = dirInfo.Directory.FullName + System.IO.Path.DirectorySeparatorChar 
                    + Guid.NewGuid().ToString() + ".llkey.tmp";

                EncryptDecryptArgs eda = new EncryptDecryptArgs(0f);
                byte[] iv = System.Text.Encoding.ASCII.GetBytes("1234567890123456");
                byte[] secretKey = System.Text.Encoding.ASCII.GetBytes(password);
                secretKey = ComputeMD5Hash(secretKey);
                // Create a new Rijndael object.
                RijndaelManaged aesAlg = new RijndaelManaged();
                aesAlg.Mode = CipherMode.CBC;
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(secretKey, iv);

                // A file without the logIQKey signature is refused before any output file is
                // created.
                if (EncryptDecryptInfo.IslogIQKeyFile(fileToDecryptName))
                    fsReader = InitializeRead(fileToDecryptName);
                else
                {
                    throw new NotatypIQFileException();
                }

                fsWriter = System.IO.File.Create(workFile);

                cStream2 = new CryptoStream(fsWriter, decryptor, CryptoStreamMode.Write);

                // fsLen includes the signature bytes, but the loop reads only the bytes after
                // them. Progress therefore stays just below 100 until the final report.
                FileInfo fi = new FileInfo(fileToDecryptName);

                // determine file length
                long fsLen = fi.Length;

                // compute percentage of the stream length that is read per byte read
                // this allows for reliable percentage reporting compared to reading the
                // entire stream per buffer
                float percentPerByte = 100f / fsLen;

                // the number of bytes to read in each buffer. Change this based on
                // the size of the binary file to tune for performance.
                int buflen = 1;

                if (fsLen <= 1000)
                    buflen = 1;
                else
                    buflen = (int)(fsLen / 1000);

                long bytesRead = 0;

                // Decrypt the streams

                System.Threading.Thread.BeginCriticalRegion();

                int buf = fsReader.ReadByte();

                while (buf != -1)
                {
                    bytesRead = 0;

                    while ((buf != -1) && (bytesRead < buflen))
                    {
                        bytesRead++;
                        cStream2.WriteByte((byte)buf);
                        buf = fsReader.ReadByte();
                    }

                    // Abort handling is the same as in EncryptFileAES.
                    if (EncryptDecrypt.threadAbort)
                    {
                        CloseStreams();
                        this.Dispose();
                        DestroyFile(workFile);
                        EncryptDecrypt.threadAbort = false;
                        return;
                    }
                    // for large files, get reliable percent completion by multiply percentage per bytes lengtht by the number of bytes read to get the full progress update.
                    eda.PercentComplete += percentPerByte * bytesRead;

                    if (Change != null)
                        Change(this, eda);

                }

                // Checks and strips the padding. A wrong password can surface here as
                // CryptographicException.
                cStream2.FlushFinalBlock();

                System.Threading.Thread.EndCriticalRegion();

                CloseStreams();


                dirInfo = null;
                fi = null;

                MoveFile(workFile, fileToWriteName);

                DestroyFile(workFile);

                System.Threading.Thread.Sleep(130); // needed to free handle


                eda.PercentComplete = 100;

                if (Change != null)
                    Change(this, eda);
            }
            // likely caused by incorrect password
            catch (CryptographicException)
            {
                // Each cleanup step is wrapped on its own, so a failure in one does not skip the
                // rest. The caller then gets PswdException instead of the cryptographic error.
                try
                {
                    this.CloseStreams();
                }
                catch(Exception) { }

                try
                {
                    this.Dispose();
                }
                catch (Exception) { }

                try
                {
                    DestroyFile(workFile);
                    EncryptDecrypt.threadAbort = false;
                }
                catch (Exception) { }

                throw new PswdException();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                this.Dispose();
            }
        }

	}
}
