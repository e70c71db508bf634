/*
 * Declares OpenGLData as a public class that holds no members.
 */
namespace Common.Utils.Objects
{
    public class OpenGLData
    {
    }
}
