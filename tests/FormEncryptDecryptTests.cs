/*
 * Drives FormEncryptDecrypt.Run directly on the test thread, without the button or a worker
 * thread, and checks the messages it returns and the files it leaves behind.
 */
using System.IO;
using belbeTro.Encrypting;
using Xunit;

namespace belbeTro.Tests
{
    public class FormEncryptDecryptTests : TempDirTest
    {
        [Fact]
        public void ADirectoryIsEncryptedThenDecryptedAndUnzippedBack()
        {
            string dir = Path.Combine(Dir, "dir");
            Write("dir/a.bin", 2000);
            Write("dir/sub/b.bin", 3000);

            // The destination matches what the constructor proposes for a directory.
            Assert.Equal(belbeTro_logIQKey.actionCompletedSuccessfully, new FormEncryptDecrypt(dir).Run("password", dir + ".zip.llencrypted", false, false));
            // Moves the source away so the unzip must recreate "dir" from the archive alone.
            Directory.Move(dir, Path.Combine(Dir, "source"));
            // The ".zip" destination makes UnzipFolder return `dir`, and unzip true deletes the
            // decrypted archive afterwards.
            string message = new FormEncryptDecrypt(dir + ".zip.llencrypted").Run("password", dir + ".zip", false, true);

            Assert.EndsWith(belbeTro_logIQKey.TheDecryptedFilesOrDirs_ + dir, message);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Dir, "source/a.bin")), File.ReadAllBytes(Path.Combine(dir, "a.bin")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(Dir, "source/sub/b.bin")), File.ReadAllBytes(Path.Combine(dir, "sub/b.bin")));
            // Only the encrypted file remains: both the temporary archive and the decrypted .zip
            // have been deleted.
            Assert.Equal(new[] { dir + ".zip.llencrypted" }, Directory.GetFiles(Dir));
        }

        [Fact]
        public void AFileIsEncryptedThenDecryptedOnlyWithItsPassword()
        {
            string file = Write("a.bin", 4000);
            new FormEncryptDecrypt(file).Run("password", file + ".llencrypted", false, false);
            FormEncryptDecrypt decrypt = new FormEncryptDecrypt(file + ".llencrypted");
            string destination = Path.Combine(Dir, "decrypted.bin");

            // One form instance serves several runs; a failed run must not leave a destination
            // behind.
            Assert.Equal(belbeTro_logIQKey.InvalidPassword, decrypt.Run("wrong", destination, false, false));
            Assert.False(File.Exists(destination));
            Assert.Equal(belbeTro_logIQKey.actionCompletedSuccessfully, decrypt.Run("password", destination, false, false));
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(destination));
            // A destination in a missing folder ends as some message other than success instead of
            // an exception.
            Assert.NotEqual(belbeTro_logIQKey.actionCompletedSuccessfully, decrypt.Run("password", Path.Combine(Dir, "missing", "a.bin"), false, false));
        }
    }
}
