namespace Common.Interfaces
{
    /// <summary>
    /// The Shortcut link interface.
    /// </summary>
    public interface IShortcutLink
    {
        /// <summary>
        /// Gets or sets the arguments.
        /// </summary>
        /// <value>The arguments.</value>
        string Arguments { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the icon location.
        /// </summary>
        /// <value>The icon location.</value>
        string IconLocation { get; set; }

        /// <summary>
        /// Gets or sets the target path.
        /// </summary>
        /// <value>The target path.</value>
        string TargetPath { get; set; }

        /// <summary>
        /// Gets or sets the working directory.
        /// </summary>
        /// <value>The working directory.</value>
        string WorkingDirectory { get; set; }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        void Save();
    }
}
