using System.Collections.Generic;

namespace Common.Interfaces
{
    /// <summary>
    /// The Shortcut link creator factory interface.
    /// </summary>
    public interface IShortcutLinkCreatorFactory
    {
        /// <summary>
        /// Gets the shortcut link creators.
        /// </summary>
        /// <returns>List of <see cref="IShortcutLinkCreator"/> instances.</returns>
        List<IShortcutLinkCreator> GetShortcutLinkCreators();
    }
}
