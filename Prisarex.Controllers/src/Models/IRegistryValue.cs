/*
 * Describes one registry value: its kind, its data and an optional security descriptor.
 */
using System.Security.AccessControl;
using Microsoft.Win32;

namespace Prisarex.Controllers.Models
{
    public interface IRegistryValue
    {
        RegistryValueKind ValueKind { get; set; }

        object Value { get; set; }

        RegistrySecurity Security { get; set; }
    }
}
