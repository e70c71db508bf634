/*
 * Reports installer data for one product: an installed flag, its GUID both as a Guid and as a
 * packed string, property lookup and a repair call.
 */
using System;

namespace Common.Interfaces
{
    public interface IInstallerDataProvider
    {
        bool IsProductInstalled { get; }

        string PackedGuid { get; }
        Guid ProductGuid { get; }

        bool FixRepairFunction();

        string GetPropertyValue(string property);
    }
}
