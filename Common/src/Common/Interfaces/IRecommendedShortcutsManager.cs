namespace Common.Interfaces
{
    /// <summary>
    /// The Recommended shortcuts manager interface.
    /// </summary>
    public interface IRecommendedShortcutsManager
    {
        /// <summary>
        /// Creates the recommended shortcuts.
        /// </summary>
        void CreateRecommendedShortcuts();
    }
}
