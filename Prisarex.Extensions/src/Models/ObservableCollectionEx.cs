using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Prisarex.Extensions.Models
{
    public class ObservableCollectionEx<T> : ObservableCollection<T>, IObservableCollectionEx<T>
    {
        /// <summary>
        /// Appends the items in their order, each raising its own change.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                Add(item);
        }
    }
}
