namespace Common.Interfaces
{
    /// <summary>
    /// The startup service interface.
    /// </summary>
    public interface IStartupService
    {
        /// <summary>
        /// Gets if launch on OS startup configured.
        /// </summary>
        /// <returns>True if launch on OS startup is configured; otherwise false.</returns> 
        bool GetIsLaunchOnOSStartupConfigured();

        /// <summary>
        /// Sets the launch on OS startup.
        /// </summary>
        /// <param name="launch">if set to <c>true</c> [launch].</param>
        void SetLaunchOnOSStartup(bool launch);
    }
}
