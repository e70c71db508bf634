/*
 * Exposes a wrapped FileSystemWatcher's notify filter, file filter, event switch and Changed
 * event, and gets disposal from the wrapper contract.
 */
using System.IO;

namespace Common.Interfaces
{
    public interface IFileSystemWatcher : IDisposableObjectWrap<FileSystemWatcher>
    {
        NotifyFilters NotifyFilter { get; set; }
        string Filter { get; set; }
        bool EnableRaisingEvents { get; set; }
        event FileSystemEventHandler Changed;
    }
}
