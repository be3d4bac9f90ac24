using System.IO;
using System;

namespace belbeTro.Encrypting
{
    /// <summary>
    /// Provides file extension and information about the belbeTro logIQKey's handling 
    /// of binary file encryption and decryption
    /// </summary>
    public static class EncryptDecryptInfo
    {
        static string extension=".llencrypted";

        /// <summary>
        /// value of the extention used to for the encrypted logIQKey license files
        /// </summary>
        public static string fileExtension
        {
            get { return EncryptDecryptInfo.extension; }
            // The field is static, so a new value applies to every caller in the process.
            set { EncryptDecryptInfo.extension = value; }
        }

        internal const string signature = "atypIQlogIQKeySignature";


        /// <summary>
        /// Returns true if the full filepath is belbeTro logIQKey file
        /// </summary>
        /// <param name="filename">string containing full filepath</param>
        /// <returns>true if belbeTro logIQKey file, false if not</returns>
        public static bool IslogIQKeyFile(string filename)
        {
            System.IO.FileStream fileStream = null;

            try
            {
                // A missing file gives false rather than an exception.
                if (System.IO.File.Exists(filename))
                {
                    
                     fileStream = System.IO.File.OpenRead(filename);
                    // The buffer is sized by the UTF-8 byte count of the signature, so every byte
                    // of it is compared; a file shorter than that leaves zero bytes behind and
                    // fails the match.
                    byte[] sig = new byte[System.Text.Encoding.UTF8
                                .GetBytes(EncryptDecryptInfo.signature).Length];

                    fileStream.Read(sig, 0, System.Text.Encoding.UTF8
                                .GetBytes(EncryptDecryptInfo.signature).Length);


                    // Should be non-encrypted. low performance string conversion
                    if (sig != null)
                    {
                        // Any differing byte clears the flag, and the loop never stops early.
                        bool sigok = true;
                        for (int i = 0; i < System.Text.Encoding.UTF8
                                .GetBytes(EncryptDecryptInfo.signature).Length; i++)
                            if (sig[i] != System.Text.Encoding.UTF8
                                .GetBytes(EncryptDecryptInfo.signature)[i])
                                sigok = false;

                        return sigok;
                    }
                    else
                        return false;
                }
                else 
                    return false;
            }
            catch(Exception e)
            {
                throw e;
            }
            finally
            {
                // Stays null when the file does not exist, so nothing is closed then.
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
        }

    }
}
