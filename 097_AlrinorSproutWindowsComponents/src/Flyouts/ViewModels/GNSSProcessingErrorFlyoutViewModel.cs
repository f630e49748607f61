/*
 * Sorts a list of GNSS processing issues into three de-duplicated string collections (errors,
 * warnings, infos) for a flyout view, and exposes a flag for each saying whether it has any
 * entries. The work happens on activation: OnActivate takes a busy ticket and calls Initialize,
 * which clears and rebuilds all three collections from the list passed to the constructor. The
 * list is stored as given, so a later activation reflects whatever it holds at that time.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Windows.Components.Contracts;
using System.Collections;
using System.Collections.Generic;


namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed class GNSSProcessingErrorFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        /// <summary>
        /// May be null, in which case Initialize leaves all three collections empty and all flags
        /// false.
        /// </summary>
        private readonly IList<IGNSSProcessingError> gnssProcessingErrors;
        private bool hasErrors;
        private bool hasInfos;
        private bool hasWarnings;

        public GNSSProcessingErrorFlyoutViewModel(IList<IGNSSProcessingError> gnssProcessingErrors)
        {
            this.Errors = new BindableCollection<string>();
            this.Infos = new BindableCollection<string>();
            this.Warnings = new BindableCollection<string>();
            this.gnssProcessingErrors = gnssProcessingErrors;
        }

        public BindableCollection<string> Errors { get; }

        /// <summary>
        /// The setter raises a change notification only when the value actually changes; HasInfos
        /// and HasWarnings follow the same pattern.
        /// </summary>
        public bool HasErrors
        {
            get => this.hasErrors;

            set
            {
                if (Equals(this.hasErrors, value))
                {
                    return;
                }

                this.hasErrors = value;

                this.NotifyOfPropertyChange(nameof(this.HasErrors));
            }
        }

        public bool HasInfos
        {
            get => this.hasInfos;

            set
            {
                if (Equals(this.hasInfos, value))
                {
                    return;
                }

                this.hasInfos = value;

                this.NotifyOfPropertyChange(nameof(this.HasInfos));
            }
        }

        public bool HasWarnings
        {
            get => this.hasWarnings;

            set
            {
                if (Equals(this.hasWarnings, value))
                {
                    return;
                }

                this.hasWarnings = value;

                this.NotifyOfPropertyChange(nameof(this.HasWarnings));
            }
        }

        public BindableCollection<string> Infos { get; }

        public BindableCollection<string> Warnings { get; }

        /// <summary>
        /// Explicit interface implementation; this view model has nothing to release on close.
        /// </summary>
        void IInfoFlyoutViewModel.OnClose()
        {
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // The ticket is disposed when the using block ends, so it covers only the Initialize
            // call.
            using (var busyTicket = BusyManager.Instance.GetTicket(this.GetType()))
            {
                this.Initialize();
            }
        }

        private void Initialize()
        {
            using (var errors = new BindableCollectionAppender<string>(this.Errors))
            using (var warnings = new BindableCollectionAppender<string>(this.Warnings))
            using (var infos = new BindableCollectionAppender<string>(this.Infos))
            {
                errors.Clear();
                warnings.Clear();
                infos.Clear();

                // HashSets drop repeated descriptions, so two issues with the same text show once;
                // the resulting order follows set enumeration, which need not match the source
                // order.
                var localErrors = new HashSet<string>();
                var localWarnings = new HashSet<string>();
                var localInfos = new HashSet<string>();

                if (this.gnssProcessingErrors != null)
                {
                    foreach (IGNSSProcessingError gnssError in this.gnssProcessingErrors)
                    {
                        var description = gnssError.Description();

                        // Checks run error, then warning, then info: an item matching several
                        // lands only in the first, and one matching none is dropped.
                        if (gnssError.IsError())
                        {
                            localErrors.Add(description);
                        }
                        else if (gnssError.IsWarning())
                        {
                            localWarnings.Add(description);
                        }
                        else if (gnssError.IsInfo())
                        {
                            localInfos.Add(description);
                        }
                    }
                }

                errors.AddRange(localErrors);
                warnings.AddRange(localWarnings);
                infos.AddRange(localInfos);
            }

            // Computed from the final counts; for example, two warnings with identical text give
            // Warnings.Count 1 and HasWarnings true.
            this.HasErrors = this.Errors.Count > 0;

            this.HasWarnings = this.Warnings.Count > 0;

            this.HasInfos = this.Infos.Count > 0;
        }
    }
}
