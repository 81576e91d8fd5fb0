/*
 * Processor-affinity dialog for one process. It builds its view model from that process and closes
 * when the view model raises WindowClosed.
 */
using System.Management;
using System.Windows;

using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Modules.Processes.ViewModels;


namespace WindowsDashboard.Modules.Processes.Views
{
    public partial class ProcessorAffinityView : PropertiesViewBase
    {
        public ProcessorAffinityView(IProcessModel currentProcess)
            : base(true, false)
        {
            var vm = new ProcessorAffinityViewModel(currentProcess);
            DataContext = vm;
            InitializeComponent();

            vm.WindowClosed += delegate { Close(); };
        }
    }

}
