namespace Common.Objects
{
    /// <summary>
    /// One desktop shortcut recorded in the uninstall data.
    /// </summary>
    public class Shortcut
    {
        public string AppId { get; set; }
        public string FilePath { get; set; }
        public UninstallShortcutType Type { get; set; }
        public UninstallDataAppState State { get; set; }
    }
}
