using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Prisarex.Extensions;

//https://msdn.microsoft.com/en-us/library/ms257359(v=vs.110).aspx
//https://msdn.microsoft.com/en-us/library/aa394606(v=vs.85).aspx

namespace Prisarex.WMI.Framework
{
	internal class WmiQueryBuilder<T> : IWmiQueryBuilder<T>
	{
		#region Properties

		public IList<IWmiQueryItem> Properties { get; }

		public IList<string> Clauses { get; }

		public string Query { get; private set; }

		#endregion

		#region Fields

		private readonly string _wmiClass;

		private readonly bool _isPushQuery;

		private int _pollingInterval;

		#endregion

		#region Methods

		//------------------------------Constructor---------------------------------\\

		public WmiQueryBuilder(string wmiClass, bool isPushQuery = false, int interval = 0)
		{
			//Set defaults
			_wmiClass = wmiClass;
			_isPushQuery = isPushQuery;
			_pollingInterval = interval;
			Properties = new List<IWmiQueryItem>();
			Clauses = new List<string>();
		}

		//----------------------------Query Building--------------------------------\\

		public IWmiQueryBuilder<T> AddProperty<TProperty>(Expression<Func<T, TProperty>> expression, string wmiProperty)
		{
			//Get the property name from the expression
			var name = expression.GetPropertyName();

			//Add the item to the query
			Properties.Add(new WmiQueryItem(name, wmiProperty));

			return this;
		}

		public IWmiQueryBuilder<T> AddClause(string clause)
		{
			Clauses.Add(clause);
			return this;
		}

		public string Build()
		{
			Query = !_isPushQuery ? BuildPullQuery() : BuildPushQuery();
			return Query;
		}

		public void Update<TConfig>(TConfig config, int interval = 2) 
		{
		    _pollingInterval = interval;

		    //Create the dictionary of readable properties
		    var dict = config.GetType().GetProperties().Where(p => p.CanRead)
                .ToDictionary(p => p.Name, p => p.GetValue(config, null));

            //Update the active state of the given wmi properties and update the query
		    for (var i = 0; i < dict.Count; i++)
		    {
		        var pair = dict.ElementAt(i);
                // Every config property is converted with Convert.ToBoolean, so each readable
                // property must hold a value convertible to bool; matching is by exact,
                // case-sensitive property name.
                Properties.Where(p => p.PropertyName.Equals(pair.Key)).Apply(q => q.IsActive = Convert.ToBoolean(pair.Value));
		    }

		    // Rebuilds the query so the changed active flags take effect immediately.
		    Build();
		}
		#endregion

		#region Helpers

        //We could also retrieve all the object properties and intersect, this won't care about disparity between fields and results.
		private string BuildPullQuery()
		{
            var query = "SELECT ";

            //Add selectors, foreach other than last add ','
            var activeProperties = Properties.Where(p => p.IsActive).ToList();
            // With no active properties the select list is empty, giving "SELECT  FROM class",
            // which WMI rejects.
            foreach (var item in activeProperties)
            {
                query += item.WmiPropertyName;

                // Comparing against Last() by Equals means a duplicate item in the list would
                // suppress the separator early.
                if (!item.Equals(activeProperties.Last()))
                    query += ", ";
            }

            //From Table
            query += $" FROM {_wmiClass}";

            //If there is clauses
            if (Clauses.Any())
                query += " WHERE";

			//Add clauses, foreach other than last add 'AND'
		    foreach (var clause in Clauses)
			{
				// Each clause is wrapped in parentheses so an OR inside one clause cannot bind
				// across the AND joining it to the next.
				query += $" ({clause})";

                // Two identical clause strings would both match Last(), dropping an AND between
                // them.
                if (!clause.Equals(Clauses.Last()))
                    query += " AND";
            }

            return query;
		}

		private string BuildPushQuery()
		{
		    // WITHIN needs a positive number of seconds, so a zero interval is rejected before
		    // building.
		    if (_pollingInterval == 0)
                throw new Exception("When using Push queries a polling interval must be set.");

            // Example: interval 5 and class Win32_Process give "... WITHIN 5 WHERE TargetInstance
            // ISA 'Win32_Process'".
            return $"SELECT * FROM __InstanceOperationEvent WITHIN {_pollingInterval} WHERE TargetInstance ISA '{_wmiClass}'";
		}

		#endregion
	}
}
