using System.Collections.Generic;

namespace Common.Objects
{
    /// <summary>
    /// What was created on this machine and is removed on uninstall; stored as XML.
    /// </summary>
    public class UninstallData
    {
        public string TaskbarUrl { get; set; }
        public List<string> ExeNames { get; set; }
        public List<Shortcut> Shortcuts { get; set; }
    }
}
