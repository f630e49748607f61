/*
 * Generic layer of the volume-method view models: it keeps results of type T in a bindable
 * collection and listens for model changes and project activation. It receives
 * ModelChangedEventArgs through Caliburn.Micro's IHandle and project activation through a weak
 * event listener. Derived classes supply the per-method calculation and the command guards through
 * abstract members.
 */
namespace Alrinor.Sprout.Windows.Pcl.ViewModels
{
    using System.Collections.Specialized;
    using System.Windows.Input;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity.Events;
    using Alrinor.Sprout.Pcl;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components;

    public abstract class VolumeMethodViewModelBase<T> : VolumeMethodViewModelBase, IHandle<ModelChangedEventArgs>, IWeakEventListener<ProjectActivatedEventArgs>
        where T : class
    {
        private DelegateCommand runCommand;
        private bool isBusy;

        private BindableCollection<T> results;
        /// <summary>
        /// Caliburn.Micro treats a Can-prefixed property as the guard for the action of the same
        /// name, so returning true keeps Calculate enabled in every state.
        /// </summary>
        public bool CanCalculate { get { return true; } }
        public bool CanGenerateReport { get { return true; } }
        /// <summary>
        /// The private setter means only this class can replace the collection. The field starts
        /// null until something assigns it.
        /// </summary>
        public BindableCollection<T> Results
        {
            get { return this.results; }
            private set { this.results = value; }
        }
        /// <summary>
        /// Each derived method turns one volume calculation into a single result of type T.
        /// </summary>
        protected abstract T Calculate(IVolumeCalculation volumeCalculation);

        protected abstract bool CanRunCalculation();

        /// <summary>
        /// Guard for a command whose parameter arrives as an untyped object.
        /// </summary>
        protected abstract bool CanRunCommand(object o);

        public void Calculate()
        {
        }

        public override void ClearResults()
        {
        }

        public override void Reset()
        {
        }

        protected virtual void OnModelChanged(ModelChangedEventArgs message)
        {
        }

        protected virtual void OnProjectActivated()
        {
        }

        protected void OnCloseResult(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void RunCalculation(IVolumeCalculation volumeCalculation)
        {
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
        }

        void IWeakEventListener<ProjectActivatedEventArgs>.Listen(object sender, ProjectActivatedEventArgs message)
        {
        }

        private void OnResultsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }
    }
}
