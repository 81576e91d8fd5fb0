using System.Collections.Generic;
using System.Collections.Specialized;

namespace Prisarex.Extensions.Models
{
    /// <summary>
    /// A list that raises CollectionChanged, so bound grids update, and can be refilled in one call.
    /// </summary>
    public interface IObservableCollectionEx<T> : IList<T>, INotifyCollectionChanged
    {
        void AddRange(IEnumerable<T> items);
    }
}
