namespace Common.Interfaces
{
    /// <summary>
    /// The File system watcher factory interface.
    /// </summary>
    public interface IFileSystemWatcherFactory
    {
        /// <summary>
        /// Creates the file system watcher.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>Instance of file system watcher.</returns>
        IFileSystemWatcher CreateFileSystemWatcher(string path);
    }
}
