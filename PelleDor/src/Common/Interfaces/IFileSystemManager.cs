/*
 * Declares synchronous file and directory operations whose names and parameters mirror System.IO's
 * Directory, File and FileInfo calls, so code can use them through an interface.
 */
using System.IO;

namespace Common.Interfaces
{
    public interface IFileSystemManager
    {
        // SYNC
        DirectoryInfo CreateDirectory(string path);
        void DirectoryDelete(string path, bool recursive);
        bool DirectoryExists(string path);
        string[] DirectoryGetFiles(string path);
        
        void FileDelete(string path);
        bool FileExists(string path);
        long FileInfoLength(string fileName);

        /// <summary>
        /// Returns the base Stream type rather than FileStream; mode, access and share take the
        /// System.IO enums unchanged.
        /// </summary>
        Stream FileOpen(string path, FileMode mode, FileAccess access, FileShare share);
        Stream FileOpenRead(string path);
        Stream FileOpenWrite(string path);

        byte[] FileReadAllBytes(string path);
        string FileReadAllText(string path);

        void FileWriteAllText(string path, string contents);
        void FileWriteAllBytes(string path, byte[] contents);
    }
}
