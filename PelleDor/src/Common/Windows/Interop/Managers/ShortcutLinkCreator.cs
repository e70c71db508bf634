using System.IO;
using Common.Interfaces;

namespace Common.Windows.Interop.Managers
{
    /// <summary>
    /// Makes and opens .lnk files through <see cref="ShortcutLink"/>, with no COM.
    /// </summary>
    public class ShortcutLinkCreator : IShortcutLinkCreator
    {
        public IShortcutLink CreateShortcutLink(string shortcutPath)
        {
            return new ShortcutLink(shortcutPath);
        }

        /// <summary>
        /// Null where no file is.
        /// </summary>
        public IShortcutLink GetExistingShortcutLink(string shortcutPath)
        {
            return File.Exists(shortcutPath) ? ShortcutLink.Load(shortcutPath) : null;
        }
    }
}
