namespace Common.Interfaces
{
    /// <summary>
    /// The Util launcher interface.
    /// </summary>
    public interface IUtilLauncher
    {
        /// <summary>
        /// Gets the output string.
        /// </summary>
        /// <returns>The string contents of map file.</returns>
        string GetOutputString();
    }
}
