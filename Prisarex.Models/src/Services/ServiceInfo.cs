/*
 * Serializable snapshot of one service: its names, binary path, account and hosting process id,
 * and whether it accepts pause or stop.
 */
using System.Runtime.Serialization;

namespace Prisarex.Models.Services
{
	[DataContract]
	public class ServiceInfo : IServiceInfo
	{
		[DataMember]
		public bool AcceptPause { get; set; }

		[DataMember]
		public bool AcceptStop { get; set; }

		[DataMember]
		public string DisplayName { get; set; }

		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string PathName { get; set; }

		[DataMember]
		public int ProcessId { get; set; }

		/// <summary>
		/// StartMode, State and ServiceType are free text, not enums, so any comparison depends on
		/// the exact strings supplied.
		/// </summary>
		[DataMember]
		public string StartMode { get; set; }

		[DataMember]
		public string StartName { get; set; }

		[DataMember]
		public string State { get; set; }

		[DataMember]
		public string ServiceType { get; set; }

		[DataMember]
		public bool IsDelayedAutoStart { get; set; }
	}
}
