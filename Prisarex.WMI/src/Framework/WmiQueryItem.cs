/*
 * Plain holder for one pairing of a model property with a WMI property.
 */
namespace Prisarex.WMI.Framework
{
    public class WmiQueryItem : IWmiQueryItem
    {
        public string PropertyName { get; set; }

        public string WmiPropertyName { get; set; }

        public bool IsActive { get; set; }

        public WmiQueryItem(string propertyName, string wmiPropertyName, bool isActive = true)
        {
            PropertyName = propertyName;
			WmiPropertyName = wmiPropertyName;
	        // isActive defaults to true, so items added through AddProperty are selected until a
	        // config update turns them off.
	        IsActive = isActive;
        }
    }
}
