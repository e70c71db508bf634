/*
 * Converts the data in an input stream to an icon written to an output stream, and returns whether
 * this succeeded.
 */
using System.IO;

namespace Common.Interfaces
{
    public interface IPngIconConverter
    {
        bool ConvertToIcon(Stream input, Stream output);
    }
}
