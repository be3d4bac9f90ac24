/*
 * Checks ZipHelper: a directory is zipped into a uniquely named archive beside it and unzipped
 * back byte for byte, and a single file is zipped only when asked. Progress is watched through the
 * Change event.
 */
using System.IO;
using System.Text.RegularExpressions;
using belbeTro.ZipHelper;
using Xunit;

namespace belbeTro.Tests
{
    public class ZipHelperTests : TempDirTest
    {
        [Fact]
        public void ADirectoryIsZippedBesideItselfAndUnzippedBack()
        {
            Write("dir/a.bin", 2000);
            Write("dir/sub/b.bin", 3000);
            ZipHelper.ZipHelper zipHelper = new ZipHelper.ZipHelper();
            float percent = 0;
            zipHelper.Change += (sender, zha) => percent = zha.PercentComplete;

            // Directory mode with no file; the archive lands in the directory's parent, named
            // after the directory plus a 36-character GUID and the given suffix.
            FileInfo archive = zipHelper.CreateZipArchive(true, null, new DirectoryInfo(Path.Combine(Dir, "dir")), true, "belbeTroZip");
            Assert.Equal(Dir, archive.DirectoryName);
            Assert.Matches(new Regex("^dir[0-9a-f-]{36}belbeTroZip\\.zip$"), archive.Name);
            Assert.True(zipHelper.IsArchiveADirectory(archive.FullName));

            percent = 0;
            // Unzips into "out" and must report 100 percent at the end.
            zipHelper.UnzipFile(archive, Path.Combine(Dir, "out"), true);
            Assert.Equal(100, percent);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Dir, "dir/a.bin")), File.ReadAllBytes(Path.Combine(Dir, "out/a.bin")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(Dir, "dir/sub/b.bin")), File.ReadAllBytes(Path.Combine(Dir, "out/sub/b.bin")));
        }

        [Fact]
        public void AFileIsZippedOnlyWhenZipItIsTrue()
        {
            FileInfo file = new FileInfo(Write("a.bin", 2000));
            ZipHelper.ZipHelper zipHelper = new ZipHelper.ZipHelper();

            // zipIt true gives a single-file archive that is not marked as a directory.
            FileInfo archive = zipHelper.CreateZipArchive(false, file, null, true, "belbeTroZip");
            Assert.EndsWith("belbeTroZip.zip", archive.Name);
            Assert.False(zipHelper.IsArchiveADirectory(archive.FullName));
            // Opening exclusively fails if CreateZipArchive left the archive open.
            using (File.Open(archive.FullName, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { } // not left open

            // zipIt false returns the original file instead of making an archive.
            Assert.Equal(file.FullName, zipHelper.CreateZipArchive(false, file, null, false, "belbeTroZip").FullName);
            // Only a.bin and the one archive exist, so the second call wrote nothing.
            Assert.Equal(2, Directory.GetFileSystemEntries(Dir).Length);
        }
    }
}
