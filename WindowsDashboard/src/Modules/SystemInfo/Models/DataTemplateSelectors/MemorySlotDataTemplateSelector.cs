/*
 * Chooses the WPF data template for a memory slot, using the filled template when Slot has text
 * and the empty one otherwise.
 */
namespace WindowsDashboard.Modules.SystemInfo.Models.DataTemplateSelectors
{
    public class MemorySlotDataTemplateSelector : System.Windows.Controls.DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            System.Windows.DataTemplate template = null;

            if (item is IMemorySlotModel slot)
            {
                string key = !string.IsNullOrEmpty(slot.Slot) ?
                    "DataTemplateMemorySlot" :
                    "DataTemplateMemorySlotEmpty";
                // Returns null for a non-slot item or a container that is not a FrameworkElement.
                // FindResource throws if the key is not found.
                if (container is System.Windows.FrameworkElement element) template = element.FindResource(key) as System.Windows.DataTemplate;
            }

            return template;
        }
    }

}
