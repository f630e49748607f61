// Stands in for Telerik.Windows.Data.FilterDescriptorCollection of Telerik UI for WPF: a data control's filters; change notifications can be held back while several change.
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Telerik.Windows.Data
{
    public class FilterDescriptorCollection : ObservableCollection<IFilterDescriptor>
    {
        private int suspendCount;
        private bool changedWhileSuspended;

        public void SuspendNotifications()
        {
            this.suspendCount++;
        }

        public void ResumeNotifications()
        {
            if (this.suspendCount == 0 || --this.suspendCount != 0 || !this.changedWhileSuspended)
            {
                return;
            }

            this.changedWhileSuspended = false;
            base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (this.suspendCount > 0)
            {
                this.changedWhileSuspended = true;
                return;
            }

            base.OnCollectionChanged(e);
        }
    }
}
