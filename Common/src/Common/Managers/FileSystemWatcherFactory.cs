/*
 * Builds a watcher for either a directory or a single file, because FileSystemWatcher can only
 * watch directories.
 */
using System.IO;
using Common.Interfaces;

namespace Common.Managers
{
    public class FileSystemWatcherFactory : IFileSystemWatcherFactory
    {
        public IFileSystemWatcher CreateFileSystemWatcher(string path)
        {
            var sourceAttributes = File.GetAttributes(path);

            // A file path such as dir\a.json becomes a watcher on dir filtered to a.json.
            // GetAttributes above throws when the path does not exist.
            if ((sourceAttributes & FileAttributes.Directory) != FileAttributes.Directory)
            {
                return new FileSystemWatcherWrap(Directory.GetParent(path).FullName) { Filter = Path.GetFileName(path) };
            }

            return new FileSystemWatcherWrap(path);
        }
    }
}
