/*
 * Serializable summary of the computer: time zone, host, domain and NetBIOS names, maker and
 * model, owner, roles, status, system type, and daylight-saving flags.
 */
using System.Runtime.Serialization;

namespace Prisarex.Models.SystemInformation
{
	[DataContract]
	public class SystemInfo : ISystemInfo
	{
		[DataMember]
		public string CurrentTimeZone { get; set; }

		[DataMember]
		public string DnsHostName { get; set; }

		[DataMember]
		public string Domain { get; set; }

		/// <summary>
		/// DomainRole is a raw int, not an enum, so its meaning depends on the source that filled
		/// it.
		/// </summary>
		[DataMember]
		public int DomainRole { get; set; }

		[DataMember]
		public string Manufacturer { get; set; }

		[DataMember]
		public string Model { get; set; }

		[DataMember]
		public string NetBiosName { get; set; }

		[DataMember]
		public string PrimaryOwner { get; set; }

		[DataMember]
		public string[] Roles { get; set; }

		[DataMember]
		public string Status { get; set; }

		[DataMember]
		public string SystemType { get; set; }

		[DataMember]
		public bool IsDstInEffect { get; set; }

		[DataMember]
		public bool IsDstSupported { get; set; }
	}
}
