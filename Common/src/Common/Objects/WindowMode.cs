namespace Common.Objects
{
    /// <summary>
    /// The Window mode enumeration.
    /// </summary>
    public enum WindowMode
    {
        /// <summary>
        /// The window mode.
        /// </summary>
        Window,
        
        /// <summary>
        /// The fullscreen mode.
        /// </summary>
        Fullscreen
    }
}
