/*
 * Creates a watcher wrapper for a path and returns it as the interface, not as FileSystemWatcher.
 */
namespace Common.Interfaces
{
    public interface IFileSystemWatcherFactory
    {
        IFileSystemWatcher CreateFileSystemWatcher(string path);
    }
}
