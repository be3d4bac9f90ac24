using System;
using System.IO;
using System.Windows.Forms;

namespace belbeTro.Encrypting
{
    /// <summary>
    /// The start of belbeTro logIQKey.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Opens the window on the file or directory given as the first argument.
        /// </summary>
        /// <param name="args">the file or directory to encrypt, or the logIQKey file to decrypt</param>
        [STAThread]
        static void Main(string[] args)
        {
            // Checked before any window or visual style is set up, so a missing or absent path
            // only shows a message box and the program ends.
            if (args.Length == 0 || !(File.Exists(args[0]) || Directory.Exists(args[0])))
            {
                MessageBox.Show(belbeTro_logIQKey.FileDoesNotExist, belbeTro_logIQKey.belbeTro);
                return;
            }
            Application.EnableVisualStyles();
            Application.Run(new FormEncryptDecrypt(args[0]));
        }
    }
}
