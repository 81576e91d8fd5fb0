/*
 * Four settable text fields for a base board: manufacturer, product, serial number and version.
 */
namespace Prisarex.Models.SystemInformation
{ 
    public interface IBaseBoardInfo
    {
       string Manufacturer { get; set; }
       string Product { get; set; }
       string SerialNumber { get; set; }
       string Version { get; set; }
    }
}
