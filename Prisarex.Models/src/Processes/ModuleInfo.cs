/*
 * Serializable record of one module loaded in a process: its path, base address, handle and owning
 * process id, plus the inherited counters.
 */
using System.Runtime.Serialization;

namespace Prisarex.Models.Processes
{
	[DataContract]
	public class ModuleInfo : ProcessInfoBase, IModuleInfo
	{
		[DataMember]
		public string FilePath { get; set; }

		[DataMember]
		public ulong BaseAddress { get; set; }

		[DataMember]
		public int Handle { get; set; }

		[DataMember]
		public int ProcessId { get; set; }
	}
}
