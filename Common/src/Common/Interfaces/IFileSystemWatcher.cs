using System.IO;

namespace Common.Interfaces
{
    /// <summary>
    /// The File system watcher interface.
    /// </summary>
    /// <seealso cref="Common.Interfaces.IDisposableObjectWrap{System.IO.FileSystemWatcher}" />
    public interface IFileSystemWatcher : IDisposableObjectWrap<FileSystemWatcher>
    {
        /// <summary>
        /// Gets or sets the notify filters.
        /// </summary>
        /// <value>The notify filter.</value>
        NotifyFilters NotifyFilter { get; set; }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>The filter.</value>
        string Filter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [enable raising events].
        /// </summary>
        /// <value><c>true</c> if [enable raising events]; otherwise, <c>false</c>.</value>
        bool EnableRaisingEvents { get; set; }

        /// <summary>Occurs when a change is made to a file or directory.</summary>
        event FileSystemEventHandler Changed;
    }
}
