/*
 * Declares the settable properties of a shortcut (arguments, description, icon, target and working
 * directory), which Save writes out.
 */
namespace Common.Interfaces
{
    public interface IShortcutLink
    {
        string Arguments { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }

        void Save();
    }
}
