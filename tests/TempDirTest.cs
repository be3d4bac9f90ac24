using System;
using System.IO;
using Xunit;

// EncryptDecrypt.threadAbort is static: no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace belbeTro.Tests
{
    /// <summary>
    /// Gives each test a new directory of its own, removed after it.
    /// </summary>
    public abstract class TempDirTest : IDisposable
    {
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        protected TempDirTest()
        {
            Directory.CreateDirectory(Dir);
        }

        protected string Write(string name, int length)
        {
            byte[] bytes = new byte[length];
            // Seeded with the length, so equal lengths give equal bytes.
            new Random(length).NextBytes(bytes);
            string file = Path.Combine(Dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, bytes);
            return file;
        }

        public void Dispose()
        {
            // Recursive, so whatever a failed test left behind is removed too.
            Directory.Delete(Dir, true);
        }
    }
}
