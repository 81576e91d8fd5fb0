/*
 * Holds the on/off choices for process data collection as serializable public boolean properties,
 * and ProcessConfig carries it alongside the performance-data settings. Each flag is an
 * auto-property with no initializer, so a new instance has every flag false until a caller sets
 * it.
 */
using System.Runtime.Serialization;

namespace Prisarex.Models.Processes
{
	/// <summary>
	/// Each flag selects whether the matching ProcessDataInfo field is collected.
	/// </summary>
	[DataContract]
	public class ProcessDataConfig : IProcessDataConfig
	{
		/// <summary>
		/// DataContract deserialization runs no constructor, so a flag missing from the serialized
		/// data stays false.
		/// </summary>
		[DataMember]
		public bool Description { get; set; }

		[DataMember]
		public bool CommandLine { get; set; }

		[DataMember]
		public bool ExecutablePath { get; set; }

		[DataMember]
		public bool Handle { get; set; }

		[DataMember]
		public bool KernelModeTime { get; set; }

		[DataMember]
		public bool MaximumWorkingSetSize { get; set; }

		[DataMember]
		public bool MinimumWorkingSetSize { get; set; }

		[DataMember]
		public bool Name { get; set; }

		[DataMember]
		public bool OtherOperationCount { get; set; }

		[DataMember]
		public bool OtherTransferCount { get; set; }

		[DataMember]
		public bool PageFaults { get; set; }

		[DataMember]
		public bool ParentProcessId { get; set; }

		[DataMember]
		public bool ProcessId { get; set; }

		[DataMember]
		public bool ProcessorAffinity { get; set; }

		[DataMember]
		public bool QuotaNonPagedPoolUsage { get; set; }

		[DataMember]
		public bool QuotaPagedPoolUsage { get; set; }

		[DataMember]
		public bool QuotaPeakNonPagedPoolUsage { get; set; }

		[DataMember]
		public bool QuotaPeakPagedPoolUsage { get; set; }

		[DataMember]
		public bool ReadOperationCount { get; set; }

		[DataMember]
		public bool ReadTransferCount { get; set; }

		[DataMember]
		public bool SessionId { get; set; }

		[DataMember]
		public bool Status { get; set; }

		[DataMember]
		public bool WriteOperationCount { get; set; }

		[DataMember]
		public bool WriteTransferCount { get; set; }

		/// <summary>
		/// No DataMember here sets Order, so DataContract serialization writes these members
		/// alphabetically, and moving a property within the class does not change the serialized
		/// order.
		/// </summary>
		[DataMember]
		public bool UserModeTime { get; set; }
	}
}
