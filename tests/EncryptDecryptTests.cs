/*
 * Exercises EncryptDecrypt directly: file round trips, the exception for each kind of bad input,
 * stopping through the static abort flag, and string encryption. Each test gets a fresh directory
 * from TempDirTest, and Write fills files with bytes seeded by their length, so contents repeat
 * from run to run.
 */
using System.IO;
using belbeTro.Encrypting;
using Xunit;

namespace belbeTro.Tests
{
    public class EncryptDecryptTests : TempDirTest
    {
        [Fact]
        public void EncryptFileThenDecryptFileGivesTheSourceBack()
        {
            string source = Write("source.bin", 5000);
            string encrypted = source + EncryptDecryptInfo.fileExtension;
            EncryptDecrypt encryptDecrypt = new EncryptDecrypt();
            float percent = 0;
            // Keeps only the last reported percentage, so the assertion below checks the final
            // event.
            encryptDecrypt.Change += (sender, eda) => percent = eda.PercentComplete;

            // The source stays open for reading meanwhile, so EncryptFile must open it in a mode
            // that shares reading.
            using (File.OpenRead(source)) // as another program reading it
                encryptDecrypt.EncryptFile("password", source, encrypted, false);
            Assert.Equal(100, percent);
            Assert.True(EncryptDecryptInfo.IslogIQKeyFile(encrypted));
            // The check tells output from plain input, which the form relies on to choose the
            // direction.
            Assert.False(EncryptDecryptInfo.IslogIQKeyFile(source));

            encryptDecrypt.DecryptFile("password", encrypted, Path.Combine(Dir, "decrypted.bin"), false);
            Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(Path.Combine(Dir, "decrypted.bin")));
        }

        [Fact]
        public void FileErrorsAreReported()
        {
            string source = Write("source.bin", 3000);
            string encrypted = Path.Combine(Dir, "source.llencrypted");
            EncryptDecrypt encryptDecrypt = new EncryptDecrypt();
            encryptDecrypt.EncryptFile("password", source, encrypted, false);

            // A missing source is reported even when overwriting is allowed.
            Assert.Throws<FileException>(() => encryptDecrypt.EncryptFile("password", Path.Combine(Dir, "missing"), encrypted, true));
            Assert.Throws<DestFileExistsException>(() => encryptDecrypt.EncryptFile("password", source, encrypted, false));
            Assert.Throws<NotatypIQFileException>(() => encryptDecrypt.DecryptFile("password", source, Path.Combine(Dir, "plain"), false));

            string destination = Path.Combine(Dir, "decrypted.bin");
            // A wrong password must leave neither the destination nor a "*.llkey.tmp" work file in
            // the directory.
            Assert.Throws<PswdException>(() => encryptDecrypt.DecryptFile("wrong", encrypted, destination, false));
            Assert.False(File.Exists(destination));
            Assert.Empty(Directory.GetFiles(Dir, "*.llkey.tmp"));
        }

        [Fact]
        public void ThreadAbortStopsEncryptingAndRemovesTheWorkFile()
        {
            string source = Write("source.bin", 5000);
            string encrypted = source + EncryptDecryptInfo.fileExtension;
            EncryptDecrypt encryptDecrypt = new EncryptDecrypt();
            // Raises the abort flag from the first progress event, so encryption stops partway
            // through.
            encryptDecrypt.Change += (sender, eda) => EncryptDecrypt.threadAbort = true;

            encryptDecrypt.EncryptFile("password", source, encrypted, false);

            Assert.False(File.Exists(encrypted));
            Assert.Empty(Directory.GetFiles(Dir, "*.llkey.tmp"));
            // EncryptFile clears the flag after stopping; otherwise the next run would stop at
            // once.
            Assert.False(EncryptDecrypt.threadAbort);
        }

        [Fact]
        public void EncryptStringThenDecryptStringNeedsTheSamePassword()
        {
            // Static helpers, no instance; only the same password restores the text.
            string encrypted = EncryptDecrypt.EncryptString("password", "belbeTro logIQKey");

            Assert.Equal("belbeTro logIQKey", EncryptDecrypt.DecryptString("password", encrypted));
            Assert.Throws<PswdException>(() => EncryptDecrypt.DecryptString("another", encrypted));
        }
    }
}
