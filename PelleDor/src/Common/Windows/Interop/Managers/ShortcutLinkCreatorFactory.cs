/*
 * Each call returns a new list holding one ShortcutLinkCreator, so any caller that walks the
 * creators reaches only that one.
 */
using System.Collections.Generic;
using Common.Interfaces;

namespace Common.Windows.Interop.Managers
{
    public class ShortcutLinkCreatorFactory : IShortcutLinkCreatorFactory
    {
        public List<IShortcutLinkCreator> GetShortcutLinkCreators()
        {
            return new List<IShortcutLinkCreator> { new ShortcutLinkCreator() };
        }
    }
}
