using System.Runtime.CompilerServices;
using System;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Dom.Windows.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using NLog;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Telerik.Windows.Controls.Data.PropertyGrid;
using LogManager = NLog.LogManager;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class StereoPairPresenter : EntityPresenter<IStereoPair>, IHandle<ModelChangedEventArgs>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IImageObservationCoordinator coordinator;
        private readonly IEventAggregator eventAggregator;
        private CancellationTokenSource recalculationTaskCancellationSource;

        private CoordinatePropertyDefinitions coordinateProperties;
        private List<PropertyDefinition> coordinateQualityLocalCartesianProperties;
        private List<PropertyDefinition> coordinateQualityLocalEllipsodialProperties;
        private List<PropertyDefinition> coordinateQualityLocalGridProperties;
        private List<PropertyDefinition> coordinateQualityWgs84CartesianProperties;
        private List<PropertyDefinition> coordinateQualityWgs84EllipsodialProperties;
        private PropertyDefinition eastingProperty;
        private EditPointAnnotationsFlyoutViewModel editAnnotationsFlyoutViewModel;
        private EditCodeAttributesFlyoutViewModel editCodeAttributesFlyoutViewModel;
        private PropertyDefinition errorEastingProperty;
        private PropertyDefinition errorNorthingProperty;
        private ForwardIntersection forwardIntersection;

        private bool isStereoPairApplicationResult;
        private IDictionary<string, object> looseCodes;
        private PropertyDefinition northingProperty;
        private PropertyDefinition positionQualityOutputSelector;
        private RemotePoint remotePoint;
        private List<PropertyDefinition> standardDeviationLocalCartesianProperties;
        private List<PropertyDefinition> standardDeviationLocalEllipsoidalProperties;
        private List<PropertyDefinition> standardDeviationLocalGridPropertiesEastingNorthing;
        private List<PropertyDefinition> standardDeviationLocalGridPropertiesNorthingEasting;
        private List<PropertyDefinition> standardDeviationWgs84CartesianProperties;
        private List<PropertyDefinition> standardDeviationWgs84EllipsoidalProperties;
        private StereoPairViewModel stereoPairViewModel;
        private List<PropertyDefinition> stochasticsLocalCartesianProperties;
        private List<PropertyDefinition> stochasticsLocalEllipsoidalProperties;
        private List<PropertyDefinition> stochasticsLocalGridProperties;
        private List<PropertyDefinition> stochasticsWgs84CartesianProperties;
        private List<PropertyDefinition> stochasticsWgs84EllipsoidalProperties;
        private ITechnicalPointViewModel technicalPointViewModel;

        public StereoPairPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
            // Created up front so a recalculation can be cancelled before any has started.
            recalculationTaskCancellationSource = new CancellationTokenSource();
            eventAggregator =
                ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            coordinator = ServiceProvider.Current.GetExport<IImageObservationCoordinator>().Value;
        }

        public override ICollection<Operation> ApplyModifications()
        {
            // The view model returns null when no point is attached or the point is not an
            // AbstractPointViewModel. In that case nothing is applied.
            var abstractPointViewModel =
                 ((ITechnicalPoint)technicalPointViewModel).AbstractPoint as AbstractPointViewModel;

            if (abstractPointViewModel == null)
            {
                return null;
            }

            if (abstractPointViewModel.IsDirty)
            {
                // Looks up a cached point that already carries the edited PointId, so an edit that
                // reuses an existing ID attaches to that point instead of changing the one this
                // view model wraps.
                var abstractPoint =
                    Enumerable.FirstOrDefault(this.DocumentContext.QueryCache.AbstractPoints, delegate (
                        AbstractPoint ap)
                            {
                                return object.Equals(ap.PointId, abstractPointViewModel.PointId) &&
                                    !object.ReferenceEquals(ap, abstractPointViewModel.OriginalObject);
                                    });

                // The edit is moved to another point when creating a new object, when the ID
                // matches a cached point, or when the original point is shared by more than one
                // technical point. Otherwise the dirty view model is kept and its changes apply to
                // its own point.
                if (this.IsCreateObjectMode ||
                    abstractPoint != null ||
                    ((ISet<TechnicalPoint>)this.DocumentContext.QueryCache.AbstractPointToTechnicalPoints[abstractPointViewModel.OriginalObject]).Count > 1)
                {
                    if (abstractPoint == null)
                    {
                        // A new point is built from the boxed copy of the edited view model, so it
                        // takes the pending edits and the new PointId.
                        abstractPoint =
                            new AbstractPoint(abstractPointViewModel.BoxedObject<IAbstractPoint>())
                            {
                                PointId = abstractPointViewModel.PointId
                            };

                        // Reverting after the copy keeps the edits on the new point only and
                        // leaves the original, possibly shared, point unchanged.
                        abstractPointViewModel.Revert();

                        // Copies the code instance list so the new point does not share one list
                        // instance with the reverted original. A null list stays null.
                        if (abstractPoint.CodeInstances != null)
                        {
                            abstractPoint.CodeInstances =
                                new List<ICodeInstance>(abstractPoint.CodeInstances);
                        }
                    }

                    ((ITechnicalPoint)technicalPointViewModel).AbstractPoint =
                        ((ISproutDomainViewModel)technicalPointViewModel).TryBoxAdditional<IAbstractPoint>(abstractPoint);
                    // Re-reads the reboxed point so the code update and annotations below act on
                    // the point now attached to the technical point.
                    abstractPointViewModel = (AbstractPointViewModel)((ITechnicalPoint)technicalPointViewModel).AbstractPoint;
                }
            }

            // Codes are applied after the point swap so they land on the point that stays
            // attached.
            CodeInfoViewModel.UpdateCode(abstractPointViewModel, looseCodes);

            ApplyAnnotations();

            // Edits are made directly on the view models, so no operations are returned.
            return null;
        }

        public override bool CanHandleGlobalCatalogChanged(GlobalCatalogChangedEventArgs message)
        {
            // The catalog name is matched exactly and is case-sensitive.
            if (string.Equals(message.GlobalCatalogId, " catalog"))
            {
#if OTHER_DOMAIN_VERSION
                // Changes that only touch Cogo entities in this catalog are ignored. Any other
                // entity in the change falls through to the base rule.
                if (message.ChangedEntities.All(delegate (
                    IEntity changedEntity)
                        {
                            return changedEntity is Cogo;
                                }))
                {
                    return false;
                }
#endif
            }

            return base.CanHandleGlobalCatalogChanged(message);
        }

        public override bool CanOpenPropertyFlyout(string parameter)
        {
            // The position quality flyout only opens when the point's code or its code instance
            // has at least one attribute.
            if ("#POSITION_QUALITY#".Equals(parameter))
            {
                // Before a point is bound, the flyout is allowed.
                if (technicalPointViewModel == null)
                {
                    return true;
                }

                var abstractPointViewModel =
                    (IAbstractPointViewModel)((ITechnicalPoint)technicalPointViewModel).AbstractPoint;
#if OTHER_DOMAIN_VERSION
                var codeInfo = abstractPointViewModel.CodeInfo;

                // NoCode is a shared sentinel, so it is compared by reference.
                if (codeInfo == null || ReferenceEquals(codeInfo, CodeInfoViewModel.NoCode))
                {
                    return false;
                }

                var hasCodeAttributes =
                    codeInfo.SelectedCode?.Code.Attributes != null &&
                    codeInfo.SelectedCode.Code.Attributes.Count > 0;
#else
                var hasCodeAttributes = false;
#endif

                var codeInstance = ((ICodeContainer)abstractPointViewModel).CodeInstance;
                var hasInstanceAttributes =
                    codeInstance?.Attributes != null &&
                    codeInstance.Attributes.Count > 0;

                return hasCodeAttributes || hasInstanceAttributes;
            }

            return true;
        }

        public override bool CanPresentItem(PropertyGridItem item)
        {
            if (base.CanPresentItem(item))
            {
                return true;
            }

            // Selections that create a new stereo pair are presented even when the base presenter
            // rejects them.
            return item.SelectionItem?.SelectionExtension is CreateNewStereopairSelectionExtension;
        }

        public override Operation CreateOperation()
        {
            var stereoPairViewModel = this.stereoPairViewModel.ImageGroup as ImageGroupViewModel;

            // Returns null when the group is not an ImageGroupViewModel or has no changes, so no
            // empty undo step is recorded.
            if (stereoPairViewModel == null)
            {
                return null;
            }

            if (!stereoPairViewModel.IsDirty)
            {
                return null;
            }

            // Commit runs before the command is built, so the command gets the committed state of
            // the group.
            stereoPairViewModel.Commit();

#if OTHER_DOMAIN_VERSION
            return new UpdateImageGroupCommand(this.DocumentContext, stereoPairViewModel);
#else
            return Operation.Factory.NewModifyOperation(stereoPairViewModel);
#endif
        }

        public override IEnumerable<CommandBinding> GetCommandBindings()
        {
            // The handlers read the current technical point when the command runs, not when the
            // binding is made.
#if OTHER_DOMAIN_VERSION
            yield return new CommandBinding(GetCommand(EditPointAnnotationsCommand.CommandId), delegate
                {
                    this.editAnnotationsFlyoutViewModel.Set(
                        this.technicalPointViewModel.AbstractPoint);
                    this.editAnnotationsFlyoutViewModel.PresentFlyout();
                });
            yield return new CommandBinding(GetCommand("edit-code-attributes"), delegate
                {
                    this.editCodeAttributesFlyoutViewModel.Entity =
                        this.technicalPointViewModel.AbstractPoint;
                    this.editCodeAttributesFlyoutViewModel.PresentFlyout();
                });
#else
            yield break;
#endif
        }
    }
}
