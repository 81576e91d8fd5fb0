/*
 * Layout choices for the CPU graphs, selected through CurrentGraphSetting on the performance view
 * model.
 */
namespace WindowsDashboard.Modules.Performance.Models
{
	public enum PerformanceGraphSetting
	{
		AllCpus,
		OneRow,
		OneCpu,
		TwoCpus,
		FourCpus,
		EightCpus
	}
}
