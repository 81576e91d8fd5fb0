/*
 * Simple property holder that the registry reader returns through the interface; the Security
 * property is never filled.
 */
using System.Security.AccessControl;
using Microsoft.Win32;

namespace Prisarex.Controllers.Models
{
    internal class RegistryValue : IRegistryValue
    {
        public RegistryValueKind ValueKind { get; set; }

        public object Value { get; set; }

        public RegistrySecurity Security { get; set; }        
    }
}
