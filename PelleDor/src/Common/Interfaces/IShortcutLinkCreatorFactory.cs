/*
 * Returns a list of shortcut link creators rather than a single one.
 */
using System.Collections.Generic;

namespace Common.Interfaces
{
    public interface IShortcutLinkCreatorFactory
    {
        List<IShortcutLinkCreator> GetShortcutLinkCreators();
    }
}
