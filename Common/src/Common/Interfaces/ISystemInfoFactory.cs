namespace Common.Interfaces
{
    /// <summary>
    /// The system information factory interface.
    /// </summary>
    public interface ISystemInfoFactory
    {
        /// <summary>
        /// Gets the system information.
        /// </summary>
        /// <returns>The <see cref="ISystemInfo"/> instance.</returns>
        ISystemInfo GetSystemInfo();
    }
}
