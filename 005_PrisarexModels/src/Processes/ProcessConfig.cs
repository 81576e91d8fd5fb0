using System.Runtime.Serialization;

namespace Prisarex.Models.Processes
{
	/// <summary>
	/// The properties are getter-only and no parameterless constructor exists; DataContract
	/// deserialization may not populate them as a settable type would.
	/// </summary>
	[DataContract]
	public class ProcessConfig : IProcessConfig
	{
		// constructors
		public ProcessConfig(ProcessDataConfig processDataConfig, ProcessPerfDataConfig processPerfDataConfig)
		{
			ProcessDataConfig = processDataConfig;
			ProcessPerfDataConfig = processPerfDataConfig;
		}

		// properties
		[DataMember]
		public ProcessDataConfig ProcessDataConfig { get; }

		[DataMember]
		public ProcessPerfDataConfig ProcessPerfDataConfig { get; }
	}
}
