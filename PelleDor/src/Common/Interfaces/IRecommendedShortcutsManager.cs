/*
 * Declares a single call with no arguments and no result that creates the recommended shortcuts.
 */
namespace Common.Interfaces
{
    public interface IRecommendedShortcutsManager
    {
        void CreateRecommendedShortcuts();
    }
}
