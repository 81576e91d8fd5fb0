/*
 * Declares one event log entry as a model whose settable properties pair raw values with display
 * strings, such as a formatted record number and tooltips.
 */
using System;
using Prisarex.Extensions.MVVM.Interfaces;

namespace WindowsDashboard.Modules.Events.Models
{
	using static WindowsDashboard.Enums;
	using Base.Models;

	/// <summary>
	/// An event log entry; TypeOrdinal gives a sort order for Type.
	/// </summary>
	public interface IEventModel : IModelBase
	{
		int RecordNumber { get; set; }

		string RecordNumberFormatted { get; set; }
		
		string LogFile { get; set; }

		/// <summary>
		/// TypeName and TypeTooltip are separate settable strings, so nothing in this contract
		/// keeps them in step with Type.
		/// </summary>
		EventTypes Type { get; set; }

		int TypeOrdinal { get; set; }

		string TypeName { get; set; }

		string TypeTooltip { get; set; }

		DateTime TimeGenerated { get; set; }

		int EventCode { get; set; }

		string SourceName { get; set; }

		string InsertionStrings { get; set; }

		string Message { get; set; }
		
		string MessageTooltip { get; set; }
	}
}
