using Common.Utils.Objects;

namespace Common.Interfaces
{
    /// <summary>
    /// The system information interface.
    /// </summary>
    public interface ISystemInfo
    {
        /// <summary>
        /// Gets the CPU.
        /// </summary>
        /// <value>The CPU.</value>
        string Cpu { get; }
        
        /// <summary>
        /// Gets the ram.
        /// </summary>
        /// <value>The ram.</value>
        string Ram { get; }
        
        /// <summary>
        /// Gets the GPU.
        /// </summary>
        /// <value>The GPU.</value>
        string Gpu { get; }
        
        /// <summary>
        /// Gets the operating system.
        /// </summary>
        /// <value>The operating system.</value>
        string OS { get; }

        /// <summary>
        /// Gets the name of the operating system friendly.
        /// </summary>
        /// <value>The name of the operating system friendly.</value>
        string OSFriendlyName { get; }

        /// <summary>
        /// Gets the operating system architecture.
        /// </summary>
        /// <value>The operating system architecture.</value>
        string OSArchitecture { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is 64 bit operating system.
        /// </summary>
        /// <value><c>true</c> if this instance is 64 bit operating system; otherwise, <c>false</c>.</value>
        bool Is64BitOS { get; }

        /// <summary>
        /// Gets the HDD free space.
        /// </summary>
        /// <value>The HDD free space.</value>
        string HddFreeSpace { get; }
        
        /// <summary>
        /// Gets the sound.
        /// </summary>
        /// <value>The sound.</value>
        string Sound { get; }

        /// <summary>
        /// Gets a value indicating whether virtualization is enabled.
        /// </summary>
        /// <value><c>true</c> if virtualization is enabled; otherwise, <c>false</c>.</value>
        bool? IsVirtualizationEnabled { get; }

        /// <summary>
        /// Gets the open gl.
        /// </summary>
        /// <value>The open gl.</value>
        OpenGLData OpenGL { get; }

        /// <summary>
        /// Gets the ram available.
        /// </summary>
        /// <value>The ram available.</value>
        double RamAvailable { get; }
        
        /// <summary>
        /// Gets the CPU usage.
        /// </summary>
        /// <value>The CPU usage.</value>
        string CpuUsage { get; }
        
        /// <summary>
        /// Gets the ram free.
        /// </summary>
        /// <value>The ram free.</value>
        string RamFree { get; }

        /// <summary>
        /// Gets the .NET versions.
        /// </summary>
        /// <value>The .NET versions.</value>
        string DotNetVersions { get; }
        
        /// <summary>
        /// Gets the virtualization data.
        /// </summary>
        /// <value>The virtualization data.</value>
        string VirtualizationData { get; }
        
        /// <summary>
        /// Gets or sets the bandwidth.
        /// </summary>
        /// <value>The bandwidth.</value>
        string Bandwidth { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance has .NET framework 4.5.1.
        /// </summary>
        /// <value><c>true</c> if this instance has .NET framework 4.5.1; otherwise, <c>false</c>.</value>
        bool HasDotNetFramework451 { get; }
    }
}
