/*
 * Fluent contract for building WMI query text from mapped properties and clause strings; Build
 * returns the text, and Update changes the settings before rebuilding.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Prisarex.WMI.Framework
{
	public interface IWmiQueryBuilder<T>
	{
		IList<IWmiQueryItem> Properties { get; }

		IList<string> Clauses { get; }

		string Query { get; }

		IWmiQueryBuilder<T> AddProperty<TProperty>(Expression<Func<T, TProperty>> expression, string wmiProperty);

		IWmiQueryBuilder<T> AddClause(string clause);

		string Build();

	    void Update<TConfig>(TConfig config, int interval = 2);
    }
}
