/*
 * Declares one parameterless call that returns an output string.
 */
using Common.Objects;

namespace Common.Interfaces
{
    public interface IUtilLauncher
    {
        string GetOutputString();
    }
}
