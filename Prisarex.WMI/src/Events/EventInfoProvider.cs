using System;
using System.Globalization;
using System.Management;
using Prisarex.Models.Events;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Events
{
	public sealed class EventInfoProvider : WmiPullModelBase<IEventInfo, EventInfo>, IEventInfoProvider
	{
		#region Methods

		//------------------------------Constructor--------------------------------\\
		//https://docs.microsoft.com/ms-my/previous-versions/windows/desktop/wmisdk/querying-windows-nt-event-logs
		/// <param name="id">RecordID</param>
		public EventInfoProvider(ManagementScope ms, int id = -1) : base(ms)
		{
			WmiClass = "Win32_NTLogEvent";
			// Id is kept as text; -1 is the sentinel for a date-range query rather than a single
			// record.
			Id = id.ToString(CultureInfo.InvariantCulture);
		}

		public void UpdateQuery(DateTime startDate, DateTime endDate)
		{
			// A new builder is made on each call so clauses from an earlier range never
			// accumulate.
			QueryBuilder = new WmiQueryBuilder<IEventInfo>(WmiClass)
				.AddProperty(a => a.RecordNumber, "RecordNumber")
				.AddProperty(a => a.LogFile, "LogFile")
				.AddProperty(a => a.Type, "Type")
				.AddProperty(a => a.TimeGenerated, "TimeGenerated")
				.AddProperty(a => a.EventCode, "EventCode")
				.AddProperty(a => a.InsertionStrings, "InsertionStrings")
				.AddProperty(a => a.SourceName, "SourceName")
				.AddProperty(a => a.Message, "Message");

			switch (Id)
			{
				//Adorn the base query with the most specific clause we have
				//RecordNumber, otherwise LogFile and TimeGenerated
				case "-1":
					// Each bound is turned into UTC with the offset in force on its own date, so a
					// range across a daylight-saving change keeps its edges; for UTC+2, 10:00 local
					// becomes 08:00.
					// WMI DMTF datetime format: 14 digits, six fractional digits, then a minute
					// offset from UTC, here "-000" because the value is already UTC.
					var sDate = startDate.ToUniversalTime().ToString("yyyyMMddHHmmss.ffffff") + "-000";
					var eDate = endDate.ToUniversalTime().ToString("yyyyMMddHHmmss.ffffff") + "-000";

					QueryBuilder.AddClause("(Logfile = 'Application' OR Logfile = 'Security' OR Logfile = 'System')")
						.AddClause($"(TimeGenerated >= '{sDate}' AND TimeGenerated  <= '{eDate}')");
					break;
				default:
					// Id comes from an int, so only digits and a minus sign reach the clause.
					QueryBuilder.AddClause($"RecordNumber={Id}");
					break;
			}

			// Pushes the built query into the searcher; nothing is pulled until Pull or Refresh
			// runs.
			Update(2);
		}

		public override void Refresh()
		{
			//Pull
			Pull();
		}

		#endregion
	}
}
