/*
 * Either creates a new shortcut link at a path or opens the one that already exists there.
 */
namespace Common.Interfaces
{
    public interface IShortcutLinkCreator
    {
        IShortcutLink CreateShortcutLink(string shortcutPath);
        IShortcutLink GetExistingShortcutLink(string shortcutPath);
    }
}
