using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Prisarex.Extensions.MVVM.Interfaces;

namespace Prisarex.Extensions.MVVM.Models
{
    /// <summary>
    /// Base of the bindable models. Each setter writes its backing field through NotifyOfChange,
    /// which raises PropertyChanged under the property's name only when the value changes.
    /// </summary>
    public abstract class ModelBase : IModelBase, INotify, ISubscribe, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsActive { get; set; }

        /// <summary>
        /// Sets the field and raises PropertyChanged under the given name, or the caller's member
        /// name; an equal value changes nothing and raises nothing.
        /// </summary>
        protected void NotifyOfChange<T>(T value, ref T field, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void NotifyOfChange<T>(T value, ref T field, Expression<Func<T>> property)
        {
            NotifyOfChange(value, ref field, property.GetPropertyName());
        }

        /// <summary>
        /// Raises under the name in the lambda; onChanged runs after the field is set and only
        /// when the value changed.
        /// </summary>
        protected void NotifyOfChange<T>(Expression<Func<T>> property, T value, ref T field, Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            NotifyOfChange(value, ref field, property.GetPropertyName());
            onChanged?.Invoke();
        }
    }
}
