/*
 * Serializable record of one installed update, with all six fields held as strings. InstalledOn is
 * text, not a DateTime, so sorting by it compares characters.
 */
using System.Runtime.Serialization;

namespace Prisarex.Models.Updates
{
	[DataContract]
	public class UpdateInfo : IUpdateInfo
	{
		[DataMember]
		public string HotFixId { get; set; }

		[DataMember]
		public string ServicePackInEffect { get; set; }

		[DataMember]
		public string InstalledOn { get; set; }

		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public string Caption { get; set; }

		[DataMember]
		public string InstalledBy { get; set; }
	}
}
