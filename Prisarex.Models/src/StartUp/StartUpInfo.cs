/*
 * Startup entry that extends RegistryItem with an executable path, a status path and an enabled
 * flag.
 */
using Prisarex.Models.Base;

namespace Prisarex.Models.StartUp
{
	public class StartUpInfo : RegistryItem, IStartUpInfo
	{
		public string ExePath { get; set; }

		public string StatusPath { get; set; }

		public bool IsEnabled { get; set; }
	}
}
