using System.IO;

namespace Common.Interfaces
{
    /// <summary>
    /// The File system manager interface.
    /// </summary>
    public interface IFileSystemManager
    {
        /// <summary>
        /// Creates the directory.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The directory information.</returns>
        DirectoryInfo CreateDirectory(string path);

        /// <summary>
        /// Directories the delete.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="recursive">if set to <c>true</c> [recursive].</param>
        void DirectoryDelete(string path, bool recursive);

        /// <summary>
        /// Directories the exists.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>True if directory exists; otherwise false.</returns>
        bool DirectoryExists(string path);

        /// <summary>
        /// Gets the directories.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>List of paths of files inside of directory.</returns>
        string[] DirectoryGetFiles(string path);

        /// <summary>
        /// Files the delete.
        /// </summary>
        /// <param name="path">The path.</param>
        void FileDelete(string path);

        /// <summary>
        /// Files the exists.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>True if file exists; otherwise false.</returns>
        bool FileExists(string path);

        /// <summary>
        /// Gets the length of a file.
        /// </summary>
        /// <param name="fileName">The name.</param>
        /// <returns>The file length size. If fileName is directory returns -1.</returns>
        long FileInfoLength(string fileName);

        /// <summary>
        /// Files the open.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="access">The access.</param>
        /// <param name="share">The share.</param>
        /// <returns>The file stream.</returns>
        Stream FileOpen(string path, FileMode mode, FileAccess access, FileShare share);

        /// <summary>
        /// Files the open read.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The file stream.</returns>
        Stream FileOpenRead(string path);

        /// <summary>
        /// Files the open write.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The file stream.</returns>
        Stream FileOpenWrite(string path);

        /// <summary>
        /// Files the read all bytes.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The array of byte values.</returns>
        byte[] FileReadAllBytes(string path);

        /// <summary>
        /// Files the read all text.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>File string contents.</returns>
        string FileReadAllText(string path);

        /// <summary>
        /// Files the write all text.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="contents">The contents.</param>
        void FileWriteAllText(string path, string contents);

        /// <summary>
        /// Files the write all bytes.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="contents">The contents.</param>
        void FileWriteAllBytes(string path, byte[] contents);
    }
}
