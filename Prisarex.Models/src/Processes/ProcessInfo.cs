/*
 * Pairs a process's data record with its performance record. Both are created in the constructor
 * and are read-only, so neither starts out null.
 */
namespace Prisarex.Models.Processes
{
	public class ProcessInfo : IProcessInfo
	{
		public ProcessInfo()
		{
			ProcessDataInfo = new ProcessDataInfo();
			ProcessPerfDataInfo = new ProcessPerfDataInfo();
		}

		public IProcessDataInfo ProcessDataInfo { get; }

		public IProcessPerfDataInfo ProcessPerfDataInfo { get; }
	}
}
