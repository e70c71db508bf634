/*
 * Exposes a FileSystemWatcher through IFileSystemWatcher. The constructor hands a new watcher to
 * DisposableObjectWrapBase, and each member reads or writes that watcher through WrappedObject.
 */
using System.IO;
using Common.Helpers;
using Common.Interfaces;

namespace Common.Managers
{
    public class FileSystemWatcherWrap : DisposableObjectWrapBase<FileSystemWatcher>, IFileSystemWatcher
    {
        public NotifyFilters NotifyFilter
        {
            get => WrappedObject.NotifyFilter;
            set => WrappedObject.NotifyFilter = value;
        }

        public event FileSystemEventHandler Changed
        {
            // Handlers are attached to the inner watcher itself and fire only after
            // EnableRaisingEvents is set to true.
            add => WrappedObject.Changed += value;
            remove => WrappedObject.Changed -= value;
        }

        public string Filter
        {
            get => WrappedObject.Filter;
            set => WrappedObject.Filter = value;
        }

        public bool EnableRaisingEvents
        {
            get => WrappedObject.EnableRaisingEvents;
            set => WrappedObject.EnableRaisingEvents = value;
        }

        /// <summary>
        /// FileSystemWatcher throws ArgumentException here when the directory does not exist.
        /// </summary>
        public FileSystemWatcherWrap(string path) : base(new FileSystemWatcher(path))
        {
        }
    }
}
