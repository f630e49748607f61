using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Workspace;
using System.Windows.Input;
using MetadataProviderExtensions = Alrinor.Sprout.Model.MetadataProviderExtensions;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels
{    
    /// <summary>
    /// View model for creating camera flight (walkthrough). Camera flight of type <see cref="CameraFlightMethod.FlyAlong"/>.
    /// </summary>
    public sealed class CameraFlightFlyAlongSelectionItemViewModel : CameraFlightItemViewModel
    {
        #region "Private Member Variables"

        private double cameraCameraOffsetLength;
        private double cameraCameraOffsetRight;
        private double cameraCameraOffsetUp;
        private FlyAlongCameraTrajectoryMethod flyAlongCameraTrajectoryMethod;
        private bool isSelectCameraTrajectoryFlyoutOpen;
        private bool isSelectTargetTrajectoryFlyoutOpen;
        private double targetCameraOffsetUp;
        private readonly ICommand acceptSelectCameraTrajectoryFlyoutCommand;
        private readonly ICommand acceptSelectTargetTrajectoryFlyoutCommand;
        private readonly ICommand cancelSelectCameraTrajectoryFlyoutCommand;
        private readonly ICommand cancelSelectTargetTrajectoryFlyoutCommand;
        private readonly EnumViewModel flyAlongCameraTrajectoryMethodViewModel;
        private SelectFeatureFlyoutViewModel selectCameraTrajectoryFlyoutViewModel;
        private IFeature selectedCameraFeature;
        private IFeature selectedTargetFeature;
        private SelectFeatureFlyoutViewModel selectTargetTrajectoryFlyoutViewModel;

        #endregion

        #region "Constructor(s)"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="documentContext">The <see cref="IDocumentContext"/> for which to create camera flight (walkthrough).</param>
        /// <param name="shapeManager">The camera flight's <see cref="IShapeManager"/>.</param>
        /// <param name="camera">The <see cref="ICamera"/> to apply camera flight to.</param>
        public CameraFlightFlyAlongSelectionItemViewModel(
            IDocumentContext documentContext,
            IShapeManager shapeManager,
            ICamera camera)
            : base(documentContext, shapeManager, camera)
        {
            // A length of -1 places the camera one unit back along the path from the target. The
            // up offsets of 1 raise both the camera and the target by one unit.
            cameraCameraOffsetLength = -1;
            cameraCameraOffsetUp = 1;
            targetCameraOffsetUp = 1;

            DisplayName = Properties.Resources.WalkthroughCreator_FlyAlongSelection_DisplayName;
            acceptSelectCameraTrajectoryFlyoutCommand = new DelegateCommand(OnAcceptSelectCameraTrajectoryFlyout);
            acceptSelectTargetTrajectoryFlyoutCommand = new DelegateCommand(OnAcceptSelectTargetTrajectoryFlyout);
            cancelSelectCameraTrajectoryFlyoutCommand = new DelegateCommand(OnCancelSelectCameraTrajectoryFlyout);
            cancelSelectTargetTrajectoryFlyoutCommand = new DelegateCommand(OnCancelSelectTargetTrajectoryFlyout);
            flyAlongCameraTrajectoryMethodViewModel = new EnumViewModel(
                typeof(FlyAlongCameraTrajectoryMethod),
                FlyAlongCameraTrajectoryMethod.ByOffset);
        }

        #endregion

        #region "Public Properties"

        /// <summary>
        /// A command for the primary action that should be taken when accepting in the select camera trajectory flyout.
        /// </summary>
        public ICommand AcceptSelectCameraTrajectoryFlyoutCommand
        {
            get
            {
                return acceptSelectCameraTrajectoryFlyoutCommand;
            }
        }

        /// <summary>
        /// A command for the primary action that should be taken when accepting in the select target trajectory flyout.
        /// </summary>
        public ICommand AcceptSelectTargetTrajectoryFlyoutCommand
        {
            get
            {
                return acceptSelectTargetTrajectoryFlyoutCommand;
            }
        }

        /// <summary>
        /// Sets/gets the <see cref="Offset.Length"/> of the <see cref="CameraFlightTemplate.CameraOffset"/>.
        /// </summary>
        /// <remarks>
        /// By default, this property is set to -1.
        /// </remarks>
        public double CameraOffsetLength
        {
            get
            {
                return cameraCameraOffsetLength;
            }
            set
            {
                // Changes within MathPrecision tolerance are ignored, which avoids rebuilding the
                // flight for negligible edits.
                if (MathPrecision.AlmostEqual(cameraCameraOffsetLength, value))
                {
                    return;
                }
                cameraCameraOffsetLength = value;
                // Every offset change rebuilds the whole flight.
                OnOffsetsChanged();
                NotifyOfPropertyChange(() => CameraOffsetLength);
            }
        }

        /// <summary>
        /// Sets/gets the <see cref="Offset.Right"/> of the <see cref="CameraFlightTemplate.CameraOffset"/>.
        /// </summary>
        /// <remarks>
        /// By default, this property is set to 0.
        /// </remarks>
        public double CameraOffsetRight
        {
            get
            {
                return cameraCameraOffsetRight;
            }
            set
            {
                if (MathPrecision.AlmostEqual(cameraCameraOffsetRight, value))
                {
                    return;
                }
                cameraCameraOffsetRight = value;
                OnOffsetsChanged();
                NotifyOfPropertyChange(() => CameraOffsetRight);
            }
        }

        /// <summary>
        /// Sets/gets the <see cref="Offset.Up"/> of the <see cref="CameraFlightTemplate.CameraOffset"/>.
        /// </summary>
        /// <remarks>
        /// By default, this property is set to 1.
        /// </remarks>
        public double CameraOffsetUp
        {
            get
            {
                return cameraCameraOffsetUp;
            }
            set
            {
                if (MathPrecision.AlmostEqual(cameraCameraOffsetUp, value))
                {
                    return;
                }
                cameraCameraOffsetUp = value;
                OnOffsetsChanged();
                NotifyOfPropertyChange(() => CameraOffsetUp);
            }
        }

        /// <summary>
        /// A command for the primary action that should be taken when canceling in the select camera trajectory flyout.
        /// </summary>
        public ICommand CancelSelectCameraTrajectoryFlyoutCommand
        {
            get
            {
                return cancelSelectCameraTrajectoryFlyoutCommand;
            }
        }

        /// <summary>
        /// A command for the primary action that should be taken when canceling in the select target trajectory flyout.
        /// </summary>
        public ICommand CancelSelectTargetTrajectoryFlyoutCommand
        {
            get
            {
                return cancelSelectTargetTrajectoryFlyoutCommand;
            }
        }

        /// <inheritdoc/>
        public override bool CanChangeDirection
        {
            get
            {
                // Flight direction can still be reversed. The path itself comes from the
                // selection, so there is no separate direction to change.
                return false;
            }
        }

        /// <inheritdoc/>
        public override bool CanChangeFlightDirection
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Sets/gets how to create the camera trajectory.
        /// </summary>
        public FlyAlongCameraTrajectoryMethod FlyAlongCameraTrajectoryMethod
        {
            get
            {
                return flyAlongCameraTrajectoryMethod;
            }
            set
            {
                // Switching the method rebuilds the flight before the notifications go out, so
                // bound views see the new flight together with the new mode flags.
                if (flyAlongCameraTrajectoryMethod == value)
                {
                    return;
                }
                flyAlongCameraTrajectoryMethod = value;
                OnFlyAlongCameraTrajectoryMethodChanged();
                NotifyOfPropertyChange(() => FlyAlongCameraTrajectoryMethod);
                NotifyOfPropertyChange(() => IsBySelectionMethod);
                NotifyOfPropertyChange(() => IsByOffsetMethod);
            }
        }

        /// <summary>
        /// Gets the <see cref="EnumViewModel"/> for <see cref="FlyAlongCameraTrajectoryMethod"/>.
        /// </summary>
        public EnumViewModel FlyAlongCameraTrajectoryMethodViewModel
        {
            get
            {
                return flyAlongCameraTrajectoryMethodViewModel;
            }
        }

        /// <summary>
        /// Gets wether the camera trajectory is defined by method <see cref="FlyAlongCameraTrajectoryMethod.ByOffset"/> or not.
        /// </summary>
        public bool IsByOffsetMethod
        {
            get
            {
                return flyAlongCameraTrajectoryMethod == FlyAlongCameraTrajectoryMethod.ByOffset;
            }
        }

        /// <summary>
        /// Gets wether the camera trajectory is defined by method <see cref="FlyAlongCameraTrajectoryMethod.BySelection"/> or not.
        /// </summary>
        public bool IsBySelectionMethod
        {
            get
            {
                return flyAlongCameraTrajectoryMethod == FlyAlongCameraTrajectoryMethod.BySelection;
            }
        }

        /// <summary>
        /// Sets/gets whether the select camera trajectory flyout is open or not.
        /// </summary>
        public bool IsSelectCameraTrajectoryFlyoutOpen
        {
            get
            {
                return isSelectCameraTrajectoryFlyoutOpen;
            }
            set
            {
                if (Equals(isSelectCameraTrajectoryFlyoutOpen, value))
                {
                    return;
                }
                isSelectCameraTrajectoryFlyoutOpen = value;
                NotifyOfPropertyChange(() => IsSelectCameraTrajectoryFlyoutOpen);
            }
        }

        /// <summary>
        /// Sets/gets whether the select target trajectory flyout is open or not.
        /// </summary>
        public bool IsSelectTargetTrajectoryFlyoutOpen
        {
            get
            {
                return isSelectTargetTrajectoryFlyoutOpen;
            }
            set
            {
                if (Equals(isSelectTargetTrajectoryFlyoutOpen, value))
                {
                    return;
                }
                isSelectTargetTrajectoryFlyoutOpen = value;
                NotifyOfPropertyChange(() => IsSelectTargetTrajectoryFlyoutOpen);
            }
        }

        /// <summary>
        /// Sets/gets the <see cref="SelectFeatureFlyoutViewModel"/> for <see cref="SelectCameraTrajectoryFlyoutViewModel"/>.
        /// </summary>
        public SelectFeatureFlyoutViewModel SelectCameraTrajectoryFlyoutViewModel
        {
            get
            {
                return selectCameraTrajectoryFlyoutViewModel;
            }
            private set
            {
                selectCameraTrajectoryFlyoutViewModel = value;
            }
        }

        /// <summary>
        /// Sets/gets the selected <see cref="CameraTrajectory"/>.
        /// </summary>
        public IFeature SelectedCameraFeature
        {
            get
            {
                return selectedCameraFeature;
            }
            private set
            {
                selectedCameraFeature = value;
            }
        }

        /// <summary>
        /// Sets/gets the selected <see cref="LookAtTrajectory"/>.
        /// </summary>
        public IFeature SelectedTargetFeature
        {
            get
            {
                return selectedTargetFeature;
            }
            private set
            {
                selectedTargetFeature = value;
            }
        }

        /// <summary>
        /// Sets/gets the <see cref="SelectFeatureFlyoutViewModel"/> for <see cref="SelectTargetTrajectoryFlyoutViewModel"/>.
        /// </summary>
        public SelectFeatureFlyoutViewModel SelectTargetTrajectoryFlyoutViewModel
        {
            get
            {
                return selectTargetTrajectoryFlyoutViewModel;
            }
            private set
            {
                selectTargetTrajectoryFlyoutViewModel = value;
            }
        }

        /// <summary>
        /// Sets/gets the <see cref="Offset.Up"/> of the <see cref="CameraFlightTemplate.LookAtOffset"/>.
        /// </summary>
        /// <remarks>
        /// By default, this property is set to 1.
        /// </remarks>
        public double TargetOffsetUp
        {
            get
            {
                return targetCameraOffsetUp;
            }
            set
            {
                if (MathPrecision.AlmostEqual(targetCameraOffsetUp, value))
                {
                    return;
                }
                targetCameraOffsetUp = value;
                OnOffsetsChanged();
                NotifyOfPropertyChange(() => TargetOffsetUp);
            }
        }

        /// <inheritdoc />
        public override string ToolTip
        {
            get
            {
                return Properties.Resources.WalkthroughCreator_FlyAlongSelection_ToolTip;
            }
        }

        #endregion

        #region "Public Methods"

        /// <inheritdoc />
        public override CameraFlightTemplate CreateCameraFlightTemplate(
            CameraFlightTemplate selectedCameraFlightTemplate)
        {
            // The selected template is cloned as writable so it is not modified. Its other
            // settings are kept and only the fields below are overwritten.
            var result = selectedCameraFlightTemplate.CreateWritableClone();
            result.Method = CameraFlightMethod.FlyAlong;

            // The current flight's vertices are stored, so the template replays the computed path
            // even without the features. This assumes CameraFlight was built before the call.
            result.CameraTrajectory = CameraFlight.CameraTrajectory.GetVertices().Select(Point3.ToVector3).ToList();
            result.LookAtTrajectory = CameraFlight.LookAtTrajectory.GetVertices().Select(Point3.ToVector3).ToList();
            result.CameraFeature = SelectedCameraFeature;
            result.LookAtFeature = SelectedTargetFeature;

            var cameraOffset = new Offset { Length = CameraOffsetLength, Right = CameraOffsetRight };
            cameraOffset.Up = CameraOffsetUp;
            result.CameraOffset = cameraOffset;

            // The target offset only raises the target; it has no length or sideways shift.
            var lookAtOffset = new Offset();
            lookAtOffset.Length = 0.0d;
            lookAtOffset.Right = 0.0d;
            lookAtOffset.Up = TargetOffsetUp;
            result.LookAtOffset = lookAtOffset;

            // Distance and Angle are set to NaN, which leaves them unset for this method, since
            // the path comes from the trajectories and offsets.
            result.Distance = double.NaN;
            result.Angle = double.NaN;

            return result;
        }

        /// <inheritdoc />
        public override void OnDocumentContextChanged(IDocumentContext newDocumentContext)
        {
            base.OnDocumentContextChanged(newDocumentContext);

            // Features from the previous document are dropped, and new flyouts are bound to the
            // new context, or set to null when there is none.
            SelectedCameraFeature = null;
            SelectedTargetFeature = null;

            SelectCameraTrajectoryFlyoutViewModel = DocumentContext == null
                ? null
                : new SelectFeatureFlyoutViewModel(DocumentContext, SelectFeatureFilter);
            SelectTargetTrajectoryFlyoutViewModel = DocumentContext == null
                ? null
                : new SelectFeatureFlyoutViewModel(DocumentContext, SelectFeatureFilter);

            Refresh();
        }

        /// <summary>
        /// Method that relays to open or close the select camera trajectory flyout.
        /// </summary>
        public void OnSelectCameraTrajectoryFlyout()
        {
            IsSelectCameraTrajectoryFlyoutOpen = ActivateFlyout(SelectCameraTrajectoryFlyoutViewModel);
        }

        /// <summary>
        /// Method that relays to open or close the select target trajectory flyout.
        /// </summary>
        public void OnSelectTargetTrajectoryFlyout()
        {
            IsSelectTargetTrajectoryFlyoutOpen = ActivateFlyout(SelectTargetTrajectoryFlyoutViewModel);
        }

        /// <inheritdoc />
        public override void Update(CameraFlightTemplate cameraFlightTemplate)
        {
            if (cameraFlightTemplate == null)
            {
                return;
            }

            // A transient template carries no stored settings, so the flight is rebuilt from the
            // current values.
            if (MetadataProviderExtensions.IsTransientNoThrow(cameraFlightTemplate))
            {
                CreateCameraFlight();

                return;
            }

            // The offset setters below can each rebuild the flight. Duration and FramesPerSecond
            // are set first so those rebuilds already use them.
            Duration = cameraFlightTemplate.Duration.TotalSeconds;
            FramesPerSecond = cameraFlightTemplate.FramesPerSeconds;

            if (cameraFlightTemplate.CameraOffset != null)
            {
                CameraOffsetLength = cameraFlightTemplate.CameraOffset.Length;
                CameraOffsetRight = cameraFlightTemplate.CameraOffset.Right;
                CameraOffsetUp = cameraFlightTemplate.CameraOffset.Up;
                // The backing field is set directly, so neither change notification nor a rebuild
                // happens here. The single rebuild at the end covers it.
                flyAlongCameraTrajectoryMethod = FlyAlongCameraTrajectoryMethod.ByOffset;
            }

            if (cameraFlightTemplate.LookAtOffset != null)
            {
                TargetOffsetUp = cameraFlightTemplate.LookAtOffset.Up;
            }

            SelectedCameraFeature = cameraFlightTemplate.CameraFeature;
            // The features are assigned through the private setters, which do not rebuild the
            // flight. The final CreateCameraFlight call picks them up.
            SelectedTargetFeature = (IFeature)cameraFlightTemplate.LookAtFeature;

            CreateCameraFlight();
        }

        #endregion

        #region "Protected Methods"

        /// <inheritdoc />
        protected override void CreateCameraFlight()
        {
            // The base class runs first. Every early exit below clears CameraFlight and refreshes,
            // so the view never shows a flight built from an earlier selection.
            base.CreateCameraFlight();

            if (Camera == null)
            {
                CameraFlight = null;
                Refresh();

                return;
            }

            ICurve targetCurve;
            // A target feature chosen in the flyout takes precedence. When none is chosen, the
            // first item in the document's current selection becomes the target.
            if (SelectedTargetFeature != null)
            {
                targetCurve = GetLocalGridShape(SelectedTargetFeature);
            }
            else
            {
                var documentContext = DocumentContext;
                var viewModelSelectionManager = documentContext == null ? null : documentContext.SelectionManager;
                var selectedItems = viewModelSelectionManager == null ? null : viewModelSelectionManager.SelectedItems;
                var selectedItem = selectedItems == null ? null : selectedItems.FirstOrDefault();
                var lookAtObjectProvider = selectedItem == null ? null : selectedItem.ObjectProvider;
                if (lookAtObjectProvider == null)
                {
                    CameraFlight = null;
                    Refresh();

                    return;
                }

                IContainsShape lookAtContainsShapeEntity = null;
                // The object reference is used when the provider has no root entity, and it is
                // also used to reach a nested metadata provider that holds the shape.
                var lookAtObjectReference = (IObjectReference)lookAtObjectProvider.GetObjectReference();
                var lookAtEntity = lookAtObjectProvider.Root as IEntity;
                if (lookAtEntity == null)
                {
                    lookAtEntity = DocumentContext.Resolver.FindRoot<IEntity>(lookAtObjectReference);
                }

                // A missing or trivial reference means the entity itself is the shape holder.
                // Otherwise the holder is the leaf the reference points to.
                if (lookAtEntity != null && (lookAtObjectReference == null || lookAtObjectReference.IsTrivial))
                {
                    lookAtContainsShapeEntity = lookAtEntity as IContainsShape;
                }
                else if (lookAtObjectReference != null)
                {
                    // If lookAtEntity is non-null but the reference is null, that case is handled
                    // by the branch above, so this branch only runs with a non-null reference.
                    IMetadataProvider lookAtEntityMetadataProvider;
                    if (lookAtObjectReference.TryGetLeaf<IMetadataProvider>((Identifyable)lookAtEntity, out lookAtEntityMetadataProvider))
                    {
                        lookAtContainsShapeEntity = lookAtEntityMetadataProvider as IContainsShape;
                    }
                }

                IShape lookAtShape = lookAtContainsShapeEntity == null ? null : lookAtContainsShapeEntity.Shape;
                var lookAtEntityCurve = lookAtShape as ICurve;
                if (lookAtEntityCurve == null)
                {
                    CameraFlight = null;
                    Refresh();

                    return;
                }
                // The curve is cloned so that later work on the target curve does not alter the
                // selected entity's own shape.
                targetCurve = lookAtEntityCurve.Clone();
            }

            if (targetCurve == null)
            {
                CameraFlight = null;
                Refresh();

                return;
            }

            var lookAtTrajectoryPoints = new List<IPoint3>();
            var cameraTrajectoryPoints = new List<IPoint3>();
            var targetVertices = targetCurve.GetVertices().ToList();
            // In ByOffset mode both trajectories are derived from the one target curve. In
            // BySelection mode the camera follows its own selected feature, raised by
            // CameraOffsetUp, and CameraOffsetLength and CameraOffsetRight are not used.
            if (flyAlongCameraTrajectoryMethod == FlyAlongCameraTrajectoryMethod.ByOffset)
            {
                // Sampling runs by 2D length along the target curve; the step is that length
                // divided by the vertex count, so a curve of length 100 with 4 vertices is sampled
                // at 0, 25, 50, 75 and 100. A curve of zero length gives a step of zero, and the
                // loop then samples only at 0.
                var linearTraverseCount = targetCurve.GetLength(DimensionKind.Euclidean2D);
                var linearTraverseStep = linearTraverseCount / targetVertices.Count;
                // The bound is inclusive, so the end of the curve is sampled when repeated
                // addition of the step lands on the length exactly; floating-point rounding can
                // make that last sample drop out.
                for (double linearTraverseIndex = 0.0D; linearTraverseIndex <= linearTraverseCount; linearTraverseIndex += linearTraverseStep > 0.0D ? linearTraverseStep : double.PositiveInfinity)
                {
                    var viewPoint = GetViewPoint(targetCurve, linearTraverseIndex);
                    if (viewPoint == null)
                    {
                        // A missing view point is skipped, so the target and camera lists always
                        // grow together and keep the same count in this mode.
                        continue;
                    }

                    lookAtTrajectoryPoints.Add(viewPoint.TargetPoint);
                    cameraTrajectoryPoints.Add(viewPoint.CameraPoint);
                }
            }
            else
            {
                lookAtTrajectoryPoints.AddRange(targetVertices.Select(
                    v => new Point3(
                        v.GetX(),
                        v.GetY(),
                        v.GetZ() + TargetOffsetUp,
                        DimensionKind.Euclidean2D)));

                if (SelectedCameraFeature != null)
                {
                    var cameraCurve = GetLocalGridShape(SelectedCameraFeature);
                    if (cameraCurve != null)
                    {
                        cameraTrajectoryPoints.AddRange(cameraCurve.GetVertices().Select(
                            v => new Point3(
                                v.GetX(),
                                v.GetY(),
                                v.GetZ() + CameraOffsetUp,
                                DimensionKind.Euclidean2D)));
                    }
                }
            }

            CreateCameraFlight(lookAtTrajectoryPoints, cameraTrajectoryPoints);
        }

        /// <inheritdoc />
        protected override void OnActivate()
        {
            base.OnActivate();

            // Needed if this view model has been created yet documentContext.SelectionManager.SelectedItems.OnItemSelectedChanged raised.
            if (SelectCameraTrajectoryFlyoutViewModel == null)
            {
                if (DocumentContext != null)
                {
                    SelectCameraTrajectoryFlyoutViewModel = new SelectFeatureFlyoutViewModel(
                        DocumentContext,
                        SelectFeatureFilter);
                }
            }

            // Needed if this view model has been created yet documentContext.SelectionManager.SelectedItems.OnItemSelectedChanged raised.
            if (SelectTargetTrajectoryFlyoutViewModel == null)
            {
                if (DocumentContext != null)
                {
                    SelectTargetTrajectoryFlyoutViewModel = new SelectFeatureFlyoutViewModel(
                        DocumentContext,
                        SelectFeatureFilter);
                }
            }
        }

        #endregion

        #region "Private Methods"

        private void CreateCameraFlight(
            ICollection<IPoint3> lookAtTrajectoryPoints,
            ICollection<IPoint3> cameraTrajectoryPoints)
        {
            // A flight needs both trajectories. If either is empty, the method leaves the current
            // CameraFlight unchanged and does not refresh. In the BySelection mode with no camera
            // feature selected, the camera list is always empty, so the flight is not rebuilt.
            if (lookAtTrajectoryPoints.Count == 0 || cameraTrajectoryPoints.Count == 0)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            var result = new CameraFlight(Camera);
#endif
            // For any FlightDirection other than 0, both point lists are reversed, so the target
            // and camera travel the same way along their paths.
#if OTHER_DOMAIN_VERSION
            result.LookAtTrajectory = new LineSegmentStrip(
                FlightDirection == 0 ? lookAtTrajectoryPoints : lookAtTrajectoryPoints.Reverse(),
                DimensionKind.Euclidean2D);
#endif
#if OTHER_DOMAIN_VERSION
            result.CameraTrajectory = new LineSegmentStrip(
                FlightDirection == 0 ? cameraTrajectoryPoints : cameraTrajectoryPoints.Reverse(),
                DimensionKind.Euclidean2D);
#endif
#if OTHER_DOMAIN_VERSION
            result.Duration = TimeSpan.FromSeconds(Duration);
#endif
#if OTHER_DOMAIN_VERSION
            result.FramesPerSecond = FramesPerSecond;
#endif
            // Each camera vertex is passed through the shape manager's draw transformation, so the
            // flight is expressed in the same space as the drawn shapes.
#if OTHER_DOMAIN_VERSION
            result.Transformation = (c, v) =>
                {
                    ShapeManager.DrawTransformation.Apply(ref v);

                    return v;
                };
#endif
#if OTHER_DOMAIN_VERSION
            CameraFlight = result;
#endif
            Refresh();
        }

        private ICurve GetLocalGridShape(IFeature feature)
        {
            if (feature == null || feature.Shape == null)
            {
                return null;
            }

            // The feature's shape is cloned before transforming, so the feature keeps its original
            // coordinates.
            var shape = feature.Shape.Clone();
            // Shapes not on the local grid are moved into it through the perspective's
            // transformation set. If the transform fails, the result is null. When no provider
            // exists, the shape is used untransformed.
            if (!feature.IsLocalGrid())
            {
                var transformationSetProvider = DocumentContext.Perspective.TransformationSetProvider;
                if (transformationSetProvider != null)
                {
                    var shapeTransform = new ShapeTransform(feature, transformationSetProvider);
                    if (!shape.Transform(shapeTransform))
                    {
                        shape = null;
                    }
                }
            }

            var curve = shape as ICurve;
            if (curve != null)
            {
                return curve;
            }

            // An area is followed along its first outer boundary. A polygon without boundaries, or
            // any other shape type, yields null.
            var polygon = shape as Polygon;
            if (polygon == null)
            {
                return null;
            }

            return polygon.OuterBoundaries.FirstOrDefault();
        }

        private ViewPoint GetViewPoint(ICurve curve, double distanceAlong)
        {
            if (curve == null)
            {
                return null;
            }

            if (double.IsNaN(distanceAlong))
            {
                return null;
            }

            var targetPoint = (IPoint3)curve.GetPointAtLength(distanceAlong, DimensionKind.Euclidean2D);
            // The target height is raised by TargetOffsetUp in place on the point returned by the
            // curve.
            targetPoint.SetZ(targetPoint.GetZ() + TargetOffsetUp);

            Vector3D tangent;
            // The camera is placed CameraOffsetLength along the curve from the target point,
            // measured in 2D length. The default of -1 puts the camera one unit behind the target,
            // and a positive value puts it ahead. The tangent comes from that camera position.
            var cameraPoint = curve.GetPointAtLength(distanceAlong + cameraCameraOffsetLength, DimensionKind.Euclidean2D, out tangent);

            // The sideways shift uses the heading of the tangent in the XY plane. With a tangent
            // along +X the heading is 0, so sin is 0 and cos is 1, and a right offset of 2 adds 0
            // to X and 2 to Y.
            double angleXy = System.Math.Atan2(tangent.Y, tangent.X);
            double sinXy = System.Math.Sin(angleXy);
            double cosXy = System.Math.Cos(angleXy);
            double tempX = -sinXy * cameraCameraOffsetRight;
            double tempY = cosXy * cameraCameraOffsetRight;

            // The name has no use here, so it is left empty. The target point is copied into a new
            // Point3 so that the view point does not share the instance returned by the curve.
            return new ViewPoint(
                string.Empty,
                new Point3(cameraPoint.GetX() + tempX, cameraPoint.GetY() + tempY, cameraPoint.GetZ() + CameraOffsetUp, DimensionKind.Euclidean2D),
                new Point3(targetPoint));
        }

        // EVENT HANDLER(s).
        private void OnAcceptSelectCameraTrajectoryFlyout(object obj)
        {
            // Update SelectedCameraFeature.
            var selectCameraTrajectoryFlyoutViewModel = SelectCameraTrajectoryFlyoutViewModel;
            var selectedCameraFeature =
                selectCameraTrajectoryFlyoutViewModel != null
                ? selectCameraTrajectoryFlyoutViewModel.SelectedFeature
                : null;
            // An accept without a chosen feature keeps the previous selection. The flyout still
            // closes.
            if (selectedCameraFeature != null)
            {
                SelectedCameraFeature = selectedCameraFeature;
                CreateCameraFlight();
            }

            IsSelectCameraTrajectoryFlyoutOpen = DeactivateFlyout(SelectCameraTrajectoryFlyoutViewModel);
        }

        private void OnAcceptSelectTargetTrajectoryFlyout(object obj)
        {
            // Update SelectedTargetFeature.
            var selectTargetTrajectoryFlyoutViewModel = SelectTargetTrajectoryFlyoutViewModel;
            var selectedTargetFeature = selectTargetTrajectoryFlyoutViewModel != null
                ? selectTargetTrajectoryFlyoutViewModel.SelectedFeature
                : null;
            if (selectedTargetFeature != null)
            {
                SelectedTargetFeature = selectedTargetFeature;
                CreateCameraFlight();
            }

            IsSelectTargetTrajectoryFlyoutOpen = DeactivateFlyout(SelectTargetTrajectoryFlyoutViewModel);
        }

        private void OnCancelSelectCameraTrajectoryFlyout(object obj)
        {
            IsSelectCameraTrajectoryFlyoutOpen = DeactivateFlyout(SelectCameraTrajectoryFlyoutViewModel);
        }

        private void OnCancelSelectTargetTrajectoryFlyout(object obj)
        {
            IsSelectTargetTrajectoryFlyoutOpen = DeactivateFlyout(SelectTargetTrajectoryFlyoutViewModel);
        }

        private void OnFlyAlongCameraTrajectoryMethodChanged()
        {
            CreateCameraFlight();
        }

        private void OnOffsetsChanged()
        {
            CreateCameraFlight();

            // CreateCameraFlight refreshes by itself only when it builds or clears a flight. This
            // extra refresh also covers the case where it returns early.
            Refresh();
        }

        #endregion

        #region "Private Properties"

        private System.Func<IFeature, bool> SelectFeatureFilter
        {
            get
            {
                // Only entities that are lines, areas or alignments can be picked, because
                // GetLocalGridShape can only turn curves and polygons into a path.
                return f => f is Entity && (f is ILine || f is IArea || f is IAlignment);
            }
        }

        #endregion

        #region "Nested/Embedded Type(s)"

        private class ViewPoint
        {
            #region "Constructor(s)"

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="name">The name for the view point.</param>
            /// <param name="cameraPoint">The <see cref="IPoint3"/> of <b>Camera</b>.</param>
            /// <param name="targetPoint">The <see cref="IPoint3"/> of <b>Target</b>.</param>
            public ViewPoint(string name, IPoint3 cameraPoint, IPoint3 targetPoint)
            {
                this.Name = name;
                this.CameraPoint = cameraPoint;
                this.TargetPoint = targetPoint;
            }

            #endregion

            #region "Public Properties"

            /// <summary>
            /// Gets the <see cref="IPoint3"/> of <b>Camera</b>.
            /// </summary>
            public IPoint3 CameraPoint { get; private set; }

            /// <summary>
            /// Gets the name for the view point.
            /// </summary>
            public string Name { get; private set; }

            /// <summary>
            /// Gets the <see cref="IPoint3"/> of <b>Target</b>.
            /// </summary>
            public IPoint3 TargetPoint { get; private set; }

            #endregion
        }

        #endregion
    }
}
