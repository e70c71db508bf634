using System;
using System.IO;

namespace Common.Tests
{
    /// <summary>
    /// A new empty folder, deleted with everything in it on dispose.
    /// </summary>
    public sealed class TempDir : IDisposable
    {
        public TempDir()
        {
            Path = Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName())).FullName;
        }

        public string Path { get; }

        public string this[string relativePath] => System.IO.Path.Combine(Path, relativePath);

        public void Dispose()
        {
            Directory.Delete(Path, true);
        }
    }
}
