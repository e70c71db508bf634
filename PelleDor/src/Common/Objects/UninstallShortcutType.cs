/*
 * Communicator and Usual are aliases that share the values of Application and Unknown, and both
 * aliases are marked XmlIgnore.
 */
using System.Xml.Serialization;

namespace Common.Objects
{
    public enum UninstallShortcutType
    {
        Unknown,
        Application,
        Playstore,
        [XmlIgnore]
        Communicator = Application,
        [XmlIgnore]
        Usual = Unknown
    }
}
