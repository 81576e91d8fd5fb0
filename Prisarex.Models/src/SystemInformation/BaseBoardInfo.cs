/*
 * Plain record of the base board's manufacturer, product, serial number and version, with no
 * data-contract attributes.
 */
namespace Prisarex.Models.SystemInformation
{
	public class BaseBoardInfo : IBaseBoardInfo
	{
		public string Manufacturer { get; set; }
		public string Product { get; set; }
		public string SerialNumber { get; set; }
		public string Version { get; set; }
	}
}
