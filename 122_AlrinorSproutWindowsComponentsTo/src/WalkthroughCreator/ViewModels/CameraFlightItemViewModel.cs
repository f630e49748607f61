using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Workspace;
using NLog;
using Timer = System.Timers.Timer;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels
{
    /// <summary>
    /// View model for the camera flight properties.
    /// </summary>
    /// <remarks>
    /// The numerical values defining the location of the camera and it's
    /// orientation will be relative to the coordinate system and units of the
    /// perspective or project.
    /// </remarks>
    public abstract class CameraFlightItemViewModel
        : Screen
            , IContainsCameraFlight
            , IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>
    {
        protected CameraFlightItemViewModel(IDocumentContext documentContext, IShapeManager shapeManager, ICamera camera)
        {
            this.documentContext = documentContext;
            this.shapeManager = shapeManager as ShapeManager;
            this.camera = camera;
            this.acceptSelectCameraTechnicalPointFlyoutCommand = new Alrinor.Sprout.Windows.DelegateCommand(this.OnAcceptSelectCameraTechnicalPointFlyout);
            this.acceptSelectTargetTechnicalPointFlyoutCommand = new Alrinor.Sprout.Windows.DelegateCommand(this.OnAcceptSelectTargetTechnicalPointFlyout);
            this.cancelSelectCameraTechnicalPointFlyoutCommand = new Alrinor.Sprout.Windows.DelegateCommand(this.OnCancelSelectCameraTechnicalPointFlyout);
            this.cancelSelectTargetTechnicalPointFlyoutCommand = new Alrinor.Sprout.Windows.DelegateCommand(this.OnCancelSelectTargetTechnicalPointFlyout);
            this.directionEnumViewModel = new EnumViewModel(typeof(PredefinedDirection), this.predefinedDirection);
            this.flightDirectionEnumViewModel = new EnumViewModel(typeof(FlightDirectionKind), this.flightDirection);
        }

        #region Private Fields

        private CameraFlight cameraFlight;
        private double duration;
        private bool fastPlayerForward;
        private Timer fastPlayerTimer;
        private PredefinedDirection predefinedDirection;
        private FlightDirectionKind flightDirection;
        private int framesPerSecond;

        private bool isSelectCameraTechnicalPointFlyoutOpen;

        private bool isSelectTargetTechnicalPointFlyoutOpen;
        private ViewPoint selectedViewPoint;

        private readonly ICommand acceptSelectCameraTechnicalPointFlyoutCommand;
        private readonly ICommand acceptSelectTargetTechnicalPointFlyoutCommand;
        private readonly ICommand cancelSelectCameraTechnicalPointFlyoutCommand;
        private readonly ICommand cancelSelectTargetTechnicalPointFlyoutCommand;
        private readonly EnumViewModel directionEnumViewModel;
        private readonly EnumViewModel flightDirectionEnumViewModel;
        private SelectTechnicalPointFlyoutViewModel selectCameraTechnicalPointFlyoutViewModel;
        private SelectTechnicalPointFlyoutViewModel selectTargetTechnicalPointFlyoutViewModel;

        /// <summary>
        /// Represents a camera.
        /// </summary>
        private ICamera camera;

        /// <summary>
        /// The document context.
        /// </summary>
        private IDocumentContext documentContext;

        private readonly ShapeManager shapeManager;

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Creates a camera flight template from the current settings.
        /// </summary>
        /// <param name="selectedCameraFlightTemplate">The selected camera flight template.</param>
        /// <returns>The created camera flight template.</returns>
        public abstract CameraFlightTemplate CreateCameraFlightTemplate( CameraFlightTemplate selectedCameraFlightTemplate );

        /// <summary>
        /// Updates this instance from the specified camera flight template.
        /// </summary>
        /// <param name="cameraFlightTemplate">The camera flight template.</param>
        public abstract void Update( CameraFlightTemplate cameraFlightTemplate );

        #endregion

        #region Private Methods

        /// <summary>
        /// This gives the display text for the direction selector. Unknown values show as empty.
        /// </summary>
        private static string DisplayDirection( object obj )
        {
            var direction = (PredefinedDirection)obj;
            switch ( direction )
            {
                case PredefinedDirection.HeightClockwise:
                    return Properties.Resources.WalkthroughCreator_RotationAxis_HeightCW;

                case PredefinedDirection.HeightCounterClockwise:
                    return Properties.Resources.WalkthroughCreator_RotationAxis_HeightCCW;

                case PredefinedDirection.EastClockwise:
                    return Properties.Resources.WalkthroughCreator_RotationAxis_EastingCW;

                case PredefinedDirection.EastCounterClockwise:
                    return Properties.Resources.WalkthroughCreator_RotationAxis_EastingCCW;

                case PredefinedDirection.NorthClockwise:
                    return Properties.Resources.WalkthroughCreator_RotationAxis_NorthingCW;

                case PredefinedDirection.NorthCounterClockwise:
                    return Properties.Resources.WalkthroughCreator_RotationAxis_NorthingCCW;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the local grid position.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <returns></returns>
        private IPosition GetLocalGridPosition( ITechnicalPoint technicalPoint )
        {
            var position = technicalPoint.Position;

            if ( position.IsLocalGrid() )
            {
                return position;
            }

            var extendedTechnicalPoint = new ExtendedTechnicalPoint( technicalPoint, DocumentContext.Perspective );

            return extendedTechnicalPoint.Position.LocalGridPosition;
        }

        /// <summary>
        /// Activate the specified flyout.
        /// </summary>
        /// <param name="obj">The flyout to activate.</param>
        protected static bool ActivateFlyout( object obj )
        {
            // The return value is used as the open flag, so a flyout that can't be activated, or a
            // null one, stays closed.
            var screen = obj as IActivate;
            if ( screen == null )
            {
                return false;
            }

            screen.Activate();
            return true;
        }

        /// <summary>
        /// Apply the specified offset to the position of the vector.
        /// </summary>
        /// <param name="vector">The vector from which to calculate the lateral position.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="direction">The option from which to determine the offset.</param>
        /// <returns>Returns a new position vector calculated.</returns>
        protected static Vector3D ApplyOffset( Vector3D vector, double offset, PredefinedDirection direction )
        {
            // A NaN or near-zero offset leaves the input unchanged. Unknown directions also fall
            // through and return the input.
            if ( double.IsNaN( offset ) || MathPrecision.AlmostZero( offset ) )
            {
                return vector;
            }

            switch ( direction )
            {
                case PredefinedDirection.HeightClockwise:
                    return new Vector3D( vector.X, vector.Y, vector.Z + offset );

                case PredefinedDirection.HeightCounterClockwise:
                    return new Vector3D( vector.X, vector.Y, vector.Z - offset );

                case PredefinedDirection.EastClockwise:
                    return new Vector3D( vector.X + offset, vector.Y, vector.Z );

                case PredefinedDirection.EastCounterClockwise:
                    return new Vector3D( vector.X - offset, vector.Y, vector.Z );

                // The North directions are signed opposite to East and Height: clockwise subtracts
                // from Y. For example, an offset of 5 with NorthClockwise moves Y from 100 to 95.
                case PredefinedDirection.NorthClockwise:
                    return new Vector3D( vector.X, vector.Y - offset, vector.Z );

                case PredefinedDirection.NorthCounterClockwise:
                    return new Vector3D( vector.X, vector.Y + offset, vector.Z );
            }

            return vector;
        }

        /// <summary>
        /// Applies the offset.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="direction">The direction.</param>
        /// <returns></returns>
        protected static IPoint3 ApplyOffset( IPoint3 point, double offset, PredefinedDirection direction )
        {
            // The same axis and sign rules apply as in the Vector3D overload, but for IPoint3.
            if ( double.IsNaN( offset ) || MathPrecision.AlmostZero( offset ) )
            {
                return point;
            }

            switch ( direction )
            {
                case PredefinedDirection.HeightClockwise:
                    return new Point3( point.GetX(), point.GetY(), point.GetZ() + offset );

                case PredefinedDirection.HeightCounterClockwise:
                    return new Point3( point.GetX(), point.GetY(), point.GetZ() - offset );

                case PredefinedDirection.EastClockwise:
                    return new Point3( point.GetX() + offset, point.GetY(), point.GetZ() );

                case PredefinedDirection.EastCounterClockwise:
                    return new Point3( point.GetX() - offset, point.GetY(), point.GetZ() );

                case PredefinedDirection.NorthClockwise:
                    return new Point3( point.GetX(), point.GetY() - offset, point.GetZ() );

                case PredefinedDirection.NorthCounterClockwise:
                    return new Point3( point.GetX(), point.GetY() + offset, point.GetZ() );
            }

            return point;
        }

        /// <summary>
        /// Deactivate the specified flyout.
        /// </summary>
        /// <param name="obj">The flyout to close.</param>
        /// <returns><c>false</c> if the flyout has been deactivated; otherwise, <c>true</c>.</returns>
        protected static bool DeactivateFlyout( object obj )
        {
            // The returned value is inverted on purpose, because it is assigned directly to the
            // open flag.
            var screen = obj as IDeactivate;

            if ( screen == null )
            {
                return true;
            }

            screen.Deactivate( true );

            return false;
        }

        /// <summary>
        /// Converts the direction into a vector.
        /// </summary>
        /// <param name="direction">The direction to convert.</param>
        /// <returns></returns>
        protected static Vector3D ToVector3D( PredefinedDirection direction )
        {
            // The axis here is not the one that ApplyOffset moves along. East maps to Y and North
            // maps to -X or +X. Unknown values fall back to UnitZ.
            switch ( direction )
            {
                case PredefinedDirection.HeightClockwise:
                    return Vector3D.UnitZ;

                case PredefinedDirection.HeightCounterClockwise:
                    return -Vector3D.UnitZ;

                case PredefinedDirection.EastClockwise:
                    return Vector3D.UnitY;

                case PredefinedDirection.EastCounterClockwise:
                    return -Vector3D.UnitY;

                case PredefinedDirection.NorthClockwise:
                    return -Vector3D.UnitX;

                case PredefinedDirection.NorthCounterClockwise:
                    return Vector3D.UnitX;
            }

            return Vector3D.UnitZ;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the accept select camera technical point flyout command.
        /// </summary>
        /// <value>The accept select camera technical point flyout command.</value>
        public ICommand AcceptSelectCameraTechnicalPointFlyoutCommand => acceptSelectCameraTechnicalPointFlyoutCommand;

        /// <summary>
        /// Gets the accept select target technical point flyout command.
        /// </summary>
        /// <value>The accept select target technical point flyout command.</value>
        public ICommand AcceptSelectTargetTechnicalPointFlyoutCommand => acceptSelectTargetTechnicalPointFlyoutCommand;

        /// <summary>
        /// Gets or sets the camera flight.
        /// </summary>
        /// <value>The camera flight.</value>
        public CameraFlight CameraFlight
        {
            get => cameraFlight;
            set
            {
                // The reference is compared so that the timer and events are not torn down and
                // rebuilt for the same flight.
                if ( cameraFlight == value )
                {
                    return;
                }

                cameraFlight = value;

                OnCameraFlightChanged();
                NotifyOfPropertyChange( () => CameraFlight );
            }
        }

        /// <summary>
        /// Gets the cancel select camera technical point flyout command.
        /// </summary>
        /// <value>The cancel select camera technical point flyout command.</value>
        public ICommand
            CancelSelectCameraTechnicalPointFlyoutCommand => cancelSelectCameraTechnicalPointFlyoutCommand;

        /// <summary>
        /// Gets the cancel select target technical point flyout command.
        /// </summary>
        /// <value>The cancel select target technical point flyout command.</value>
        public ICommand
            CancelSelectTargetTechnicalPointFlyoutCommand => cancelSelectTargetTechnicalPointFlyoutCommand;

        /// <summary>
        /// Gets a value indicating whether this instance can change the camera direction.
        /// </summary>
        /// <value><c>true</c> if this instance can change direction; otherwise, <c>false</c>.</value>
        public virtual bool CanChangeDirection => true;

        /// <summary>
        /// Gets a value indicating whether this instance can change direction.
        /// </summary>
        /// <value><c>true</c> if this instance can change direction; otherwise, <c>false</c>.</value>
        public virtual bool
            CanChangeFlightDirection => false;

        /// <summary>
        /// Gets whether it is possible to fast backward.
        /// </summary>
        /// <value><c>true</c> if this instance can fast backward; otherwise, <c>false</c>.</value>
        public bool CanFastBackward => cameraFlight != null && cameraFlight.CurrentFrame > 0 && cameraFlight.FrameCount > 0;

        /// <summary>
        /// Gets whether it is possible to fast forward.
        /// </summary>
        /// <value><c>true</c> if this instance can fast forward; otherwise, <c>false</c>.</value>
        public bool CanFastForward
        {
            get
            {
                if ( cameraFlight == null )
                {
                    return false;
                }

                // A flight of zero or one frame has nowhere to move forward to.
                if ( cameraFlight.FrameCount <= 1 )
                {
                    return false;
                }

                return cameraFlight.CurrentFrame < cameraFlight.FrameCount - 1;
            }
        }

        /// <summary>
        /// Gets whether it is possible to go to beginning.
        /// </summary>
        /// <value><c>true</c> if this instance can go to beginning; otherwise, <c>false</c>.</value>
        public bool CanGoToBeginning
        {
            get { return cameraFlight != null && cameraFlight.FrameCount > 0 && cameraFlight.CurrentFrame > 0; }
        }

        /// <summary>
        /// Gets whether it is possible to go to end.
        /// </summary>
        /// <value><c>true</c> if this instance can go to end; otherwise, <c>false</c>.</value>
        public bool CanGoToEnd
        {
            get
            {
                return CameraFlight != null && cameraFlight.FrameCount > 1 &&
                       cameraFlight.CurrentFrame < cameraFlight.FrameCount - 1;
            }
        }

        /// <summary>
        /// Gets whether it is possible to pause.
        /// </summary>
        /// <value><c>true</c> if this instance can pause; otherwise, <c>false</c>.</value>
        public bool CanPause
        {
            get { return cameraFlight != null && cameraFlight.FrameCount > 0; }
        }

        /// <summary>
        /// Gets whether it is possible to play.
        /// </summary>
        /// <value><c>true</c> if this instance can play; otherwise, <c>false</c>.</value>
        public bool CanPlay
        {
            get { return cameraFlight != null && cameraFlight.FrameCount > 0; }
        }

        /// <summary>
        /// Gets whether it is possible to step back.
        /// </summary>
        /// <value><c>true</c> if this instance can step back; otherwise, <c>false</c>.</value>
        public bool CanStepBack
        {
            get
            {
                if ( cameraFlight == null )
                {
                    return false;
                }

                if ( cameraFlight.FrameCount <= 0 )
                {
                    return false;
                }

                return cameraFlight.CurrentFrame > 0;
            }
        }

        /// <summary>
        /// Gets whether it is possible to step forward.
        /// </summary>
        /// <value><c>true</c> if this instance can step forward; otherwise, <c>false</c>.</value>
        public bool CanStepForward
        {
            get
            {
                if ( cameraFlight == null )
                {
                    return false;
                }

                if ( cameraFlight.FrameCount <= 1 )
                {
                    return false;
                }

                return cameraFlight.CurrentFrame < cameraFlight.FrameCount - 1;
            }
        }

        /// <summary>
        /// Gets whether it is possible to stop.
        /// </summary>
        /// <value><c>true</c> if this instance can stop; otherwise, <c>false</c>.</value>
        public bool CanStop
        {
            get { return cameraFlight != null && cameraFlight.FrameCount > 0; }
        }

        /// <summary>
        /// Gets or sets the current frame of the camera flight.
        /// </summary>
        /// <value>The current frame.</value>
        public int CurrentFrame
        {
            // Without a flight, the frame reads as 0, and writes are ignored.
            get { return CameraFlight == null ? 0 : cameraFlight.CurrentFrame; }
            set
            {
                if ( cameraFlight == null )
                {
                    return;
                }

                if ( cameraFlight.CurrentFrame == value )
                {
                    return;
                }

                cameraFlight.MoveToFrame( value );

                NotifyOfPropertyChange( () => CurrentFrame );
            }
        }

        /// <summary>
        /// Gets the direction.
        /// </summary>
        /// <value>The direction.</value>
        public PredefinedDirection Direction
        {
            get { return predefinedDirection; }
            set
            {
                if ( predefinedDirection == value )
                {
                    return;
                }

                predefinedDirection = value;

                OnDirectionChanged();
                NotifyOfPropertyChange( () => Direction );
            }
        }

        /// <summary>
        /// Gets the direction enum view model.
        /// </summary>
        /// <value>The direction enum view model.</value>
        public EnumViewModel DirectionEnumViewModel => directionEnumViewModel;

        /// <summary>
        /// Gets or sets the duration of the camera flight.
        /// </summary>
        /// <value>The duration of the camera flight.</value>
        public double Duration
        {
            get => duration;
            set
            {
                // Near-equal doubles count as no change, so tiny rounding from a bound editor does
                // not rebuild timing state.
                if ( MathPrecision.AlmostEqual( duration, value ) )
                {
                    return;
                }

                duration = value;

                OnDurationChanged();
                NotifyOfPropertyChange( () => Duration );
            }
        }

        /// <summary>
        /// Gets or sets the flight direction.
        /// </summary>
        /// <value>The flight direction.</value>
        public FlightDirectionKind FlightDirection
        {
            get { return flightDirection; }
            set
            {
                if ( flightDirection == value )
                {
                    return;
                }

                flightDirection = value;

                OnFlightDirectionChanged();
                NotifyOfPropertyChange( "FlightDirection" );
            }
        }

        /// <summary>
        /// Gets the flight direction enum view model.
        /// </summary>
        /// <value>The flight direction enum view model.</value>
        public EnumViewModel FlightDirectionEnumViewModel => flightDirectionEnumViewModel;

        /// <summary>
        /// Gets or sets the frames per second of the camera flight.
        /// </summary>
        /// <value>The frames per second.</value>
        public int FramesPerSecond
        {
            get { return framesPerSecond; }
            set
            {
                if ( framesPerSecond == value )
                {
                    return;
                }

                framesPerSecond = value;

                OnFramesPerSecondChanged();
                NotifyOfPropertyChange( () => FramesPerSecond );
            }
        }

        /// <summary>
        /// Gets or sets the is select camera technical point flyout open.
        /// </summary>
        /// <value>The is select camera technical point flyout open.</value>
        public bool IsSelectCameraTechnicalPointFlyoutOpen
        {
            get { return isSelectCameraTechnicalPointFlyoutOpen; }
            set
            {
                if ( Equals( isSelectCameraTechnicalPointFlyoutOpen, value ) )
                {
                    return;
                }

                isSelectCameraTechnicalPointFlyoutOpen = value;

                NotifyOfPropertyChange( () => IsSelectCameraTechnicalPointFlyoutOpen );
            }
        }

        /// <summary>
        /// Gets or sets the is select target technical point flyout open.
        /// </summary>
        /// <value>The is select target technical point flyout open.</value>
        public bool IsSelectTargetTechnicalPointFlyoutOpen
        {
            get { return isSelectTargetTechnicalPointFlyoutOpen; }
            set
            {
                if ( Equals( isSelectTargetTechnicalPointFlyoutOpen, value ) )
                {
                    return;
                }

                isSelectTargetTechnicalPointFlyoutOpen = value;

                NotifyOfPropertyChange( () => IsSelectTargetTechnicalPointFlyoutOpen );
            }
        }

        /// <summary>
        /// Gets the last frame number.
        /// </summary>
        /// <value>The last frame number.</value>
        public int MaxFrameCount => CameraFlight == null ? 0 : cameraFlight.FrameCount - 1;

        /// <summary>
        /// Gets the media play icon.
        /// </summary>
        /// <value>The media play icon.</value>
        public string MediaPlayIcon
        {
            get
            {
                if ( cameraFlight != null )
                {
                    // While playing on the last frame, the button already shows Play, because the
                    // flight has reached its end.
                    if ( cameraFlight.IsPlaying && cameraFlight.CurrentFrame != MaxFrameCount )
                    {
                        return "MediaPause";
                    }
                }

                return "MediaPlay";
            }
        }

        /// <summary>
        /// Gets the media play tool tip.
        /// </summary>
        /// <value>The media play tool tip.</value>
        public string MediaPlayToolTip
        {
            get
            {
                if ( cameraFlight != null )
                {
                    if ( cameraFlight.IsPlaying && cameraFlight.CurrentFrame != MaxFrameCount )
                    {
                        return Properties.Resources.WalkthroughCreator_Pause;
                    }
                }

                return Properties.Resources.WalkthroughCreator_Play;
            }
        }

        /// <summary>
        /// Gets the select camera technical point flyout view model.
        /// </summary>
        /// <value>The select camera technical point flyout view model.</value>
        public SelectTechnicalPointFlyoutViewModel SelectCameraTechnicalPointFlyoutViewModel
        {
            get { return selectCameraTechnicalPointFlyoutViewModel; }
            private set { selectCameraTechnicalPointFlyoutViewModel = value; }
        }

        /// <summary>
        /// Gets the selected view point.
        /// </summary>
        /// <value>The selected view point.</value>
        public ViewPoint SelectedViewPoint
        {
            get { return selectedViewPoint; }
            set
            {
                if ( selectedViewPoint == value )
                {
                    return;
                }

                var oldValue = selectedViewPoint;
                selectedViewPoint = value;
                OnSelectedViewPointChanged( oldValue, selectedViewPoint );

                NotifyOfPropertyChange( () => SelectedViewPoint );
            }
        }

        /// <summary>
        /// Gets the select target technical point flyout view model.
        /// </summary>
        /// <value>The select target technical point flyout view model.</value>
        public SelectTechnicalPointFlyoutViewModel SelectTargetTechnicalPointFlyoutViewModel
        {
            get { return selectTargetTechnicalPointFlyoutViewModel; }
            private set { selectTargetTechnicalPointFlyoutViewModel = value; }
        }

        /// <summary>
        /// Gets the tool tip for the camera properties entry in the explorer view.
        /// </summary>
        /// <value>The tool tip.</value>
        public virtual string ToolTip => string.Empty;

        /// <summary>
        /// Gets the unit settings.
        /// </summary>
        /// <value>The unit settings.</value>
        public IUnitSettings UnitSettings
            => DocumentContext?.UnitSettings?.Current ?? new UnitSettings();

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets a representation of the current view of the Workspace geographic feature.
        /// </summary>
        /// <value>The camera.</value>
        protected ICamera Camera
        {
            get { return camera; }
            private set
            {
                if ( camera == value )
                {
                    return;
                }

                camera = value;
            }
        }

        /// <summary>
        /// Gets the current direction the camera is facing.
        /// </summary>
        /// <value>The camera look at.</value>
        protected Vector3D CameraLookAt
        {
            get
            {
                var translation = new Vector3D( Camera.LookAt.X, Camera.LookAt.Y, Camera.LookAt.Z );

                // The look-at point goes through the same reverse draw transformation as
                // CameraPosition, so that both vectors are in the same coordinate space.
                ShapeManager.DrawTransformation.Reverse( ref translation );

                return translation;
            }
        }

        /// <summary>
        /// Gets the current position of the virtual camera.
        /// </summary>
        /// <value>The camera position.</value>
        /// <remarks>
        /// The position of a ortographic camera is not accurate, that's why it has to be
        /// adjusted here to match the expectation of the user from what she can see in
        /// the 3D scene.
        /// </remarks>
        protected Vector3D CameraPosition
        {
            get
            {
                var position = new Vector3D( Camera.Position.X, Camera.Position.Y, Camera.Position.Z );

                if ( Camera is OrthographicCamera ortho )
                {
                    // the focus point of the camera
                    var target = new Vector3D( ortho.LookAt.X, ortho.LookAt.Y, ortho.LookAt.Z );
                    // The ortho camera's own position is moved back along the look direction from
                    // the look-at point, so that the view width fits a fixed half-angle of 0.35
                    // radians. For example, a width of 10 gives a distance of 10 / tan(0.35) / 2,
                    // which is about 13.7 units in front of the target.
                    var viewLength = ortho.Width / System.Math.Tan( 0.35 ) / 2;
                    position = target - ortho.LookDirection * viewLength;
                }

                // The position is converted back from the draw transformation into scene
                // coordinates. Without this step, the returned vector would be in render space,
                // not in the project or perspective space that the class remarks describe.
                ShapeManager.DrawTransformation.Reverse( ref position );

                return position;
            }
        }

        /// <summary>
        /// Gets the document context.
        /// </summary>
        /// <value>The document context.</value>
        protected IDocumentContext DocumentContext
        {
            get { return documentContext; }
            private set
            {
                if ( documentContext == value )
                {
                    return;
                }

                documentContext = value;
            }
        }

        /// <summary>
        /// Gets the select technical point filter that will be assigned to the
        /// select tehnical point flyout view models.
        /// </summary>
        /// <value>The select technical point flyout view models filter.</value>
        protected Func<ITechnicalPoint, bool> SelectTechnicalPointFilter
        {
            get { return CanSelectTechnicalPoint; }
        }

        /// <summary>
        /// Gets the shape manager.
        /// </summary>
        /// <value>The shape manager.</value>
        protected ShapeManager ShapeManager => shapeManager;

        #endregion

        #region Public Methods

        /// <summary>
        /// Executes the FastBackward command.
        /// </summary>
        public virtual void FastBackward()
        {
            // A missing flight is created on demand, and the result is checked again because
            // CreateCameraFlight may leave it null.
            if ( cameraFlight == null )
            {
                CreateCameraFlight();
            }

            if ( cameraFlight == null || cameraFlight.FrameCount == 0 )
            {
                return;
            }

            if ( cameraFlight.CurrentFrame == 0 )
            {
                return;
            }

            // The fast timer and the normal playback are both stopped before the direction flag is
            // set, so that only one mechanism moves frames at a time.
            StopFastPlayerTimer();
            CameraFlight.Stop();

            // The backward direction is set before Start, so that the first tick already steps
            // backwards.
            fastPlayerForward = false;

            // The timer can be null after OnDeactivate has disposed it, or when no flight was ever
            // assigned. In that case, fast wind does nothing.
            fastPlayerTimer?.Start();

            Refresh();
        }

        /// <summary>
        /// Executes the FastForward command.
        /// </summary>
        public virtual void FastForward()
        {
            if ( cameraFlight == null )
            {
                CreateCameraFlight();
            }

            if ( cameraFlight == null || cameraFlight.FrameCount == 0 )
            {
                return;
            }

            if ( cameraFlight.CurrentFrame == cameraFlight.FrameCount - 1 )
            {
                return;
            }

            StopFastPlayerTimer();
            CameraFlight.Stop();

            // The forward direction is set before Start, so that the first tick already steps
            // forwards.
            fastPlayerForward = true;

            fastPlayerTimer?.Start();

            Refresh();
        }

        /// <summary>
        /// Executes the GotoBeginning command.
        /// </summary>
        public virtual void GoToBeginning()
        {
            if ( cameraFlight == null )
            {
                CreateCameraFlight();
            }

            if ( cameraFlight == null )
            {
                return;
            }

            if ( cameraFlight.FrameCount == 0 )
            {
                return;
            }

            if ( cameraFlight.CurrentFrame == 0 )
            {
                return;
            }

            StopFastPlayerTimer();

            cameraFlight.Stop();
            // Playback is stopped before moving, so that the flight does not carry on from the new
            // frame.
            cameraFlight.MoveToFrame( 0 );

            Refresh();
        }

        /// <summary>
        /// Executes the GotoEnd command.
        /// </summary>
        public virtual void GoToEnd()
        {
            if ( cameraFlight == null )
            {
                CreateCameraFlight();
            }

            if ( cameraFlight == null )
            {
                return;
            }

            if ( cameraFlight.FrameCount == 0 )
            {
                return;
            }

            if ( cameraFlight.CurrentFrame == cameraFlight.FrameCount - 1 )
            {
                return;
            }

            StopFastPlayerTimer();

            cameraFlight.Stop();
            // The last valid frame is FrameCount - 1, because frames are indexed from zero.
            cameraFlight.MoveToFrame( cameraFlight.FrameCount - 1 );

            Refresh();
        }

        /// <summary>
        /// Called when the unit's settings have been changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message.</param>
        public void Listen( object sender, ISettingsChangedEventArgs<UnitSettings> message )
        {
            // A message without settings is ignored. Otherwise the unit bindings are told to
            // re-read, because UnitSettings is computed on every get.
            if ( message.Settings != null )
            {
                NotifyOfPropertyChange( () => UnitSettings );
            }
        }

        /// <summary>
        /// Called when the camera is changed.
        /// </summary>
        /// <param name="newCamera">The new camera.</param>
        public void OnCameraChanged( ICamera newCamera )
        {
            if ( Camera == newCamera )
            {
                return;
            }

            Camera = newCamera;

            CreateCameraFlight();
        }

        /// <summary>
        /// Called when the camera properties [document context changed].
        /// </summary>
        /// <param name="newDocumentContext">The new document context.</param>
        public virtual void OnDocumentContextChanged( IDocumentContext newDocumentContext )
        {
            if ( DocumentContext == newDocumentContext )
            {
                return;
            }

            // The listener is moved from the old context's unit-settings aggregator to the new
            // one. Without this, unit changes from the old document would still reach this view
            // model.
            DocumentContext?.UnitSettings
                .EventAggregator
                .Unsubscribe( this );

            DocumentContext = newDocumentContext;

            DocumentContext?.UnitSettings
                .EventAggregator
                .Subscribe( this );

            // Both flyouts are rebuilt for the new context, because their filter reads
            // DocumentContext.Perspective. With no context, they are cleared.
            SelectTargetTechnicalPointFlyoutViewModel = DocumentContext == null
                                                            ? null
                                                            : new SelectTechnicalPointFlyoutViewModel(
                                                                SelectTechnicalPointFilter );

            SelectCameraTechnicalPointFlyoutViewModel = DocumentContext == null
                                                            ? null
                                                            : new SelectTechnicalPointFlyoutViewModel(
                                                                SelectTechnicalPointFilter );

            // Refresh raises change notification for all properties, so that every binding
            // reflects the new context.
            Refresh();
        }

        /// <summary>
        /// Called when the camera properties layer is changed.
        /// </summary>
        public virtual void OnLayerChanged()
        {
        }

        /// <summary>
        /// Executes the SelectCameraTechnicalPointFlyout command.
        /// </summary>
        public void OnSelectCameraTechnicalPointFlyout()
        {
            IsSelectCameraTechnicalPointFlyoutOpen = ActivateFlyout( SelectCameraTechnicalPointFlyoutViewModel );
        }

        /// <summary>
        /// Executes the SelectTargetTechnicalPointFlyout command.
        /// </summary>
        public void OnSelectTargetTechnicalPointFlyout()
        {
            IsSelectTargetTechnicalPointFlyoutOpen = ActivateFlyout( SelectTargetTechnicalPointFlyoutViewModel );
        }

        /// <summary>
        /// Executes the Pause command.
        /// </summary>
        public virtual void Pause()
        {
            // The fast timer is stopped even when there is no flight, so Pause always ends fast
            // wind.
            StopFastPlayerTimer();

            var player = cameraFlight;
            if ( player == null )
            {
                Refresh();
                return;
            }

            player.Stop();

            Refresh();
        }

        /// <summary>
        /// Executes the Play command.
        /// </summary>
        public virtual void Play()
        {
            if ( cameraFlight == null )
            {
                CreateCameraFlight();
            }

            StopFastPlayerTimer();

            if ( cameraFlight == null )
            {
                Refresh();
                return;
            }

            // Play acts as a toggle: while playing, this command pauses instead of restarting.
            if ( cameraFlight.IsPlaying )
            {
                cameraFlight?.Stop();
                Refresh();
                return;
            }

            // Playback always starts through Start(true).
            cameraFlight.Start( true );

            Refresh();
        }

        /// <summary>
        /// Prepare the recording of a Decoupled Walkthrough flight.
        /// </summary>
        public virtual void PrepareRecord()
        {
        }

        /// <summary>
        /// Reloads this instance.
        /// </summary>
        public virtual void Reload()
        {
            CreateCameraFlight();
        }

        /// <summary>
        /// Resets the camera flight.
        /// </summary>
        public virtual void ResetCameraFlight()
        {
            StopFastPlayerTimer();

            var cameraFlight = CameraFlight;
            if ( cameraFlight == null )
            {
                return;
            }

            cameraFlight.Stop();
        }

        /// <summary>
        /// Executes the StepBack command.
        /// </summary>
        public virtual void StepBack()
        {
            if ( cameraFlight == null )
            {
                CreateCameraFlight();
            }

            if ( cameraFlight == null )
            {
                return;
            }

            if ( cameraFlight.FrameCount == 0 )
            {
                return;
            }

            if ( cameraFlight.CurrentFrame == 0 )
            {
                return;
            }

            StopFastPlayerTimer();

            cameraFlight.Stop();
            // The frame is stepped backwards only after playback and fast wind are stopped, so
            // that no other source changes the frame at the same time.
            cameraFlight.PreviousFrame();

            Refresh();
        }

        /// <summary>
        /// Executes the StepForward command.
        /// </summary>
        public virtual void StepForward()
        {
            if ( cameraFlight == null )
            {
                CreateCameraFlight();
            }

            if ( cameraFlight == null )
            {
                return;
            }

            if ( cameraFlight.FrameCount == 0 )
            {
                return;
            }

            if ( cameraFlight.CurrentFrame == cameraFlight.FrameCount - 1 )
            {
                return;
            }

            StopFastPlayerTimer();

            cameraFlight.Stop();
            // The forward step follows the same rule as StepBack: it only happens once playback
            // and fast wind are stopped.
            cameraFlight.NextFrame();

            Refresh();
        }

        /// <summary>
        /// Executes the Stop command.
        /// </summary>
        public virtual void Stop()
        {
            // This local shadows the field. It reads through the property so that one snapshot is
            // used throughout.
            var cameraFlight = CameraFlight;
            if ( cameraFlight == null )
            {
                return;
            }

            StopFastPlayerTimer();

            cameraFlight.Stop();
            // Stop also rewinds to frame 0, unlike Pause, which keeps the current frame.
            cameraFlight.MoveToFrame( 0 );

            Refresh();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Determines whether the specified direction can be displayed.
        /// </summary>
        /// <param name="obj">The direction.</param>
        /// <returns><c>true</c> if the direction can be displayed; otherwise, <c>false</c>.</returns>
        protected virtual bool CanDisplayDirection( object obj )
        {
            var direction = (PredefinedDirection)obj;
            switch ( direction )
            {
                case PredefinedDirection.HeightClockwise:
                case PredefinedDirection.HeightCounterClockwise:
                case PredefinedDirection.EastClockwise:
                case PredefinedDirection.EastCounterClockwise:
                case PredefinedDirection.NorthClockwise:
                case PredefinedDirection.NorthCounterClockwise:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Create a camera flight using the current settings.
        /// </summary>
        protected virtual void CreateCameraFlight()
        {
            // The base implementation only tears down the current flight by stopping it and
            // removing the Progress handler. Derived classes build the new flight and assign it
            // through CameraFlight, which subscribes again.
            if ( cameraFlight != null )
            {
                cameraFlight.Stop();
                cameraFlight.Progress -= OnCameraFlightProgress;
            }

            // Any running fast wind is stopped, so that the timer does not step a flight that is
            // being replaced.
            StopFastPlayerTimer();
        }

        /// <summary>
        /// Called when [activate].
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Duration and frame rate are taken from the parent first, so that the flight created
            // below uses the parent's values.
            var containsCameraFlight = Parent as IContainsCameraFlight;

            if ( containsCameraFlight != null )
            {
                Duration = containsCameraFlight.Duration;
                FramesPerSecond = containsCameraFlight.FramesPerSecond;
            }

            if ( cameraFlight == null )
            {
                CreateCameraFlight();
            }
            else
            {
                cameraFlight.Progress -= OnCameraFlightProgress;
                OnCameraFlightChanged();
            }

            var perspective = DocumentContext?.Perspective;

            // The flyouts are only created while the perspective is alive, because the technical
            // point filter reads from it.
            if ( perspective != null && !perspective.IsDisposed )
            {
                if ( SelectTargetTechnicalPointFlyoutViewModel == null )
                {
                    SelectTargetTechnicalPointFlyoutViewModel = new SelectTechnicalPointFlyoutViewModel(
                        SelectTechnicalPointFilter );
                }

                if ( SelectCameraTechnicalPointFlyoutViewModel == null )
                {
                    SelectCameraTechnicalPointFlyoutViewModel = new SelectTechnicalPointFlyoutViewModel(
                        SelectTechnicalPointFilter );
                }
            }

            Refresh();
        }

        /// <summary>
        /// Called when the camera flight has changed.
        /// </summary>
        protected virtual void OnCameraFlightChanged()
        {
            // The old timer is unhooked and disposed before a new one is made. If it were not,
            // ticks from the old timer would keep stepping whichever flight is current.
            if ( fastPlayerTimer != null )
            {
                fastPlayerTimer.Elapsed -= TimerElapsed;
                fastPlayerTimer.Dispose();
            }

            // The parent is refreshed so that its own view of the flight, such as duration and
            // frame rate, follows the change.
            if ( Parent is IContainsCameraFlight )
            {
                ( Parent as PropertyChangedBase )?.Refresh();
            }

            if ( cameraFlight == null )
            {
                return;
            }

            // The timer interval is a tenth of one frame's duration. At 25 fps a frame lasts 40
            // ms, so the timer fires every 4 ms, and fast wind moves about ten times faster than
            // normal playback. If FramesPerSecond is zero, the division gives infinity, and
            // TimeSpan.FromSeconds throws.
            var time = TimeSpan.FromSeconds( 1 / (double)cameraFlight.FramesPerSecond );
            fastPlayerTimer = new Timer();
            // The Elapsed handler is attached here, and it is only removed again in the next
            // OnCameraFlightChanged.
            fastPlayerTimer.Interval = time.TotalMilliseconds / 10;
            fastPlayerTimer.Elapsed += TimerElapsed;

            // This subscription is paired with the unsubscriptions in CreateCameraFlight and
            // OnDeactivate. A flight assigned twice without one of those would raise Progress
            // twice.
            cameraFlight.Progress += OnCameraFlightProgress;

            Refresh();
        }

        /// <summary>
        /// Called when [deactivate].
        /// </summary>
        /// <param name="close">Inidicates whether the screen is being closed.</param>
        protected override void OnDeactivate( bool close )
        {
            base.OnDeactivate( close );

            // Unsubscribing from unit settings happens only on close. A plain deactivation keeps
            // listening, so that the view model is current when it is activated again.
            if ( close )
            {
                var documentContext = DocumentContext;

                if ( documentContext != null )
                {
                    documentContext.UnitSettings.EventAggregator.Unsubscribe( this );
                }
            }

            StopFastPlayerTimer();

            var flightPlayer = cameraFlight;
            if ( flightPlayer != null )
            {
                flightPlayer.Stop();
                flightPlayer.Progress -= OnCameraFlightProgress;
            }

            // The timer is disposed and set to null here without removing the Elapsed handler.
            // OnCameraFlightChanged makes a new timer when the next flight is assigned.
            if ( fastPlayerTimer != null )
            {
                fastPlayerTimer.Dispose();
                fastPlayerTimer = null;
            }

            // The flyouts are dropped on deactivation. OnActivate or OnDocumentContextChanged
            // creates them again.
            SelectCameraTechnicalPointFlyoutViewModel = null;
            SelectTargetTechnicalPointFlyoutViewModel = null;
        }

        /// <summary>
        /// Called when the direction is changed.
        /// </summary>
        protected virtual void OnDirectionChanged()
        {
            CreateCameraFlight();
        }

        /// <summary>
        /// Called when the duration has been changed.
        /// </summary>
        protected virtual void OnDurationChanged()
        {
            var containsCameraFlight = Parent as IContainsCameraFlight;

            if ( containsCameraFlight != null )
            {
                // The parent is kept in step with this view model, so that a sibling screen
                // reading it after activation sees the same duration.
                containsCameraFlight.Duration = Duration;
            }

            StopFastPlayerTimer();

            if ( cameraFlight != null )
            {
                cameraFlight.Stop();
                // Duration is in seconds; for example, 12.5 becomes a TimeSpan of 12.5 s. The
                // flight is stopped first, so the change does not apply during playback.
                cameraFlight.Duration = TimeSpan.FromSeconds( duration );
            }

            Refresh();
        }

        /// <summary>
        /// Called when the flight direction is changed.
        /// </summary>
        protected virtual void OnFlightDirectionChanged()
        {
            CreateCameraFlight();
        }

        /// <summary>
        /// Called when the frames per second has changed.
        /// </summary>
        protected virtual void OnFramesPerSecondChanged()
        {
            var containsCameraFlight = Parent as IContainsCameraFlight;

            if ( containsCameraFlight != null )
            {
                containsCameraFlight.FramesPerSecond = FramesPerSecond;
            }

            StopFastPlayerTimer();
            if ( cameraFlight != null )
            {
                cameraFlight.Stop();

                // The fast timer interval is not recalculated here. It keeps the rate of the
                // flight it was made for until a new flight is assigned.
                cameraFlight.FramesPerSecond = framesPerSecond;
            }

            Refresh();
        }

        /// <summary>
        /// Called when the selected view point has changed.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnSelectedViewPointChanged( ViewPoint oldValue, ViewPoint newValue )
        {
        }

        /// <summary>
        /// Called when the view point has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnViewPointPropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            if ( !( sender is ViewPoint ) )
            {
                return;
            }

            // A rename does not change the flight's geometry, so only other property changes
            // rebuild the flight.
            if ( string.Equals( e.PropertyName, "Name" ) )
            {
                return;
            }

            CreateCameraFlight();
        }

        #endregion

        #region Private Methods

        private void OnAcceptSelectCameraTechnicalPointFlyout( object obj )
        {
            // The selected point is cast, so it is expected to be an ITechnicalPoint or null.
            var technicalPoint = (ITechnicalPoint)SelectCameraTechnicalPointFlyoutViewModel?
                .SelectedTechnicalPoint;

            if ( technicalPoint == null )
            {
                IsSelectCameraTechnicalPointFlyoutOpen = DeactivateFlyout( SelectCameraTechnicalPointFlyoutViewModel );
                return;
            }

            // A point without coordinates is ignored, but the flyout still closes.
            if ( technicalPoint.HasXYZ() )
            {
                // Picking a point with no view point selected creates one at the origin, so that
                // the other end has a defined value until it is picked.
                if ( SelectedViewPoint == null )
                {
                    SelectedViewPoint = new ViewPoint(
                        Properties.Resources.WalkthroughCreator_DefaultViewPointName,
                        new Point3(),
                        new Point3() );
                }

                // Points are stored in local grid coordinates. Points already in the local grid
                // are used as they are, and others are converted through the perspective.
                var position = GetLocalGridPosition( technicalPoint );
                SelectedViewPoint.CameraPoint = new Point3( (IPoint3)position );

                CreateCameraFlight();
            }

            // DeactivateFlyout returns false once the flyout has been deactivated, which closes
            // it. It returns true when the object can't be deactivated, so that case stays open.
            IsSelectCameraTechnicalPointFlyoutOpen = DeactivateFlyout( SelectCameraTechnicalPointFlyoutViewModel );
        }

        private void OnAcceptSelectTargetTechnicalPointFlyout( object obj )
        {
            var technicalPoint = (ITechnicalPoint)SelectTargetTechnicalPointFlyoutViewModel?
                .SelectedTechnicalPoint;

            if ( technicalPoint == null )
            {
                IsSelectTargetTechnicalPointFlyoutOpen = DeactivateFlyout( SelectTargetTechnicalPointFlyoutViewModel );
                return;
            }

            // The rules for the target are the same as for the camera point, but here TargetPoint
            // is set.
            if ( technicalPoint.HasXYZ() )
            {
                if ( SelectedViewPoint == null )
                {
                    SelectedViewPoint = new ViewPoint(
                        Properties.Resources.WalkthroughCreator_DefaultViewPointName,
                        new Point3(),
                        new Point3() );
                }

                var position = GetLocalGridPosition( technicalPoint );
                SelectedViewPoint.TargetPoint = new Point3( (IPoint3)position );

                CreateCameraFlight();
            }

            IsSelectTargetTechnicalPointFlyoutOpen = DeactivateFlyout( SelectTargetTechnicalPointFlyoutViewModel );
        }

        private void OnCameraFlightProgress( object sender, CameraFlightProgressEventArgs e )
        {
            // Progress from a flight that has since been replaced is ignored, so that a late event
            // does not refresh with stale data.
            if ( e.CameraFlight != cameraFlight )
            {
                return;
            }

            Refresh();
        }

        private void OnCancelSelectCameraTechnicalPointFlyout( object obj )
        {
            IsSelectCameraTechnicalPointFlyoutOpen = DeactivateFlyout( SelectCameraTechnicalPointFlyoutViewModel );
        }

        private void OnCancelSelectTargetTechnicalPointFlyout( object obj )
        {
            IsSelectTargetTechnicalPointFlyoutOpen = DeactivateFlyout( SelectTargetTechnicalPointFlyoutViewModel );
        }

        private void StopFastPlayerTimer()
        {
            if ( fastPlayerTimer == null )
            {
                return;
            }

            // Stop is skipped when the timer is not running, so that calling this repeatedly costs
            // nothing.
            if ( !fastPlayerTimer.Enabled )
            {
                return;
            }

            fastPlayerTimer.Stop();
        }

        /// <summary>
        /// This handler runs on a thread-pool thread from System.Timers.Timer, not on the UI
        /// thread. Each tick steps one frame in the direction set by fastPlayerForward.
        /// </summary>
        private void TimerElapsed( object source, System.Timers.ElapsedEventArgs e )
        {
            if ( cameraFlight == null )
            {
                return;
            }

            if ( fastPlayerForward )
            {
                // Forward fast wind stays at the last frame and does not wrap. The timer keeps
                // running until one of the transport commands stops it.
                if ( cameraFlight.CurrentFrame >= cameraFlight.FrameCount - 1 )
                {
                    return;
                }

                cameraFlight.NextFrame();

                return;
            }

            // Backward stepping stops only when CurrentFrame is below zero. At frame 0 it still
            // calls PreviousFrame, so the result at the start depends on how CameraFlight handles
            // that call.
            if ( cameraFlight.CurrentFrame < 0 )
            {
                return;
            }

            cameraFlight.PreviousFrame();
        }

        /// <summary>
        /// This is the filter for both technical point flyouts, so any change to it applies to
        /// camera and target picks alike.
        /// </summary>
        private bool CanSelectTechnicalPoint( ITechnicalPoint tp )
        {
            // Only entity-backed points that have XYZ, a local grid position and an orthometric
            // height can be picked. This matches what GetLocalGridPosition needs.
            if ( !( tp.AbstractPoint is Entity ) )
            {
                return false;
            }

            if ( !tp.HasXYZ() )
            {
                return false;
            }

            // DocumentContext must be set here. The flyouts that use this filter only exist while
            // a context is present.
            if ( !ExtendedTechnicalPoint.HasLocalGridPosition( tp, DocumentContext.Perspective ) )
            {
                return false;
            }

            return ExtendedTechnicalPoint.HasOrthometricHeight( tp, DocumentContext.Perspective );
        }

        #endregion
    }
}
