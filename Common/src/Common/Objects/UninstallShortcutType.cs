using System.Xml.Serialization;

namespace Common.Objects
{
    /// <summary>
    /// The Uninstall shortcut type enumeration.
    /// </summary>
    public enum UninstallShortcutType
    {
        /// <summary>
        /// The unknown shortcut type.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The application shortcut type.
        /// </summary>
        Application = 1,

        /// <summary>
        /// The Playstore shortcut type.
        /// </summary>
        Playstore = 2,

        /// <summary>
        /// The communicator shortcut type: an application shortcut by another name.
        /// </summary>
        [XmlIgnore]
        Communicator = Application,

        /// <summary>
        /// The usual shortcut type, of no known kind: a url or bundle shortcut.
        /// </summary>
        [XmlIgnore]
        Usual = Unknown,
    }
}
