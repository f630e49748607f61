/*
 * Wraps an IFeature for the extended domain layer, built either from a perspective or from a
 * transformation set provider. Both constructors capture the creating thread's dispatcher and
 * reject a null feature before calling TrySetValidationAggregator, so the field is set first.
 * Subclasses raise property changes through NotifyOfPropertyChange, which forwards them at
 * application-idle priority.
 */
using System;
using System.Windows.Threading;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Caliburn.Micro;

namespace Alrinor.Sprout.Dom.Extended.Features
{
    public class ExtendedFeature : ExtendedDomainObject
    {
        #region Fields

        private readonly Dispatcher dispatcher;
        private readonly IFeature feature;

        #endregion

        #region Life Cycle

        public ExtendedFeature(IFeature feature, IPerspective perspective) : base(perspective)
        {
            dispatcher = Dispatcher.CurrentDispatcher;

            this.feature = feature ?? throw new ArgumentNullException(nameof(feature));
            TrySetValidationAggregator(feature);
        }

        public ExtendedFeature(IFeature feature, ITransformationSetProvider transformationSetProvider)
            : base((OrdinateProvider)null, transformationSetProvider)
        {
            dispatcher = Dispatcher.CurrentDispatcher;

            this.feature = feature ?? throw new ArgumentNullException(nameof(feature));
            TrySetValidationAggregator(feature);
        }

        #endregion

        #region IContainsDomainObjects Implementation

        public virtual void RefreshAsync()
        {
        }

        #endregion

        #region PropertyChangedBase Implementation

        protected void NotifyOfPropertyChange(string name)
        {
            // The only thing this adds to BeginNotifyOfPropertyChange is the fixed ApplicationIdle
            // priority.
            BeginNotifyOfPropertyChange(name, DispatcherPriority.ApplicationIdle);
        }

        #endregion
    }
}
