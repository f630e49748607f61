// Stands in for Caliburn.Micro: base class raising PropertyChanged.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Caliburn.Micro
{
    [Serializable]
    public class PropertyChangedBase : INotifyPropertyChangedEx
    {
        public PropertyChangedBase()
        {
            IsNotifying = true;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsNotifying { get; set; }

        public virtual void Refresh()
        {
            NotifyOfPropertyChange(string.Empty);
        }

        public virtual void NotifyOfPropertyChange([CallerMemberName] string propertyName = null)
        {
            // Raised synchronously on the calling thread, whereas Caliburn.Micro dispatches the
            // notification to the UI thread.
            if (IsNotifying)
                OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            NotifyOfPropertyChange(property.GetMemberInfo().Name);
        }

        protected virtual bool Set<T>(ref T oldValue, T newValue, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(oldValue, newValue))
                return false;
            oldValue = newValue;
            NotifyOfPropertyChange(propertyName);
            return true;
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }
}
