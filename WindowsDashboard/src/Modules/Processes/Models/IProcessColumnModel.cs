/*
 * Describes one column of the process grid: Guid key, title, tooltip, bound and sort property
 * paths, width, cell alignment and visibility flags.
 */
using System;

namespace WindowsDashboard.Modules.Processes.Models
{
	#region Namespaces

	using Prisarex.Extensions.MVVM.Interfaces;

	#endregion

	public interface IProcessColumnModel : IModelBase, INotify
	{
		#region Public Properties

		Guid Id { get; set; }

		object Configuration { get; set; }

		string[] DependentProperties { get; set; }

		string Title { get; set; }

		string Tooltip { get; set; }

		string PropertyName { get; set; }

		string SortMemberPath { get; set; }

		int Width { get; set; }

		ColumnCellAlignmentType CellAlignment { get; set; }

		bool IsAlwaysVisible { get; set; }

		bool IsVisible { get; set; }

		#endregion
	}

	/// <summary>
	/// Horizontal alignment for a column's cells.
	/// </summary>
	public enum ColumnCellAlignmentType
	{
		Left,
		Center,
		Right
	}
}
