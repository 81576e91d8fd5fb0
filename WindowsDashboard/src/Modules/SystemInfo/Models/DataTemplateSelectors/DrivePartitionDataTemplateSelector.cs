/*
 * Chooses the WPF data template for a disk partition item, giving bootable partitions one template
 * and all others another.
 */
namespace WindowsDashboard.Modules.SystemInfo.Models.DataTemplateSelectors
{
    public class DrivePartitionDataTemplateSelector : System.Windows.Controls.DataTemplateSelector
    {
		public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            System.Windows.DataTemplate template = null;

            if (item is IDiskPartitionModel partition)
            {
				string key = partition.IsBootable ?
                    "DataTemplateDrivePartBootable" :
				    "DataTemplateDrivePartStandard";
				// Returns null for a non-partition item or a container that is not a
				// FrameworkElement. FindResource throws if the key is not found.
				if (container is System.Windows.FrameworkElement element) template = element.FindResource(key) as System.Windows.DataTemplate;
            }

            return template;
        }
    }
}
