/*
 * Read-only view of hardware and OS facts, mostly as strings; Bandwidth is the only member that
 * can be set.
 */
using Common.Utils.Objects;

namespace Common.Interfaces
{
    public interface ISystemInfo
    {
        string         Cpu                 { get; }
        string         Ram                 { get; }
        string         Gpu                 { get; }
        string         OS                  { get; }
        string         OSFriendlyName      { get; }
        string         OSArchitecture      { get; }

        bool           Is64BitOS           { get; }
        string         HddFreeSpace        { get; }
        string         Sound               { get; }
        /// <summary>
        /// Nullable like the virtualization checks in IPlatformUtility, so it can also hold an
        /// undetermined state.
        /// </summary>
        bool?          IsVirtualizationEnabled            { get; }
        OpenGLData     OpenGL              { get; }
        /// <summary>
        /// RamAvailable is the only double here; Ram and RamFree are strings.
        /// </summary>
        double         RamAvailable        { get; }

        string         CpuUsage            { get; }

        string         RamFree             { get; }
        string         DotNetVersions      { get; }
        string         VirtualizationData  { get; }

        string Bandwidth { get; set; }
        bool HasDotNetFramework451 { get; }
    }
}
