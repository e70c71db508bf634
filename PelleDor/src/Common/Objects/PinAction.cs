/*
 * Pin and unpin actions; every member except None carries a Description holding a slash-prefixed
 * switch string, so a description lookup on None finds no attribute.
 */
using System.ComponentModel;

namespace Common.Objects
{
    public enum PinAction
    {
        None,

        [Description("/pintb")]
        PinToTaskbar,

        [Description("/unpintb")]
        UnpinFromTaskbar,

        [Description("/pinsm")]
        PinToStartMenu,

        [Description("/unpinsm")]
        UnpinFromStartMenu,

        [Description("/sync")]
        Sync,

        [Description("/pinall")]
        PinAll,

        [Description("/unpinall")]
        UnpinAll,

        [Description("/reglgp")]
        RegPolicy,

        [Description("/unreglgp")]
        UnregPolicy
    }
}
