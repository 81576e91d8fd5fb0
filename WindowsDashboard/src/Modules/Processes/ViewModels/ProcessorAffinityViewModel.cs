/*
 * Edits which CPUs a process may run on. It reads the process's affinity array and shows one
 * checkbox row per entry, checked where the entry is 1. On Okay it writes each checkbox back as 1
 * or 0 into that array, applies it to the process through ProcessController, and stores it on the
 * model.
 */
#region Directives

using System.Collections.ObjectModel;
using Prisarex.Extensions;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Controllers;
using WindowsDashboard.Modules.Processes.Models;

#endregion

namespace WindowsDashboard.Modules.Processes.ViewModels
{
	public class ProcessorAffinityViewModel : PropertiesViewModelBase<IProcessModel>, IProcessorAffinityViewModel
	{
		private readonly int _pid;
		private readonly int[] _affinity;

		public ProcessorAffinityViewModel(IProcessModel currentModel) : base(currentModel)
		{
			_pid = CurrentItem.IDProcess;
			_affinity = CurrentItem.ProcessorAffinity;
			Title = $"Processor Affinity for {CurrentItem.Name} ({_pid})";
			Processors = new ObservableCollection<Processor>();
			SetProcessors();
		}

		public ObservableCollection<Processor> Processors { get; }

		public override void Okay()
		{
			Processors.Apply(processor =>
			{
				// processor.Id is the array index given in SetProcessors, so each checkbox writes
				// back to its own slot.
				_affinity[processor.Id] = processor.IsSelected ? 1 : 0;
			});

			ProcessController.SetProcessorAffinity(_affinity, _pid);
			CurrentItem.ProcessorAffinity = _affinity;
			base.Okay();
		}

		private void SetProcessors()
		{
			Processors.Clear();
			// For example, {1,0,1,1} shows CPU 0 to CPU 3 with CPU 1 unchecked. Any value other
			// than 1 shows as unchecked.
			for (int x = 0; x < _affinity.Length; x++)
				Processors.Add(new Processor(x, $"CPU {x}", (_affinity[x] == 1)));
		}
	}
}
