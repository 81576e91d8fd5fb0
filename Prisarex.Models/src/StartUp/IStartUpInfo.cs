/*
 * Adds an executable path, a status path and an enabled flag to IRegistryItem.
 */
using Prisarex.Models.Base;

namespace Prisarex.Models.StartUp
{
    public interface IStartUpInfo : IRegistryItem
    {
       string ExePath { get; set; }

       string StatusPath { get; set; }

       bool IsEnabled { get; set; }
    }
}
