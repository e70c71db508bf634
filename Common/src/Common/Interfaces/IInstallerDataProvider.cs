using System;

namespace Common.Interfaces
{
    /// <summary>
    /// The Installer data provider interface.
    /// </summary>
    public interface IInstallerDataProvider
    {
        /// <summary>
        /// Gets a value indicating whether this instance is product installed.
        /// </summary>
        bool IsProductInstalled { get; }

        /// <summary>
        /// Gets the packed GUID.
        /// </summary>
        string PackedGuid { get; }

        /// <summary>
        /// Gets the product GUID.
        /// </summary>
        Guid ProductGuid { get; }

        /// <summary>
        /// Fixes the repair function.
        /// </summary>
        /// <returns>True if function was successfully fixed; otherwise false.</returns>
        bool FixRepairFunction();

        /// <summary>
        /// Gets the value of property.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>String representation of value of property.</returns>
        string GetPropertyValue(string property);
    }
}
