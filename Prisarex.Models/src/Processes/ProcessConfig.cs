using System.Runtime.Serialization;

namespace Prisarex.Models.Processes
{
	/// <summary>
	/// The setters are private and no parameterless constructor exists; DataContract
	/// deserialization fills both properties without calling a constructor.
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
		public ProcessDataConfig ProcessDataConfig { get; private set; }

		[DataMember]
		public ProcessPerfDataConfig ProcessPerfDataConfig { get; private set; }
	}
}
