using System;
using Prisarex.Models.Events;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Events
{
    public interface IEventInfoProvider : IWmiPullModelBase<IEventInfo>
    {
        void UpdateQuery(DateTime startDate, DateTime endDate);
    }
}
