using System.IO;

namespace Common.Interfaces
{
    /// <summary>
    /// The PNG icon converter interface.
    /// </summary>
    public interface IPngIconConverter
    {
        /// <summary>
        /// Converts PNG stream input to ICO stream output.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="output">The output.</param>
        /// <returns>True if PNG icon was successfully converted; otherwise false.</returns>
        bool ConvertToIcon(Stream input, Stream output);
    }
}
